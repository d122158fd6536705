/*
 * Runs the character property screen: a row of hero cards, seven action buttons and a toggle
 * between the property view and a qualification view. Init caches objects from Viewer.HashMap and
 * registers observers. The hero list arrives later through an "Init" notification, which builds
 * one card per new hero id and selects the first. Selection and refresh notifications keep the
 * current hero's id, index and star level in step. Button releases are mostly turned into
 * "main_on_event" payloads for other handlers. ClickLayer.NowClickLayer is set as panels open and
 * close.
 */
using UnityEngine;
using System;

[Serializable]
public class M_PeopleProperty : MonoBehaviour {
	public ViewBase Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Fixed slots: 0 qualification toggle, 1 star upgrade, 2 Moli, 3 Tatoo, 4 Title, 5 Bag, 6
	/// Close, filled in that order by Init.
	/// </summary>
	private ObjGameObject[] btn;
	public String curHeroId;
	private int curHeroStar;
	private TinyUI tinyUI;
	/// <summary>
	/// True while the qualification view is showing; it flips the meaning of btn[0] and blocks hero
	/// selection.
	/// </summary>
	private bool isQualification;
	private ObjGameObject btnText;
	private ObjGameObject btnBgText;
	private ObjGameObject btnBaqiObjText;
	private ObjGameObject btnMoliObjText;
	private int starLv;
	private ObjGameObject upgradeStar;
	private ObjGameObject powerNumObj;
	private ObjGameObject peoplePropertyCenter;
	private ObjGameObject peoplePropertyCenterGroup;
	private ObjGameObject SlipBoard_V;
	/// <summary>
	/// Horizontal spacing between hero cards, also used to size the slip board's end edge.
	/// </summary>
	private int itemWidth;
	/// <summary>
	/// Hero ids in arrival order, parallel to heroArrStar: isRoleExist appends to both together, so
	/// an index means the same hero in each.
	/// </summary>
	private UnityScript.Lang.Array heroArr;
	private UnityScript.Lang.Array heroArrStar;
	/// <summary>
	/// Zero-based index of the selected hero card.
	/// </summary>
	private int curHeroNum;
	private C_UpgradeStar c_upgradeStar;
	private C_AllInfoRightUp allInfoRightUp;
	private C_PeopleTitle c_peopleTitle;
	private C_QualificationUpgrade _C_QualificationUpgrade;
	private String tempText;
	private C_PeoplePropertyIconContainer _C_PeoplePropertyIconContainer;
	public M_PeopleProperty():base(){
		btn = new ObjGameObject[7];
		tinyUI = TinyUI.Instance();
		itemWidth = 5;
		heroArr = new UnityScript.Lang.Array();
		heroArrStar = new UnityScript.Lang.Array();
	}
	
	/// <summary>
	/// Viewer and Msger must be set first, and every HashMap key read here must exist.
	/// </summary>
	public virtual void  Init (){
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeoplePropertyShowClose");
		curHeroNum = 0;
		powerNumObj = Viewer.HashMap["Power"];
		btn[0] = Viewer.HashMap["ImproveProperty"];
		btn[1] = Viewer.HashMap["ImproveBaqi"];
		btn[2] = Viewer.HashMap["Moli"];
		btn[3] = Viewer.HashMap["Tatoo"];
		btn[4] = Viewer.HashMap["Title"];
		btn[5] = Viewer.HashMap["Bag"];
		btn[6] = Viewer.HashMap["Close"];
		btnText = Viewer.HashMap["BtnText"];
		btnBgText = Viewer.HashMap["BtnBgText"];
		btnBaqiObjText = Viewer.HashMap["BtnBaqiObjText"];
		btnMoliObjText = Viewer.HashMap["BtnMoliObjText"];
		upgradeStar = Viewer.HashMap["UpgradeStar"];
		peoplePropertyCenter = Viewer.HashMap["PeoplePropertyCenter"];
		peoplePropertyCenterGroup = Viewer.HashMap["PeoplePropertyCenterGroup"];
		SlipBoard_V = Viewer.HashMap["SlipBoard_V"];
		btn[0].Button.AddObserver(this, "on_release");
		btn[1].Button.AddObserver(this, "on_release");
		btn[2].Button.AddObserver(this, "on_release");
		btn[3].Button.AddObserver(this, "on_release");
		btn[4].Button.AddObserver(this, "on_release");
		btn[5].Button.AddObserver(this, "on_release");
		btn[6].Button.AddObserver(this, "on_release");
		// Msger carries this screen's local messages; the default center carries screen-wide ones.
		Msger.AddObserver(this, "On_Destory");
		_C_PeoplePropertyIconContainer = new C_PeoplePropertyIconContainer();
		_C_PeoplePropertyIconContainer.Build(Msger, Viewer.HashMap["PropertyGroup"].GameObj);
		// The observer for the hero list is registered before "CreatePerfabDone" is posted.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeoplePropertyInit");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_people_property_select");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_people_property_refresh");
	}
	
	/// <summary>
	/// "Show" sets the click layer to 1. "Hide" resets it to 0 and asks for the "c_peopleproperty"
	/// control to be destroyed. Other values are ignored.
	/// </summary>
	public virtual void  on_HxPeoplePropertyShowClose (Notification e){
		var eventType = Reflect.field(e.data, "EventThingsName");
		if ("Show".Equals(eventType)) {
			ClickLayer.NowClickLayer = 1;
		}
		else if ("Hide".Equals(eventType)) {
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_peopleproperty");
		}
	}
	
	/// <summary>
	/// e.data is the released object, matched against each cached button's GameObj. Only btn[0]
	/// changes this screen's own state; the other buttons mostly post payloads or open panels.
	/// </summary>
	public virtual void  on_release (Notification e){
		object eventType = e.data;
		haxe.lang.DynamicObject ControlData = new haxe.lang.DynamicObject();
		haxe.lang.DynamicObject IsShowClose = new haxe.lang.DynamicObject();
		// btn[0] is a toggle keyed on isQualification: the first branch opens the qualification
		// view and the second closes it.
		if (eventType == btn[0].GameObj) {
			if (isQualification == false) {
				QualifictionSwitch(true);
				Msger.PostNotification(this, "on_IconButtonSelect", 0);
				// The upgrade control is built once on first open and reused on later opens.
				if(_C_QualificationUpgrade == null){
					_C_QualificationUpgrade = new C_QualificationUpgrade();
					_C_QualificationUpgrade.Build(Msger, (Viewer.HashMap["QualificationUpgrade"].GameObj), (((Component) (this)).gameObject.transform));
				}
				Reflect.setField(ControlData, "EventType", "click");
				Reflect.setField(ControlData, "EventNode", "PeopleProperty");
				Reflect.setField(ControlData, "EventFrom", "UIPeoplePropertyCenter");
				Reflect.setField(ControlData, "EventThingsName", "QualityUpClick");
				Reflect.setField(ControlData, "EventParam", null);
				NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ControlData);
				Reflect.setField(IsShowClose, "EventThingsName", "Show");
				NotificationCenter.DefaultCenter().PostNotification(this, "on_UIPeopleQualificationShowClose", IsShowClose);
				NotificationCenter.DefaultCenter().PostNotification(this, "PeopleQualification_page_AutoFixCamera_set", 1);
				isQualification = true;
				// Relabels the buttons and changes their meshes to match the open view; btns 1 to
				// 5 get click layer 1000.
				tinyUI.SetObjText(btnText.GameObj, "<color=#ffffff>伙 伴</color>");
				tinyUI.SetObjText(btnBgText.GameObj, "<color=#401003>伙 伴</color>");
				tinyUI.SetObjText(btnBaqiObjText.GameObj, "<color=#ffffff>提升霸气</color>");
				tinyUI.SetObjText(btnMoliObjText.GameObj, "<color=#ffffff>魔力之源</color>");
				tinyUI.SetObjMesh(btn[0].GameObj, 839, 71);
				tinyUI.SetObjMesh(btn[1].GameObj, 839, 285);
				tinyUI.SetObjMesh(btn[2].GameObj, 839, 285);
				tinyUI.SetObjMesh(btn[3].GameObj, 839, 285);
				tinyUI.SetObjMesh(btn[4].GameObj, 839, 285);
				tinyUI.SetObjMesh(btn[5].GameObj, 839, 285);
				var _x0 = ((GuiButtonWithEvent)btn[1].GameObj.GetComponent("GuiButtonWithEvent"));
                _x0.MyClickLayer = (1000);
				var _x1 = ((GuiButtonWithEvent)btn[2].GameObj.GetComponent("GuiButtonWithEvent"));
                _x1.MyClickLayer = (1000);
				var _x2 = ((GuiButtonWithEvent)btn[3].GameObj.GetComponent("GuiButtonWithEvent"));
                _x2.MyClickLayer = (1000);
				var _x3 = ((GuiButtonWithEvent)btn[4].GameObj.GetComponent("GuiButtonWithEvent"));
                _x3.MyClickLayer = (1000);
				var _x4 = ((GuiButtonWithEvent)btn[5].GameObj.GetComponent("GuiButtonWithEvent"));
                _x4.MyClickLayer = (1000);
			}
			else {
				Reflect.setField(ControlData, "EventType", "click");
				Reflect.setField(ControlData, "EventNode", "PersonQualityLvUp");
				Reflect.setField(ControlData, "EventFrom", "UIPersonQualityLvUpHide");
				Reflect.setField(ControlData, "EventThingsName", "Hide");
				Reflect.setField(ControlData, "EventParam", null);
				NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ControlData);
				Reflect.setField(IsShowClose, "EventThingsName", "Hide");
				NotificationCenter.DefaultCenter().PostNotification(this, "on_UIPeopleQualificationShowClose", IsShowClose);
				isQualification = false;
				tinyUI.SetObjText(btnText.GameObj, "<color=#ffff03>提升资质</color>");
				tinyUI.SetObjText(btnBgText.GameObj, "<color=#401003>提升资质</color>");
				tinyUI.SetObjText(btnBaqiObjText.GameObj, "<color=#ffff03>提升霸气</color>");
				tinyUI.SetObjText(btnMoliObjText.GameObj, "<color=#ffff03>魔力之源</color>");
				tinyUI.SetObjMesh(btn[0].GameObj, 839, 214);
				tinyUI.SetObjMesh(btn[1].GameObj, 839, 214);
				tinyUI.SetObjMesh(btn[2].GameObj, 839, 214);
				tinyUI.SetObjMesh(btn[3].GameObj, 839, 144);
				tinyUI.SetObjMesh(btn[4].GameObj, 839, 1);
				tinyUI.SetObjMesh(btn[5].GameObj, 839, 72);
				var _x5 = ((GuiButtonWithEvent)btn[1].GameObj.GetComponent("GuiButtonWithEvent"));
                _x5.MyClickLayer = (1);
				var _x6 = ((GuiButtonWithEvent)btn[2].GameObj.GetComponent("GuiButtonWithEvent"));
                _x6.MyClickLayer = (1);
				var _x7 = ((GuiButtonWithEvent)btn[3].GameObj.GetComponent("GuiButtonWithEvent"));
                _x7.MyClickLayer = (1);
				var _x8 = ((GuiButtonWithEvent)btn[4].GameObj.GetComponent("GuiButtonWithEvent"));
                _x8.MyClickLayer = (1);
				var _x9 = ((GuiButtonWithEvent)btn[5].GameObj.GetComponent("GuiButtonWithEvent"));
                _x9.MyClickLayer = (1);
				QualifictionSwitch(false);
				NotificationCenter.DefaultCenter().PostNotification(this, "people_property_headmap_clicked", curHeroNum);
			}
		}
		else if (((UnityEngine.Object)eventType) == ((UnityEngine.Object)btn[1].GameObj)) {
			// Star upgrade is offered only below 3 stars. curHeroStar is set by Init, a select or
			// a refresh.
			if (curHeroStar < 3) {
				// A new star-upgrade control is built on each allowed click; the current hero id
				// goes out as the event parameter.
				c_upgradeStar = new C_UpgradeStar();
				c_upgradeStar.Build(Msger, 1);
				Reflect.setField(ControlData, "EventType", "click");
				Reflect.setField(ControlData, "EventNode", "PeopleProperty");
				Reflect.setField(ControlData, "EventFrom", "UIPeoplePropertyRight");
				Reflect.setField(ControlData, "EventThingsName", "StarUpClick");
				Reflect.setField(ControlData, "EventParam", curHeroId);
				NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ControlData);
				ClickLayer.NowClickLayer = 4;
			}
			else {
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>霸气值已满！");
			}
		}
		else if (((UnityEngine.Object)eventType) == ((UnityEngine.Object)btn[2].GameObj)) {
			Reflect.setField(ControlData, "EventType", "click");
			Reflect.setField(ControlData, "EventNode", "Menu");
			Reflect.setField(ControlData, "EventFrom", "UIMenuDanSoul");
			Reflect.setField(ControlData, "EventThingsName", "Show");
			Reflect.setField(ControlData, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ControlData);
		}
		else if (((UnityEngine.Object)eventType) == ((UnityEngine.Object)btn[3].GameObj)) {
			Reflect.setField(ControlData, "EventType", "click");
			Reflect.setField(ControlData, "EventNode", "PeopleProperty");
			Reflect.setField(ControlData, "EventFrom", "UITattoo");
			Reflect.setField(ControlData, "EventThingsName", "Show");
			Reflect.setField(ControlData, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ControlData);
		}
		else if (((UnityEngine.Object)eventType) == ((UnityEngine.Object)btn[4].GameObj)) {
			// Each click builds a fresh title control. On_Destory later destroys the one stored
			// here and resets the click layer to 1.
			c_peopleTitle = new C_PeopleTitle();
			c_peopleTitle.Build(Msger);
			Reflect.setField(IsShowClose, "EventThingsName", "Show");
			NotificationCenter.DefaultCenter().PostNotification(this, "on_UIPeopleTitleShowClose", IsShowClose);
			NotificationCenter.DefaultCenter().PostNotification(this, "title_list_show_list_btn_clicked", "MyList");
			ClickLayer.NowClickLayer = 4;
			haxe.lang.DynamicObject ControlData1 = new haxe.lang.DynamicObject();
			Reflect.setField(ControlData1, "EventType", "click");
			Reflect.setField(ControlData1, "EventNode", "PeopleProperty");
			Reflect.setField(ControlData1, "EventThingsName", "MyList");
			Reflect.setField(ControlData1, "EventParam", null);
			Reflect.setField(ControlData1, "EventFrom", "UIPeoplePropertyTitleList");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ControlData1);
		}
		else if (((UnityEngine.Object)eventType) == ((UnityEngine.Object)btn[5].GameObj)) {
			Reflect.setField(ControlData, "EventType", "click");
			Reflect.setField(ControlData, "EventNode", "PeopleProperty");
			Reflect.setField(ControlData, "EventFrom", "UIBag");
			Reflect.setField(ControlData, "EventThingsName", "Show");
			Reflect.setField(ControlData, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ControlData);
		}
		else if (((UnityEngine.Object)eventType) == ((UnityEngine.Object)btn[6].GameObj)) {
			Reflect.setField(ControlData, "EventType", "click");
			Reflect.setField(ControlData, "EventNode", "PeopleProperty");
			Reflect.setField(ControlData, "EventFrom", "UIPeoplePropertyHide");
			Reflect.setField(ControlData, "EventThingsName", "Hide");
			Reflect.setField(ControlData, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ControlData);
		}
	}
	
	/// <summary>
	/// Only "Init" payloads are handled. EventParam carries FightPower, shown in yellow, and
	/// HeroInfoList, an array of hero records.
	/// </summary>
	public virtual void  on_HxPeoplePropertyInit (Notification e){
		var eventType = Reflect.field(e.data, "EventThingsName");
		if (!"Init".Equals(eventType)) {
			return;
		}
		allInfoRightUp = new C_AllInfoRightUp();
		allInfoRightUp.Build(Msger, 5, 5, 0);
		var EventParam = Reflect.field(e.data, "EventParam");
		var HeroInfoLists = Reflect.field(EventParam, "HeroInfoList");
		var FightPower = Reflect.field(EventParam, "FightPower");
		tinyUI.SetObjText(powerNumObj.GameObj, tinyUI.GetColorText("ffff00", (FightPower + "")));
		var list = ((Array)HeroInfoLists);
		var len = HxArray.getLength(list);
		for (var i = 0; i < len; i++) {
			var arrayList = ((Array)HeroInfoLists);
			var HeroInfo = ((object)(HxArray.getChildByIndex(arrayList, i)));
			// isRoleExist records each new id as a side effect, so records with an already known
			// id, or null records, build no card.
			if ((HeroInfo != null) && (!isRoleExist(HeroInfo))) {
				GameObject peoplePropertyCenter1 = ((GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(peoplePropertyCenter.GameObj)))));
				peoplePropertyCenter1.transform.parent = (peoplePropertyCenterGroup.GameObj.transform);
				C_PeoplePropertyCenter c_peoplePropertyCenter = new C_PeoplePropertyCenter();
				c_peoplePropertyCenter.Build(Msger, peoplePropertyCenter1, HeroInfo, (((Component) (this)).gameObject.transform));
				// The hero was just appended, so heroArr.length - 1 is its index: the third new
				// hero lands at x = 5 * 2 = 10.
				var xxaa = (int)(itemWidth * (heroArr.length - 1));
				var _position0 = (peoplePropertyCenter1.transform.localPosition);
                _position0.x = (xxaa);
                peoplePropertyCenter1.transform.localPosition = (_position0);
			}
		}
		// Takes the first recorded hero as current, so heroArr must already hold at least one id
		// here.
		var _x0 = (String) heroArr[0];
		curHeroId = _x0;
		curHeroStar = (int) heroArrStar[0];
		// With three heroes the slip board's end edge goes to (15, 0, 0).
		SlipBoard_V.GameObj.SendMessage("set_end_edge_pos_dis", new Vector3(heroArr.length * itemWidth, 0, 0));
		NotificationCenter.DefaultCenter().PostNotification(this, "on_UIPeopleProperty_Select", heroArr[0]);
		Msger.PostNotification(this, "on_IconButtonSelect", curHeroNum);
	}
	
	/// <summary>
	/// Returns true for a known id. Otherwise it appends the id and StarLevel to the parallel
	/// arrays and returns false, so a false result also means the hero has now been added.
	/// </summary>
	public virtual bool  isRoleExist (object data){
		var DataId = Reflect.field(data, "Id");
		var StarLevel = Reflect.field(data, "StarLevel");
		for (var i = 0; i < heroArr.length; i++) {
			if (object.Equals(heroArr[i], DataId)) {
				return true;
			}
		}
		heroArr.Add(DataId);
		heroArrStar.Add(StarLevel);
		return false;
	}
	
	/// <summary>
	/// Reacts only to "peopleTitle", destroying the title control built by a btn[4] release.
	/// </summary>
	public virtual void  On_Destory (Notification e){
		var m_notifyObj = (e.data);
		var _zz = m_notifyObj;
		if ("peopleTitle".Equals(_zz)) {
			c_peopleTitle.Destroy();
			ClickLayer.NowClickLayer = 1;
		}
	}
	
	/// <summary>
	/// e.data is a card index. Indices at or above the hero count are ignored, and nothing changes
	/// while the qualification view is open.
	/// </summary>
	public virtual void  on_people_property_select (Notification e){
		if (isQualification == true) {
			return;
		}
		var _x0 = (int) e.data;
		var IconBtnIndex = _x0;
		if (IconBtnIndex < heroArr.length) {
			curHeroNum = IconBtnIndex;
			selectedZhujueState(curHeroNum);
			var _x1 = (String) heroArr[((int) e.data)];
			curHeroId = _x1;
			curHeroStar = (int) heroArrStar[((int) e.data)];
			NotificationCenter.DefaultCenter().PostNotification(this, "on_UIPeopleProperty_Select", heroArr[((int) e.data)]);
			Msger.PostNotification(this, "on_IconButtonSelect", IconBtnIndex);
			haxe.lang.DynamicObject EventBack = new haxe.lang.DynamicObject();
			Reflect.setField(EventBack, "EventType", "click");
			Reflect.setField(EventBack, "EventNode", "PeopleProperty");
			Reflect.setField(EventBack, "EventFrom", "UIPeoplePropertyPeople");
			Reflect.setField(EventBack, "EventThingsName", "Left_click");
			// The index is sent 1-based: card 0 goes out as 1.
			Reflect.setField(EventBack, "EventParam", (IconBtnIndex + 1));
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventBack);
		}
	}
	
	/// <summary>
	/// SelectedIndex is 1-based, like Left_click's parameter: SelectedIndex 2 updates
	/// heroArrStar[1] and the current star level.
	/// </summary>
	public virtual void  on_people_property_refresh (Notification e){
		if (!"Refresh".Equals(Reflect.field(e.data, "EventThingsName"))) {
			return;
		}
		var EventParam = Reflect.field(e.data, "EventParam");
		var SelectedIndex = (int)(Reflect.field(EventParam, "SelectedIndex"));
		curHeroStar = (int)(Reflect.field(EventParam, "StarLevel"));
		heroArrStar[SelectedIndex - 1] = curHeroStar;
		Msger.PostNotification(this, "on_UIPeoplePropertyCenterReflesh", EventParam);
	}
	
	/// <summary>
	/// allInfoRightUp is only built by on_HxPeoplePropertyInit, so this expects that handler to
	/// have run.
	/// </summary>
	public virtual void  Destroy (){
		allInfoRightUp.Destroy();
		_C_PeoplePropertyIconContainer.Destroy();
	}
	
	/// <summary>
	/// Swaps which group sits at world x 0: true moves PropertyGroup to 1000 and
	/// QualificationUpgrade to 0, false reverses them. flag is read with Convert.ToBoolean.
	/// </summary>
	private void  QualifictionSwitch (object flag){
		if ((Convert.ToBoolean(flag) == true)) {
			var x = 1000;
			var _position0 = (Viewer.HashMap["PropertyGroup"].GameObj.transform.position);
            _position0.x = (x);
            Viewer.HashMap["PropertyGroup"].GameObj.transform.position = (_position0);
			var x2 = 0;
			var _position1 = (Viewer.HashMap["QualificationUpgrade"].GameObj.transform.position);
            _position1.x = (x2);
            Viewer.HashMap["QualificationUpgrade"].GameObj.transform.position = (_position1);
		}
		else {
			var x1 = 0;
			var _position2 = (Viewer.HashMap["PropertyGroup"].GameObj.transform.position);
            _position2.x = (x1);
            Viewer.HashMap["PropertyGroup"].GameObj.transform.position = (_position2);
			var x21 = 1000;
			var _position3 = (Viewer.HashMap["QualificationUpgrade"].GameObj.transform.position);
            _position3.x = (x21);
            Viewer.HashMap["QualificationUpgrade"].GameObj.transform.position = (_position3);
		}
	}
	
	/// <summary>
	/// Card 0 gives btns 0, 2 and 4 yellow labels and click layer 1. Any other card gives white
	/// labels, the same mesh used while qualification is open, and click layer 1000.
	/// </summary>
	private void  selectedZhujueState (int num){
		if (num == 0) {
			tinyUI.SetObjText(btnText.GameObj, "<color=#ffff03>提升资质</color>");
			tinyUI.SetObjText(btnMoliObjText.GameObj, "<color=#ffff03>魔力之源</color>");
			tinyUI.SetObjMesh(btn[0].GameObj, 839, 214);
			var _x0 = ((GuiButtonWithEvent)btn[0].GameObj.GetComponent("GuiButtonWithEvent"));
            _x0.MyClickLayer = (1);
			tinyUI.SetObjMesh(btn[2].GameObj, 839, 214);
			var _x1 = ((GuiButtonWithEvent)btn[2].GameObj.GetComponent("GuiButtonWithEvent"));
            _x1.MyClickLayer = (1);
			tinyUI.SetObjMesh(btn[4].GameObj, 839, 1);
			var _x2 = ((GuiButtonWithEvent)btn[4].GameObj.GetComponent("GuiButtonWithEvent"));
            _x2.MyClickLayer = (1);
		}
		else {
			tinyUI.SetObjText(btnText.GameObj, "<color=#ffffff>提升资质</color>");
			tinyUI.SetObjText(btnMoliObjText.GameObj, "<color=#ffffff>魔力之源</color>");
			tinyUI.SetObjMesh(btn[0].GameObj, 839, 285);
			var _x3 = ((GuiButtonWithEvent)btn[0].GameObj.GetComponent("GuiButtonWithEvent"));
            _x3.MyClickLayer = (1000);
			tinyUI.SetObjMesh(btn[2].GameObj, 839, 285);
			var _x4 = ((GuiButtonWithEvent)btn[2].GameObj.GetComponent("GuiButtonWithEvent"));
            _x4.MyClickLayer = (1000);
			tinyUI.SetObjMesh(btn[4].GameObj, 839, 285);
			var _x5 = ((GuiButtonWithEvent)btn[4].GameObj.GetComponent("GuiButtonWithEvent"));
            _x5.MyClickLayer = (1000);
		}
	}
}
