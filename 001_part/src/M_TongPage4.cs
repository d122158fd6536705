/*
 * Runs the fourth page of a tong panel as a MonoBehaviour: it turns button releases on the view
 * into click events and fills the view from the replies. Each release reaches on_release, which
 * finds the button by comparing e.data with the view's objects, packs a DynamicObject and posts
 * "main_on_event" through sendMessage. Replies arrive as "tongPageOnMessageCome4" and are routed
 * by EventThingsName to methods that fill the member list, enemy info, helper slots, countdown and
 * confirm popup. The click handler reads state that the replies write (quality, NowQuality) and
 * state that earlier clicks write (PopType, the two show-pop flags). Objects are hidden by pushing
 * their world z to -1100 and shown by setting a small local z.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_TongPage4 : MonoBehaviour {
	/// <summary>
	/// View component that holds the buttons, texts and transforms this controller reads and moves.
	/// </summary>
	public V_TongPage4 Viewer;
	/// <summary>
	/// Page-level notification center used for subscriptions and page notices; click events go out
	/// through NotificationCenter.DefaultCenter() instead.
	/// </summary>
	public NotificationCenter Msger;
	
	/// <summary>
	/// Pool of C_TongDojoMember entries reused across member-list refreshes; in this class entries
	/// are only ever added.
	/// </summary>
	private ArrayList MemeberListArr;
	/// <summary>
	/// Position for the next member entry; it is reset to PageStartPos on each refresh and its y
	/// grows by MemberInfoHeight for each shown member.
	/// </summary>
	private Vector3 MemeberListShowPos;
	private float MemberInfoHeight = 0.38f;
	/// <summary>
	/// Spacing between pages, passed to init_page_info.
	/// </summary>
	private float EachPageDis = 3.33f;
	/// <summary>
	/// Divisor for the page count: 13 records give ceil(13/6) = 3 pages.
	/// </summary>
	private int MaxMemberNumPerPage = 6;
	/// <summary>
	/// Names the action the shared confirm popup belongs to. The gold-upgrade and famous-hero
	/// clicks set it; confirm and the checkbox read it.
	/// </summary>
	private string PopType;
	/// <summary>
	/// When true, the famous-hero click skips the notice popup and sends directly; it starts false,
	/// and only the popup checkbox changes it.
	/// </summary>
	private bool FamousGeneralShowPop;
	private bool EnemyLvUpShowPop;
	private ArrayList c_helpList;
	/// <summary>
	/// Enemy quality sent with challenge and famous-general requests; it is overwritten from
	/// SelectedQuality whenever enemy info arrives.
	/// </summary>
	private int NowQuality = 1;
	/// <summary>
	/// Highest unlocked quality from the enemy info's "Quality" field; it gates the blue to red
	/// buttons and stays 0 until enemy info arrives, so only green works before then.
	/// </summary>
	private int quality;

	/// <summary>
	/// init runs first so the helper slots and member pool exist before the subscriptions and the
	/// create-done notice can lead to handlers that use them.
	/// </summary>
	public virtual void  Start (){
		init ();
		AddEventListeners ();
	}

	/// <summary>
	/// Every listed button routes to the single on_release handler; "tongPageCreateDone" is posted
	/// only after both subscriptions, so this page is already listening for the replies.
	/// </summary>
	public virtual void  AddEventListeners (){
//		那些頁面需要自動貼齊螢幕底側 (這個是每次場景切換 / 轉到自己分頁時，都會通知所有頁面去看是否需要自動貼底的動作)
		Msger.AddObserver (this, "tongPageAutoFixCameraSet");
		
//		處理ＵＩ傳來的【活動被點擊的事件】
		Msger.AddObserver (this, "tongPageOnMessageCome4");
	
//		告訴ＵＩ：【分頁已創建完畢】
		Msger.PostNotification (this, "tongPageCreateDone", 4);
		
		// HashMap lookups use string keys; each key must exist in the view or the lookup fails
		// here at startup.
		Viewer.HashMap["btn_free_upgrade"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_gold_upgrade"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_challenge"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_famous_hero_help"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_tips"].Button.AddObserver(this, "on_release");
		Viewer.TipsHideBtn.AddObserver(this, "on_release");
		Viewer.PopConfirmBtn.AddObserver(this, "on_release");
		Viewer.PopCancelBtn.AddObserver(this, "on_release");
		Viewer.PopCheckBoxBtn.AddObserver(this, "on_release");
		Viewer.HashMap["btn_quality_green"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_quality_blue"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_quality_purple"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_quality_orange"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_quality_red"].Button.AddObserver(this, "on_release");
	}
	
	
	/// <summary>
	/// Builds one C_TongDojoHelpItem per HelpListObj entry; this fixes the number of helper slots
	/// that tongDojoHelpListInit later fills.
	/// </summary>
	private void init (){
		MemeberListArr = new ArrayList();
		c_helpList = new ArrayList();
		int len = Viewer.HelpListObj.Length;
		
		for (int i = 0; i < len; i++) {
			var help = new C_TongDojoHelpItem();
			help.Build(Msger, Viewer.HelpListObj[i], transform);
			c_helpList.Add(help);
		}	
	}

	/// <summary>
	/// The first matching branch wins. _obj is created fresh on each call and becomes EventParam;
	/// some branches send null or nothing at all.
	/// </summary>
	private void  on_release ( Notification e  ){
		var _obj = new DynamicObject();
			
		// Free upgrade is sent at once with Type "Free" and has no popup.
		if (Viewer.HashMap["btn_free_upgrade"].GameObj == e.data) {
			Reflect.setField(_obj, "Type", "Free");
			sendMessage(_obj, "EnemyLvUp");
		}
		else if (Viewer.HashMap["btn_gold_upgrade"].GameObj == e.data) {
			// PopType is set before the flag check so that a later confirm or checkbox click acts
			// on the right action. With the flag false, only a notice request goes out; its
			// "EnemyLvUpNotice" reply opens the popup.
			PopType = "EnemyLvUp";
			if (!EnemyLvUpShowPop) 
				sendMessage(null, "EnemyLvUpNotice");
			else {
				Reflect.setField(_obj, "Type", "Gold");
				sendMessage(_obj, "EnemyLvUp");
			}
		}
		else if (Viewer.HashMap["btn_challenge"].GameObj == e.data) {
			// Challenge always carries the currently selected NowQuality.
			Reflect.setField(_obj, "EnemyQuality", NowQuality);
			sendMessage(_obj, "StartChallenge");
		}
		else if (Viewer.HashMap["btn_famous_hero_help"].GameObj == e.data) {
			PopType = "FamousGeneral";
			if (!FamousGeneralShowPop) 
				sendMessage(null, "FamousGeneralNotice");
			else {
				Reflect.setField(_obj, "EnemyQuality", NowQuality);
				sendMessage(_obj, "FamousGeneral");
			}
		}
		else if (Viewer.HashMap["btn_tips"].GameObj == e.data) {
			// The click layer goes to 2 while an overlay is open and back to 1 when it closes; the
			// tips panel is shown at local z 14 and hidden at world z -1100.
			ClickLayer.NowClickLayer = 2;
			var tips_trans_z = 14;
			var tips_trans = Viewer.PopTips.transform.localPosition;
			tips_trans.z = tips_trans_z;
			Viewer.PopTips.transform.localPosition = tips_trans;
		}
		else if (Viewer.TipsHideBtn.gameObject == e.data) {
			ClickLayer.NowClickLayer = 1;
			var tips_hide_z = -1100;
			var tips_hide = Viewer.PopTips.transform.position;
			tips_hide.z = tips_hide_z;
			Viewer.PopTips.transform.position = tips_hide;
		}
		else if (Viewer.PopConfirmBtn.gameObject == e.data) {
			// Sends the action stored in PopType and then hides the popup. If PopType is still
			// null, nothing is sent but the popup still closes.
			ClickLayer.NowClickLayer = 1;
			if ("EnemyLvUp" == PopType) {
				Reflect.setField(_obj, "Type", "Gold");
				sendMessage(_obj, "EnemyLvUp");
			}
			else if ("FamousGeneral" == PopType) {
				Reflect.setField(_obj, "EnemyQuality", NowQuality);
				sendMessage(_obj, "FamousGeneral");
			}
			
			var lvup_z = -1100;
			var lvup_trans = Viewer.PopObj.transform.position;
			lvup_trans.z = lvup_z;
			Viewer.PopObj.transform.position = lvup_trans;
		}
		else if (Viewer.PopCancelBtn.gameObject == e.data) {
			ClickLayer.NowClickLayer = 1;
			var lvup_z = -1100;
			var lvup_trans = Viewer.PopObj.transform.position;
			lvup_trans.z = lvup_z;
			Viewer.PopObj.transform.position = lvup_trans;
		}
		else if (Viewer.PopCheckBoxBtn.gameObject == e.data) {
			// The checkbox renderer's enabled state is the checkbox value, and the flag for the
			// current PopType is set to the new state. Any PopType other than "EnemyLvUp" changes
			// FamousGeneralShowPop. Once a flag is true, later clicks of that button skip the
			// popup.
			if (Viewer.PopCheckBox.renderer.enabled) {
				if ("EnemyLvUp" == PopType) 
					EnemyLvUpShowPop = false;
				else 
					FamousGeneralShowPop = false;
				Viewer.PopCheckBox.renderer.enabled = false;
			}
			else {
				if ("EnemyLvUp" == PopType) 
					EnemyLvUpShowPop = true;
				else 
					FamousGeneralShowPop = true;
				Viewer.PopCheckBox.renderer.enabled = true;
			}
		}
		else if (Viewer.HashMap["btn_quality_green"].GameObj == e.data) {
			// Green is always selectable; higher tiers need quality at or above their number. With
			// quality 3, blue and purple send, while orange and red clicks are ignored.
			Reflect.setField(_obj, "EnemyQuality", 1);
			sendMessage(_obj, "EnemyQualitySelect");
		}
		else if (Viewer.HashMap["btn_quality_blue"].GameObj == e.data) {
			if (2 <= quality) {
				Reflect.setField(_obj, "EnemyQuality", 2);
				sendMessage(_obj, "EnemyQualitySelect");
			}
		}
		else if (Viewer.HashMap["btn_quality_purple"].GameObj == e.data) {
			if (3 <= quality) {
				Reflect.setField(_obj, "EnemyQuality", 3);
				sendMessage(_obj, "EnemyQualitySelect");
			}
		}
		else if (Viewer.HashMap["btn_quality_orange"].GameObj == e.data) {
			if (4 <= quality) {
				Reflect.setField(_obj, "EnemyQuality", 4);
				sendMessage(_obj, "EnemyQualitySelect");
			}
		}
		else if (Viewer.HashMap["btn_quality_red"].GameObj == e.data) {
			if (5 <= quality) {
				Reflect.setField(_obj, "EnemyQuality", 5);
				sendMessage(_obj, "EnemyQualitySelect");
			}
		}
	}
	
	/// <summary>
	/// Wraps the action name and parameter in a fixed click envelope and posts it on the default
	/// center under "main_on_event".
	/// </summary>
	private void sendMessage ( object _param , string _eventThingsName  ){
		var _content = new DynamicObject();
		Reflect.setField(_content, "EventType", "click");
		Reflect.setField(_content, "EventNode", "TongPanel");
		Reflect.setField(_content, "EventFrom", "UIDoJo");
		Reflect.setField(_content, "EventThingsName", _eventThingsName);
		Reflect.setField(_content,"EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _content);
	}
	
	/// <summary>
	/// Routes replies by EventThingsName; names not listed here are ignored.
	/// </summary>
	private void  tongPageOnMessageCome4 ( Notification e  ){
		var _tarName = Reflect.field(e.data, "EventThingsName") as string;
		
		if (_tarName == "MemberList") 
			tongDojoMemberListInit(Reflect.field(e.data, "EventParam"));
		else if (_tarName == "EnemyVo") 
			tongDojoEnemyInfoInit((DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject)));
		else if (_tarName == "HelpList") 
			tongDojoHelpListInit(Reflect.field(e.data, "EventParam"));
		else if (_tarName == "RefreshTime") {
			var _time = (string)RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(string));
			Viewer.CoolingTimeText.text = ColorFont.getColorText("#ffffff", _time);
		}
		else if (_tarName == "Show") {
			// "Show" posts the auto-fix notice with page 4, which this page also handles, so the
			// view moves into place; it then posts the tip-type notice.
			Msger.PostNotification(this, "tongPageAutoFixCameraSet", 4);
			Msger.PostNotification(this, "onTipTypeBtnClicked", 4);
		}
		else if (_tarName == "FamousGeneralNotice") 
			tongDojoWindowInit(Reflect.field(e.data, "EventParam"));
		else if (_tarName == "EnemyLvUpNotice") 
			tongDojoWindowInit(Reflect.field(e.data, "EventParam"));
	}
	
	/// <summary>
	/// Slot 0 always shows the player, slot i shows List[i-1], and extra slots get null. With 4
	/// slots and a list of 2, slots 1–2 show the list and slot 3 is cleared; list entries beyond
	/// the slot count are not shown.
	/// </summary>
	private void  tongDojoHelpListInit ( object _param  ){
		DynamicObject _player = (DynamicObject)RuntimeServices.Coerce(Reflect.field(_param, "PlayerVO"), typeof(DynamicObject));
		var _helpList = Reflect.field(_param, "List");
		
		var _len = HxArray.getLength((Array)RuntimeServices.Coerce(_helpList, typeof(Array)));
	
		var _trans_len = c_helpList.Count;
		
		C_TongDojoHelpItem _item = null;
		for (int i = 0; i < _trans_len; i++) {
			_item = c_helpList[i] as C_TongDojoHelpItem;	
			if(i == 0) {
				_item.setInfo(_player, true);
			}
			else if (i-1 < _len){
				_item.setInfo(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(_helpList, typeof(Array)), i-1), false);
			}
			else {
				_item.setInfo(null, false);
			}
		}	
		// AddParam is shown in red with a percent sign appended.
		Viewer.AddtionText.text = ColorFont.getColorText("#ff0000", Reflect.field(_player, "AddParam") + "%");
	}
	
	/// <summary>
	/// Fills the popup text, raises the click layer, shows the checkbox unchecked and moves the
	/// popup to local z 11. The unchecked box matches the flag, which is false whenever a notice
	/// was requested.
	/// </summary>
	private void  tongDojoWindowInit ( object _param  ){
		DynamicObject _tips = (DynamicObject)RuntimeServices.Coerce(_param, typeof(DynamicObject));
		Viewer.ContentText.text = ColorFont.getColorText("#ffff00", Reflect.field(_tips, "Content").ToString());
		ClickLayer.NowClickLayer = 2;
		Viewer.PopCheckBox.renderer.enabled = false;
		
		var lvup_z = 11;
		var lvup_trans = Viewer.PopObj.transform.localPosition;
		lvup_trans.z = lvup_z;
		Viewer.PopObj.transform.localPosition = lvup_trans;
	}
	
	/// <summary>
	/// Progress above 20 is treated as all passed: the chapter is clamped to 20, the enemy info
	/// block and timer are hidden and the all-pass object is shown. Otherwise only the all-pass
	/// object is hidden.
	/// </summary>
	private void  tongDojoEnemyInfoInit ( DynamicObject _param  ){
		var _chapter = RuntimeServices.UnboxInt32(Reflect.field(_param, "Progress"));
		
		if (_chapter > 20) {
			_chapter = 20;
			var all_pass_z = -1100;
			var all_pass_time_z = 6;
			var all_pass_title = Viewer.EnemyInfo.position;
			all_pass_title.z = all_pass_z;
			Viewer.EnemyInfo.position = all_pass_title;
			
			var all_pass = Viewer.TongDaojoAllPassShowObj.localPosition;
			all_pass.z = all_pass_time_z;
			Viewer.TongDaojoAllPassShowObj.localPosition = all_pass;
			
			var time_count_z = -1100;
			var time_count = Viewer.TimeObj.position;
			time_count.z = time_count_z;
			Viewer.TimeObj.position = time_count;
		}
		else {
			var all_pass_z = -1100;
			var all_pass = Viewer.TongDaojoAllPassShowObj.position;
			all_pass.z = all_pass_z;
			Viewer.TongDaojoAllPassShowObj.position = all_pass;
		}
		
		var _name = (string)RuntimeServices.Coerce(Reflect.field(_param, "Name"), typeof(string));
		var _difficulty = Reflect.field(_param, "Difficulty") + "%";
		var _reward = (string)RuntimeServices.Coerce(Reflect.field(_param, "Reward"), typeof(string));
		// quality and NowQuality are kept in fields because on_release reads them on later clicks.
		quality = RuntimeServices.UnboxInt32(Reflect.field(_param, "Quality"));
		
		var _map = (DynamicObject)RuntimeServices.Coerce(Reflect.field(_param, "Map"), typeof(DynamicObject));
		var _refreshTime = (string)RuntimeServices.Coerce(Reflect.field(_param, "RefreshTime"), typeof(string));
		var _freeRefreshBtnState = RuntimeServices.UnboxBoolean(Reflect.field(_param, "RefreshBtnStatus"));
		NowQuality = RuntimeServices.UnboxInt32(Reflect.field(_param, "SelectedQuality"));
		
		Viewer.EnemyNameText.text = ColorFont.getColorText("#ff0000", _name);
		Viewer.DifficultyText.text = ColorFont.getColorText("#ffffff", _difficulty);
		Viewer.PraiseText.or_text = ColorFont.getColorText("#ffffff", _reward);
		Viewer.PraiseText.fomat_text();
		
		// The visual setters run after the texts; each one reads only its argument and the view.
		setNowQuality(NowQuality);
		setChapterTitle(_chapter);
		setEnemyQuality(quality);
		setFreeQualityBtnState(_freeRefreshBtnState, _refreshTime);
		// The head image is picked by the map's X and Y tile coordinates.
		The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.HeadBmpObj,
				RuntimeServices.UnboxSingle(Reflect.field(_map, "X")),
				RuntimeServices.UnboxSingle(Reflect.field(_map, "Y")));
	}
	
	/// <summary>
	/// Shows exactly one of five QualityShowObj entries (local z 1) and hides the others; a value
	/// outside 1–5 hides all five. Index i-1 assumes at least five entries.
	/// </summary>
	private void  setNowQuality ( int _nowQuality  ){
		for (int i = 1; i <= 5; i++) {			
			if (_nowQuality == i) {
				var tmp_z = 1;
				var tmp = Viewer.QualityShowObj[i-1].localPosition;
				tmp.z = tmp_z;
				Viewer.QualityShowObj[i-1].localPosition = tmp;
			}
			else {
				var tmp_z = -1100;
				var tmp = Viewer.QualityShowObj[i-1].position;
				tmp.z = tmp_z;
				Viewer.QualityShowObj[i-1].position = tmp;
			}
		}
	}
	
	/// <summary>
	/// The markers add up: quality 3 turns on blue and purple. Green has no marker here and is
	/// always available.
	/// </summary>
	private void  setEnemyQuality ( int quality  ){
		Viewer.QualityBlue.renderer.enabled = false;
		Viewer.QualityPurple.renderer.enabled = false;
		Viewer.QualityOrange.renderer.enabled = false;
		Viewer.QualityRed.renderer.enabled = false;

		if (quality >= 2) Viewer.QualityBlue.renderer.enabled = true;
		if (quality >= 3) Viewer.QualityPurple.renderer.enabled = true;
		if (quality >= 4) Viewer.QualityOrange.renderer.enabled = true;
		if (quality >= 5) Viewer.QualityRed.renderer.enabled = true;
	}
	
	/// <summary>
	/// When the free upgrade is available, the button is shown and the timer hidden; otherwise the
	/// button is hidden and the timer shows now_time. The label is set in both cases, only its
	/// color differs.
	/// </summary>
	private void  setFreeQualityBtnState ( bool _enable , string now_time  ){
		if(_enable) {
			var buy_z = 1;
			var buy = Viewer.HashMap["btn_free_upgrade"].GameObj.transform.localPosition;
			buy.z = buy_z;
			Viewer.HashMap["btn_free_upgrade"].GameObj.transform.localPosition = buy;
	
			Viewer.HashMap["btn_free_upgrade"].text.text = ColorFont.getColorText("#ffff03", "免费提升");


			var time_count_z = -1100;
			var time_count = Viewer.TimeObj.position;
			time_count.z = time_count_z;
			Viewer.TimeObj.position = time_count;
		}
		else {
			var buy_z = -1100;
			var buy = Viewer.HashMap["btn_free_upgrade"].GameObj.transform.position;
			buy.z = buy_z;
			Viewer.HashMap["btn_free_upgrade"].GameObj.transform.position = buy;
			
			Viewer.HashMap["btn_free_upgrade"].text.text = ColorFont.getColorText("#ffffff", "免费提升");

			var time_count_z = 2;
			var time_count = Viewer.TimeObj.localPosition;
			time_count.z = time_count_z;
			Viewer.TimeObj.localPosition = time_count;
			Viewer.CoolingTimeText.text = ColorFont.getColorText("#ffffff", now_time);
		}
	}
	
	/// <summary>
	/// Draws the chapter as two digit sprites, with the tens digit hidden below 10. Chapter 14
	/// gives tens 1 → 21 and ones 4 → 81; chapter 7 shows only the ones digit → 141; the clamped 20
	/// gives 41 and 202.
	/// </summary>
	private void setChapterTitle(int Chapter) {
		The_2D_Tile_Sprite_MeshUV _sprite_uv = null;

		var _tar1 = Chapter / 10;
		var _tar2 = Chapter % 10;
		
		if (Chapter < 10) {
			Viewer.Molecular1.renderer.enabled = false;
			Viewer.Molecular2.renderer.enabled = true;
		}
		else {
			Viewer.Molecular1.renderer.enabled = true;
			Viewer.Molecular2.renderer.enabled = true;
			_sprite_uv = Viewer.Molecular1.GetComponent("The_2D_Tile_Sprite_MeshUV") as The_2D_Tile_Sprite_MeshUV;
			_sprite_uv.SpriteX = getChapterTitleSpriteX(_tar1);
			_sprite_uv.set_mesh_uv();
		}
		
		_sprite_uv = Viewer.Molecular2.GetComponent("The_2D_Tile_Sprite_MeshUV") as The_2D_Tile_Sprite_MeshUV;
		_sprite_uv.SpriteX = getChapterTitleSpriteX(_tar2);
		_sprite_uv.set_mesh_uv();
	}
	
	/// <summary>
	/// Maps a digit to the SpriteX of its tile: digits 1–9 give 20·d+1, 0 gives 202, and any other
	/// value falls through to 0.
	/// </summary>
	private int getChapterTitleSpriteX(int param) {
		int spriteX = 0;
		switch(param) {
			case 0: spriteX = 202; break;
			case 1: spriteX = 21; break;
			case 2: spriteX = 41; break;
			case 3: spriteX = 61; break;
			case 4: spriteX = 81; break;
			case 5: spriteX = 101; break;
			case 6: spriteX = 121; break;
			case 7: spriteX = 141; break;
			case 8: spriteX = 161; break;
			case 9: spriteX = 181; break;
		}
		
		return spriteX;
	}
	
	/// <summary>
	/// Member slots become non-replaceable once Progress passes 20. The page count uses the full
	/// record count, including the current user's own record, which is never shown.
	/// </summary>
	private void  tongDojoMemberListInit ( object _param  ){
		int _chapter = RuntimeServices.UnboxInt32(Reflect.field(_param, "Progress"));
		var _canReplace = _chapter > 20 ? false : true;
		
		var _obj = Reflect.field(_param, "MemberInfo");
		var _dataLen = HxArray.getLength((Array)RuntimeServices.Coerce(_obj, typeof(Array)));
		
		// 設定分頁頁數
		int count = (int)Mathf.Ceil(float.Parse(_dataLen.ToString()) / float.Parse(MaxMemberNumPerPage.ToString()));
		
		Viewer.MemberPageDrag.init_page_info(count, 1, EachPageDis);
		
		// 設定起始座標
		Viewer.MemberPageDrag.transform.position = Viewer.PageStartPos.position;
		MemeberListShowPos = Viewer.PageStartPos.position;
		
		// 設定成員訊息
		var arrLen = MemeberListArr.Count;
		var extLen = _dataLen - arrLen;
		var doCount = 0;
		
		C_TongDojoMember _Dojo = null;
		// Fills pooled entries first. The current user's record is skipped by advancing doCount
		// and stepping i back, so the same entry takes the next record; entries left once the data
		// runs out are hidden. With a pool of 3 and data [A, me, B], entry 0 takes A, entry 1
		// takes B and entry 2 is hidden.
		for (int i = 0; i < arrLen; i++) {
			if (doCount >= _dataLen) {
				var _hidePos = MemeberListShowPos;
				_hidePos.z = -1100;
				(MemeberListArr[i] as C_TongDojoMember).SetPosition(_hidePos);
				continue;
			}
			var _info = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(_obj, typeof(Array)), doCount), typeof(DynamicObject));
			var _id = RuntimeServices.UnboxInt32(Reflect.field(_info, "Id"));
			
			if (_id == SHUserInfo.UserId) {
				doCount ++;
				i --;
			}
			else {
				_Dojo = MemeberListArr[i] as C_TongDojoMember;
				_Dojo.SetPosition(MemeberListShowPos);
				_Dojo.DojoMemberInfoInit(_info, Viewer.MemberPageDrag.gameObject, _canReplace);
				// Each shown entry moves the next position up by 0.38.
				MemeberListShowPos.y += MemberInfoHeight;
				doCount ++;
			}
		}
				
		// Records not yet used get new instances parented under the drag object. The own record
		// uses up one iteration without creating anything: with a pool of 2 and 4 records, the own
		// record being last, record 2 gets a new entry and record 3 is skipped.
		extLen = _dataLen - doCount;
		for (int i = 0; i < extLen; i++) {
			var _info = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)RuntimeServices.Coerce(_obj, typeof(Array)), doCount), typeof(DynamicObject));
			var _id = RuntimeServices.UnboxInt32(Reflect.field(_info, "Id"));
			
			if (_id == SHUserInfo.UserId) {
				doCount ++;
			}
			else {	
				var _infoObj = Instantiate(Viewer.DojoMemeberObj, MemeberListShowPos, Quaternion.identity) as GameObject;
				_infoObj.transform.parent = Viewer.MemberPageDrag.transform;
				
				_Dojo = new C_TongDojoMember();
				_Dojo.Build(Msger, _infoObj, transform);
				_Dojo.SetPosition(MemeberListShowPos);
				_Dojo.DojoMemberInfoInit(_info, Viewer.MemberPageDrag.gameObject, _canReplace);
				MemeberListArr.Add(_Dojo);
				MemeberListShowPos.y += MemberInfoHeight;
				doCount ++;
			}
		}
	}
	
	/// <summary>
	/// Page 4 places the view at the local origin and re-anchors its left part; any other page
	/// moves the view away to (-1000, -1000).
	/// </summary>
	private void  tongPageAutoFixCameraSet ( Notification e  ){
		int _toPageType = RuntimeServices.UnboxInt32(e.data);
		
		if (_toPageType == 4) {
			Viewer.transform.localPosition = new Vector3(0,0,0);
			
			set_fix_screen_init(Viewer.TongMainPage4Left);
		}
		else
			Viewer.transform.position = new Vector3(-1000,-1000,0);
	}

	/// <summary>
	/// Looks up the AutoFixScreen component by name and calls set_location_autoIsFalse on it; the
	/// object must carry that component.
	/// </summary>
	private void  set_fix_screen_init ( GameObject _trans  ){
		(_trans.GetComponent("AutoFixScreen") as AutoFixScreen).set_location_autoIsFalse();
	}
}
