/*
 * Runs the wing upgrade panel. It keeps the selected wing id and an experience amount, moves the
 * panel in or out of place when the page switches, and fills every label, icon and star from a
 * wing record. Ids arrive either through set_selectId or inside the record handled by
 * receice_info_from_wingWing. The amount starts at 200 and moves in steps of 200 with a floor of
 * 200. Pressing Button_Upgrade posts the id and the amount to main_on_event on the default center.
 * An Init event on that center makes the panel request the current wing's info with
 * send_info_to_Upgrade.
 */
using System;
using haxe.lang;

[Serializable]
public class M_WingUpgrade : global::UnityEngine.MonoBehaviour {
	public M_WingUpgrade() {
		// 200 is also the step used by the plus and minus buttons and the lowest value minus
		// allows.
		this.exp = 200;
	}
	
	public global::V_WingUpgrade Viewer = default(global::V_WingUpgrade);
	
	public global::NotificationCenter Msger = default(global::NotificationCenter);
	
	/// <summary>
	/// Written by set_selectId and setWingId. Until one of them runs it stays null, and
	/// Button_Upgrade or Init would then send null.
	/// </summary>
	private string WingId = default(string);
	
	private double exp = default(double);
	
	private string SelectId = default(string);
	
	public virtual void Start() {
		this.AddEventListeners();
	}
	
	public virtual void AddEventListeners() {
		this.Msger.AddObserver(this, "on_HxWing_switch_show");
		this.Viewer.HashMap["Button_Upgrade"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["Experience_minus"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["Experience_plus"].Button.AddObserver(this, "on_release");
		this.Msger.AddObserver(this, "receice_info_from_wingWing");
		this.Msger.AddObserver(this, "set_selectId");
		// Registered on the default center, unlike the other observers, because Init events arrive
		// there.
		global::NotificationCenter.DefaultCenter().AddObserver(this, "on_HxWingUpgrade_Init");
	}
	
	public virtual void set_selectId(global::Notification e) {
		object wingId = e.data;
		if (!(wingId is string)) {
			wingId = Boo.Lang.Runtime.RuntimeServices.Coerce(wingId, typeof(string));
		}
		this.WingId = ((string)(wingId));
	}
	
	/// <summary>
	/// The value "Upgrade", posted by M_WingHuaBanItme, places the panel at (0, 0, 1) and reapplies
	/// the screen fix. Any other value parks it at (-20, -10, 1).
	/// </summary>
	public virtual void on_HxWing_switch_show(global::Notification e) {
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator("Upgrade", e.data)) {
			this.Viewer.transform.localPosition = new global::UnityEngine.Vector3(((float)(0)), ((float)(0)), ((float)(1)));
			this.wingPageAutoFixCameraSet();
		} else {
			this.Viewer.transform.localPosition = new global::UnityEngine.Vector3(((float)(-20)), ((float)(-10)), ((float)(1)));
		}
	}
	
	/// <summary>
	/// Each of the three checks compares e.data with one button's GameObj, and each check runs on
	/// its own.
	/// </summary>
	public virtual void on_release(global::Notification e) {
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Button_Upgrade"].GameObj)) {
			global::haxe.lang.DynamicObject sendInfo = new global::haxe.lang.DynamicObject( );
			global::Reflect.setField(sendInfo, "Id", this.WingId);
			// exp is a double, so the Exp field carries a double, for example 400.
			global::Reflect.setField(sendInfo, "Exp", this.exp);
			this.sendMessage(sendInfo);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Experience_plus"].GameObj)) {
			// There is no upper bound: 200 goes to 400, then 600, and so on.
			this.exp = this.exp + 200;
			this.Viewer.HashMap["use_experience"].text.text = global::ColorFont.getColorText("#ffffff", this.exp.ToString());
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Experience_minus"].GameObj)) {
			// At 200 or less the value resets to 200. Above that it drops by 200, so 600 becomes
			// 400. The minus button never takes exp below 200.
			if (!(this.exp > 200)) {
				this.exp = 200;
				this.Viewer.HashMap["use_experience"].text.text = global::ColorFont.getColorText("#ffffff", "200");
			} else {
				this.exp = this.exp - 200;
				this.Viewer.HashMap["use_experience"].text.text = global::ColorFont.getColorText("#ffffff", this.exp.ToString());
			}
		}
	}
	
	private void setWingId(string _wingId) {
		this.WingId = _wingId;
	}
	
	private void sendMessage(object param) {
		global::haxe.lang.DynamicObject sendInfo = new global::haxe.lang.DynamicObject( );
		global::Reflect.setField(sendInfo, "EventType", "click");
		global::Reflect.setField(sendInfo, "EventNode", "Sobriquet");
		global::Reflect.setField(sendInfo, "EventFrom", "UIUpgrade");
		global::Reflect.setField(sendInfo, "EventThingsName", "Upgrade");
		global::Reflect.setField(sendInfo, "EventParam", param);
		global::NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendInfo);
	}
	
	/// <summary>
	/// e.data must carry EventThingsName, and only the value "Init" has an effect. In that case the
	/// panel asks for the current WingId's info and shows EventParam as the current experience.
	/// </summary>
	public virtual void on_HxWingUpgrade_Init(global::Notification e) {
		object text = global::Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(text, "Init")) {
			this.Msger.PostNotification(this, "send_info_to_Upgrade", this.WingId);
			this.Viewer.HashMap["currentExperiences"].text.text = global::ColorFont.getColorText("#bea679", ((object)(global::Reflect.field(e.data, "EventParam"))).ToString());
		}
	}
	
	/// <summary>
	/// Returns early on null. Otherwise it coerces the data to DynamicObject and reads every field
	/// by name. The wing id is stored first, and module is forwarded in set_zhujue_wing.
	/// </summary>
	public virtual void receice_info_from_wingWing(global::Notification e) {
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(null, e.data)) {
			return;
		}
		object itemInfo = e.data;
		if (!(itemInfo is global::haxe.lang.DynamicObject)) {
			itemInfo = Boo.Lang.Runtime.RuntimeServices.Coerce(itemInfo, typeof(global::haxe.lang.DynamicObject));
		}
		global::haxe.lang.DynamicObject getItemInfo;
		getItemInfo = ((global::haxe.lang.DynamicObject)(itemInfo));
		object wingId;
		wingId = global::Reflect.field(getItemInfo, "Id");
		if (!(wingId is string)) {
			wingId = Boo.Lang.Runtime.RuntimeServices.Coerce(wingId, typeof(string));
		}
		this.setWingId(((string)(wingId)));
		this.Msger.PostNotification(this, "set_zhujue_wing", global::Reflect.field(getItemInfo, "module"));
		// State 0 hides both icons, 1 shows only the received icon and 2 shows only the actived
		// icon. Other values leave both icons as they were.
		int item = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(getItemInfo, "State"));
		if (item == 0) {
			this.Viewer.HashMap["icon_wingRecelved"].GameObj.renderer.enabled = false;
			this.Viewer.HashMap["icon_wingActived"].GameObj.renderer.enabled = false;
		} else {
			if (item == 1) {
				this.Viewer.HashMap["icon_wingRecelved"].GameObj.renderer.enabled = true;
				this.Viewer.HashMap["icon_wingActived"].GameObj.renderer.enabled = false;
			} else {
				if (item == 2) {
					this.Viewer.HashMap["icon_wingRecelved"].GameObj.renderer.enabled = false;
					this.Viewer.HashMap["icon_wingActived"].GameObj.renderer.enabled = true;
				}
			}
		}
		global::The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
		// The MeshUV component is looked up by type name on the wing_icon object. Its X and Y must
		// be set before set_mesh_uv.
		BmpSpriteMeshUV = ((global::The_2D_Tile_Sprite_MeshUV)(this.Viewer.HashMap["wing_icon"].GameObj.transform.GetComponent("The_2D_Tile_Sprite_MeshUV")));
		BmpSpriteMeshUV.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(getItemInfo, "Point"), "X"));
		BmpSpriteMeshUV.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(getItemInfo, "Point"), "Y"));
		BmpSpriteMeshUV.set_mesh_uv();
		object wingName;
		wingName = global::Reflect.field(getItemInfo, "Name");
		if (!(wingName is string)) {
			wingName = Boo.Lang.Runtime.RuntimeServices.Coerce(wingName, typeof(string));
		}
		this.Viewer.HashMap["wing_name"].text.text = global::ColorFont.getColorText("#754201", ((string)(wingName)));
		string levelText;
		object level = global::Reflect.field(getItemInfo, "Level");
		levelText = Boo.Lang.Runtime.RuntimeServices.op_Addition("Lv.", level);
		this.Viewer.HashMap["wing_lv"].text.text = global::ColorFont.getColorText("#f2f1a7", levelText);
		global::ColorTextMain conditionsScript;
		conditionsScript = ((global::ColorTextMain)(this.Viewer.HashMap["wing_condition"].GameObj.transform.GetComponent("ColorTextMain")));
		object conditions;
		conditions = global::Reflect.field(getItemInfo, "Conditions");
		if (!(conditions is string)) {
			conditions = Boo.Lang.Runtime.RuntimeServices.Coerce(conditions, typeof(string));
		}
		// Each ColorTextMain gets the same string twice, through change_text and then directly
		// through Text. The same pattern repeats for the three attribute labels below.
		conditionsScript.change_text(((string)(conditions)));
		object conditionsText;
		conditionsText = global::Reflect.field(getItemInfo, "Conditions");
		if (!(conditionsText is string)) {
			conditionsText = Boo.Lang.Runtime.RuntimeServices.Coerce(conditionsText, typeof(string));
		}
		conditionsScript.Text = ((string)(conditionsText));
		object leftName;
		leftName = global::Reflect.field(getItemInfo, "Name");
		if (!(leftName is string)) {
			leftName = Boo.Lang.Runtime.RuntimeServices.Coerce(leftName, typeof(string));
		}
		this.Viewer.HashMap["wing_name_left"].text.text = global::ColorFont.getColorText("#ffffff", ((string)(leftName)));
		global::ColorTextMain leftPropertyScript;
		leftPropertyScript = ((global::ColorTextMain)(this.Viewer.HashMap["wing_property_left"].GameObj.transform.GetComponent("ColorTextMain")));
		object leftAttr;
		leftAttr = global::Reflect.field(getItemInfo, "CurrentAttr");
		if (!(leftAttr is string)) {
			leftAttr = Boo.Lang.Runtime.RuntimeServices.Coerce(leftAttr, typeof(string));
		}
		leftPropertyScript.change_text(((string)(leftAttr)));
		object leftAttrText;
		leftAttrText = global::Reflect.field(getItemInfo, "CurrentAttr");
		if (!(leftAttrText is string)) {
			leftAttrText = Boo.Lang.Runtime.RuntimeServices.Coerce(leftAttrText, typeof(string));
		}
		leftPropertyScript.Text = ((string)(leftAttrText));
		// Unlike wing_lv, this label shows the raw Level with no "Lv." prefix.
		this.Viewer.HashMap["currentLevel"].text.text = global::ColorFont.getColorText("#00ff00", global::Reflect.field(getItemInfo, "Level").ToString());
		global::ColorTextMain currentPropertyScript;
		currentPropertyScript = ((global::ColorTextMain)(this.Viewer.HashMap["currentLevel_property"].GameObj.transform.GetComponent("ColorTextMain")));
		object currentAttr;
		currentAttr = global::Reflect.field(getItemInfo, "CurrentAttr");
		if (!(currentAttr is string)) {
			currentAttr = Boo.Lang.Runtime.RuntimeServices.Coerce(currentAttr, typeof(string));
		}
		currentPropertyScript.change_text(((string)(currentAttr)));
		object currentAttrText;
		currentAttrText = global::Reflect.field(getItemInfo, "CurrentAttr");
		if (!(currentAttrText is string)) {
			currentAttrText = Boo.Lang.Runtime.RuntimeServices.Coerce(currentAttrText, typeof(string));
		}
		currentPropertyScript.Text = ((string)(currentAttrText));
		global::ColorTextMain nextPropertyScript;
		nextPropertyScript = ((global::ColorTextMain)(this.Viewer.HashMap["nextLevel_property"].GameObj.transform.GetComponent("ColorTextMain")));
		object nextAttr;
		nextAttr = global::Reflect.field(getItemInfo, "NextAttr");
		if (!(nextAttr is string)) {
			nextAttr = Boo.Lang.Runtime.RuntimeServices.Coerce(nextAttr, typeof(string));
		}
		nextPropertyScript.change_text(((string)(nextAttr)));
		object nextAttrText;
		nextAttrText = global::Reflect.field(getItemInfo, "NextAttr");
		if (!(nextAttrText is string)) {
			nextAttrText = Boo.Lang.Runtime.RuntimeServices.Coerce(nextAttrText, typeof(string));
		}
		nextPropertyScript.Text = ((string)(nextAttrText));
		int Exp = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(getItemInfo, "Exp"));
		int NextExp = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(getItemInfo, "NextExp"));
		// Displays the pair as text, so Exp 350 and NextExp 1000 show as "350/1000".
		this.Viewer.HashMap["rate_value"].text.text = global::ColorFont.getColorText("#00ff00", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Exp, "/"), NextExp));
		// Integer division gives the number of lit stars. Exp 350 and NextExp 1000 give 350 / 100
		// = 3. NextExp below 10 makes the divisor 0, and the division then throws. Exp at or above
		// NextExp gives 10 or more, which lights all ten stars.
		int x = Exp / (NextExp / 10);
		{
			int nextStar = 1;
			int starsEnd = 11;
			while (nextStar < starsEnd) {
				int i = nextStar++;
				// Star i is lit only when i <= x, so x stars show. With x = 4, stars 1 to 4 are
				// lit. At x = 10, stars 1 to 10 are lit. Stars needs 10 entries.
				if (i <= x) {
					global::UnityEngine.Vector3 shownStarPos = this.Viewer.Stars[i - 1].localPosition;
					shownStarPos.z = 1.1f;
					this.Viewer.Stars[i - 1].localPosition = shownStarPos;
				} else {
					global::UnityEngine.Vector3 hiddenStarPos = this.Viewer.Stars[i - 1].position;
					hiddenStarPos.z = -1100;
					this.Viewer.Stars[i - 1].position = hiddenStarPos;
				}
			}
		}
	}
	
	/// <summary>
	/// Fetches the AutoFixScreen component by name from FixObj and calls set_location_autoIsFalse.
	/// It runs each time the Upgrade page is shown.
	/// </summary>
	private void wingPageAutoFixCameraSet() {
		global::AutoFixScreen autofix;
		autofix = ((global::AutoFixScreen)(this.Viewer.FixObj.GetComponent("AutoFixScreen")));
		autofix.set_location_autoIsFalse();
	}
}
