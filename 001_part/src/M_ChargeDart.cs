/*
 * Runs an escort screen: it listens for notification-center events, writes their data into the
 * texts and objects of `Viewer`, and turns button clicks into `main_on_event` notifications.
 * `Start` calls `init`, which registers the event observers and the six button observers. Incoming
 * events go through `on_HxGangEscort_Init`, which branches on `EventThingsName` and starts
 * coroutines that fill two pools of row controls, one for players and one for ranks. Each pool
 * only grows while showing data, and rows beyond the current list are hidden. `initSet` stores
 * `identifyNum` and `isEffect`, which `rankInit` and `on_release` later read.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using haxe.lang;
[Serializable]
public class M_ChargeDart : MonoBehaviour{
public V_ChargeDart Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Pool of `C_ChargeDartList` rows where element i is row i of the player list;
	/// `playerListNums` mirrors its count after each growth.
	/// </summary>
	private ArrayList PlayerListArray;
	/// <summary>
	/// Pool of `C_ChargeDartList_Text` rows for the rank list; `RankNums` mirrors its count after
	/// each growth.
	/// </summary>
	private ArrayList RankArray;
	private  int playerListNums;
	private  int RankNums;
	/// <summary>
	/// Side value from the last `initSet`: 1 selects the repair-side texts and any other value
	/// selects the raid side; `rankInit` passes it to every rank row as its tag, and it stays 0
	/// until `initSet` runs.
	/// </summary>
	private  int identifyNum;
	/// <summary>
	/// True when the current points cover the cost of one action, as computed in `initSet`;
	/// `on_release` reads it to decide whether to play the hit effect.
	/// </summary>
	private  bool isEffect;
	/// <summary>
	/// Progress-bar x scale at 100 percent; `set_blood` scales it linearly by the percentage.
	/// </summary>
	private  float or_scale_x;
	/// <summary>
	/// Vertical spacing between player rows, also used per row for the scroll-area height; for
	/// example, row 3 sits 1.32 above the start point on y.
	/// </summary>
	private  double playerY_start;
	/// <summary>
	/// Vertical spacing between rank rows and per-row scroll height, used the same way as
	/// `playerY_start`.
	/// </summary>
	private  double rankY_start;
	/// <summary>
	/// Sets the layout constants; both pools start empty, so both counts start at zero.
	/// </summary>
	public M_ChargeDart(){
		this.PlayerListArray = new ArrayList();
		this.RankArray = new ArrayList();
		this.or_scale_x = 2.885334f;
		this.playerY_start = 0.44f;
		this.rankY_start = 0.2f;
	}
	public virtual void  Start (){
		M_ChargeDart self_ = this;
		self_.init();
	}
	/// <summary>
	/// The `Viewer` entries must exist before this runs, because every button lookup indexes
	/// `HashMap` directly.
	/// </summary>
	private void  init (){
		M_ChargeDart self_ = this;
		NotificationCenter center = NotificationCenter.@DefaultCenter();
		center.AddObserver(self_, "On_HxGangEscortShowHide");
		center.AddObserver(self_, "on_HxGangEscort_Init");
        center.AddObserver(self_, "on_AniFight_WinFailWindows_close");
        center.AddObserver(self_, "on_Fight_page");
		// Posted only after the four observers are added, so any event sent in response can reach
		// this component.
		center.PostNotification(self_, "CreatePerfabDone");
		// All six buttons report to `on_release`, which tells them apart by comparing the
		// GameObject in the notification data.
		self_.Viewer.HashMap["PlayerListBtn"].Button.AddObserver(self_, "on_release");
		self_.Viewer.HashMap["GangListBtn"].Button.AddObserver(self_, "on_release");
		self_.Viewer.HashMap["UserBtn"].Button.AddObserver(self_, "on_release");
		self_.Viewer.HashMap["CleanBtn"].Button.AddObserver(self_, "on_release");
		self_.Viewer.HashMap["CloseBtn"].Button.AddObserver(self_, "on_release");
		self_.Viewer.HashMap["ChatBtn"].Button.AddObserver(self_, "on_release");
		// Starts with a zeroed timer and the clean button moved away, matching the `Clearup`
		// state.
		self_.Viewer.ChargeDart_Page_Cool_Time_Clean_Text.text = "00:00:00";
		self_.isCleanTime(false);
	}
	/// <summary>
	/// Branches on `EventThingsName`, and names that match no branch are ignored; `PlayerList` and
	/// `GangList` swap which tab is highlighted and pass row type 1 or 0 to the same list builder.
	/// </summary>
	private void  on_HxGangEscort_Init (  Notification e ){
		M_ChargeDart self_ = this;
		object eventname =  Reflect.field(e.@data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventname,"PlayerList")) {
			self_.pic_position_set_more(self_.Viewer.HashMap["PlayerListBtn"].@GameObj.transform, self_.Viewer.HashMap["PlayerListBtn"].text, true);
			self_.pic_position_set_more(self_.Viewer.HashMap["GangListBtn"].@GameObj.transform, self_.Viewer.HashMap["GangListBtn"].text, false);
			self_.StartCoroutine_Auto(self_.playerListInit(Reflect.field(e.@data, "EventParam"), 1));
			self_.Viewer.ChargeDart_Page_Left_Top_Content_Text.text =     "   身份     玩家名称         等级          战斗力";
		}
		else {
			if (RuntimeServices.EqualityOperator(eventname,"Ranking")) {
				self_.StartCoroutine_Auto(self_.rankInit(Reflect.field(e.@data, "EventParam")));
			}
			else {
				if (RuntimeServices.EqualityOperator(eventname,"Init")) {
					self_.StartCoroutine_Auto(self_.initSet((DynamicObject)RuntimeServices.Coerce(e.@data, typeof(DynamicObject))));
				}
				else {
					if (RuntimeServices.EqualityOperator(eventname,"Countdown")) {
						self_.Viewer.ChargeDart_Page_Car_RunTime_Leave_Text.text = (string)RuntimeServices.Coerce(Reflect.field(e.@data, "EventParam"), typeof(string));
					}
					else {
						if (RuntimeServices.EqualityOperator(eventname,"CoolTime")) {
							self_.Viewer.ChargeDart_Page_Cool_Time_Clean_Text.text = (string)RuntimeServices.Coerce(Reflect.field(e.@data, "EventParam"), typeof(string));
							// When the countdown reaches exactly "00:00:00" the clean button is
							// moved away and the text reset; any other value brings the button
							// into view.
							if (RuntimeServices.EqualityOperator(Reflect.field(e.@data, "EventParam"),"00:00:00")) {
								self_.isCleanTime(false);
								self_.Viewer.ChargeDart_Page_Cool_Time_Clean_Text.text = "00:00:00";
							}
							else {
								self_.isCleanTime(true);
							}
						}
						else {
							if (RuntimeServices.EqualityOperator(eventname,"Clearup")) {
								self_.isCleanTime(false);
								self_.Viewer.ChargeDart_Page_Cool_Time_Clean_Text.text = "00:00:00";
							}
							else {
								if (RuntimeServices.EqualityOperator(eventname,"GangList")) {
									self_.pic_position_set_more(self_.Viewer.HashMap["PlayerListBtn"].@GameObj.transform, self_.Viewer.HashMap["PlayerListBtn"].text, false);
									self_.pic_position_set_more(self_.Viewer.HashMap["GangListBtn"].@GameObj.transform, self_.Viewer.HashMap["GangListBtn"].text, true);
									self_.StartCoroutine_Auto(self_.playerListInit(Reflect.field(e.@data, "EventParam"), 0));
		self_.Viewer.ChargeDart_Page_Left_Top_Content_Text.text =             "            玩家名称          等级         战斗力";
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Reads `escortStatue`, `identify`, `repPoint` or `dumPoint`, `oneCost`, `escortName`,
	/// `curLasting` and `totalLasting` from the event's `EventParam`.
	/// </summary>
	private IEnumerator initSet (  DynamicObject ev ){
		object _data =  Reflect.field(ev, "EventParam");
		string identifyText =  null;
		string myPointText =  null;
		int hurtPointNum =  0;
		int myPointNum =  0;
		// A falsy status skips the status text, the background resize and the mask post entirely.
		if (RuntimeServices.ToBool(Reflect.field(_data, "escortStatue"))) {
			this.Viewer.ChargeDart_Page_carStatu_cut_cut_Text.change_text(Reflect.field(_data, "escortStatue") + "");
			// The background's end edge is set to the text's total font height, so the box fits
			// the status text before the page is reset.
			this.Viewer.ChargeDart_Page_carStatu_cut_bg.set_end_edge_pos_dis(new Vector3( 0,this.Viewer.ChargeDart_Page_carStatu_cut_cut_Text.@FontTotalHeight, 0));
			this.Viewer.ChargeDart_Page_carStatu_cut_bg.reset_page_bottom();
			// Waits one fixed update before posting the mask request for the status area.
			yield return new WaitForFixedUpdate();
			NotificationCenter.@DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "ChargeDart_Page_carStatu_cut_Item_info_Show_Area");
		}
		identifyNum = RuntimeServices.UnboxInt32(Reflect.field(_data, "identify"));
		// The side decides which point field is read and which labels the action button and rank
		// header get.
		if (identifyNum == 1) {
			identifyText = "护船方";
			myPointNum = RuntimeServices.UnboxInt32(Reflect.field(_data, "repPoint"));
			myPointText = myPointNum + "";
			this.Viewer.ChargeDart_Page_UserToCar_Point_Text.text = "当前可用修理点数：";
			this.Viewer.ChargeDart_Page_Need_UserToCar_Point_Text.text = "修理一次需要消耗：";
			this.Viewer.HashMap["UserBtn"].text.text = "修理";
			this.Viewer.ChargeDart_Page_Left_Box_Bottom_text.text = " 名次        联盟名称        总占领时间";
		}else {
			identifyText = "劫船方";
			myPointNum = RuntimeServices.UnboxInt32(Reflect.field(_data, "dumPoint"));
			myPointText = myPointNum + "";
			this.Viewer.ChargeDart_Page_UserToCar_Point_Text.text = "当前可用破坏点数：";
			this.Viewer.ChargeDart_Page_Need_UserToCar_Point_Text.text = "破坏一次需要消耗：";
			this.Viewer.HashMap["UserBtn"].text.text = "破坏";
			this.Viewer.ChargeDart_Page_Left_Box_Bottom_text.text = " 名次           联盟名称         劫船积分";
		}
		this.Viewer.HashMap["PlayerListBtn"].text.text =  "当前身份：" + identifyText;
		this.Viewer.ChargeDart_Page_UserToCar_Point_Num.text = myPointText;
		this.Viewer.ChargeDart_Page_Need_UserToCar_Point_Num.text = Reflect.field(_data, "oneCost") + "";
		hurtPointNum = RuntimeServices.UnboxInt32(Reflect.field(_data, "oneCost"));
		// The check includes equality: with 5 points and a cost of 3, or 3 and 3, `isEffect` is
		// true; with 2 points it is false.
		if (myPointNum >= hurtPointNum) {
			this.isEffect = true;
		}
		else {
			this.isEffect = false;
		}
		this.Viewer.ChargeDart_Page_Owner_Name_txt.text = "" + Reflect.field(_data, "escortName");
		double _curPro =  0;
		double _maxPro =  0;
		_curPro = RuntimeServices.UnboxDouble(Reflect.field(_data, "curLasting"));
		_maxPro = RuntimeServices.UnboxDouble(Reflect.field(_data, "totalLasting"));
		this.Viewer.ChargeDart_Page_Car_Live_Text.text = "货船完好：" + _curPro  +" / "+ _maxPro;
		// Passes a percentage; for example, 30 of 120 gives 25.
		this.set_blood((float)(_curPro / _maxPro * 100));
	}
	/// <summary>
	/// Changes only the x scale and keeps y and z; for example, 25 gives 2.885334 × 25 / 100 ≈
	/// 0.7213.
	/// </summary>
	private void  set_blood (  float _v ){
		float x_scale =  or_scale_x * _v / 100;
		 UnityEngine.Vector3 temp_v3 = this.Viewer.Dart_progressBar_Area.localScale;
		float temp_y = (float)temp_v3.y;
		float temp_z = (float)temp_v3.z;
		this.Viewer.Dart_progressBar_Area.localScale = new Vector3( x_scale, temp_y, temp_z);
	}
	/// <summary>
	/// Coerces `ev` to an array, makes sure the pool holds enough rows, fills the first `listNum`
	/// rows with that array's items, and sizes the scroll area to `listNum` × 0.44.
	/// </summary>
	private IEnumerator  playerListInit (  object ev, int type ){
		int listNum =  HxArray.getLength((Array)RuntimeServices.Coerce(ev, typeof(Array)));
		// New rows are created when the list is longer than the pool; then the first listNum rows
		// are shown and the rest are hidden.
		if (listNum > this.playerListNums) {
			this.Create_PlayerList_Ietm(listNum, -10);
			this.Create_PlayerIetm(listNum);
		}else {
			this.Create_PlayerIetm(listNum);
		}
		for (int i = 0;i < listNum; ++ i) {
			this.Set_playerList_Data(i, HxArray.getChildByIndex((Array)RuntimeServices.Coerce(ev, typeof(Array)), i), type);
		}
		// For example, 5 rows give an end edge of 2.2 on y.
		this.Viewer.ChargeDart_Page_AllUser_cut_bg.set_end_edge_pos_dis(new Vector3( 0, (float)(listNum * this.playerY_start), 0));
		this.Viewer.ChargeDart_Page_AllUser_cut_bg.reset_page_pos();
		// Waits one fixed update before posting the mask request for the player area, as `initSet`
		// does.
		yield return new WaitForFixedUpdate();
		NotificationCenter.@DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "ChargeDart_Page_AllUser_cut_middle_Item_info_Show_Area");
	}
	/// <summary>
	/// Creates rows only from the current pool count up to `ItemsNums`, keeping existing rows; for
	/// example, with 3 rows and 5 requested, rows 3 and 4 are built at 1.32 and 1.76 above the
	/// start point.
	/// </summary>
	private void  Create_PlayerList_Ietm (  int ItemsNums, int type ){
		for (int i = this.playerListNums;i < ItemsNums; ++ i) {
			Vector3 temp_v3 =  default( Vector3);
			temp_v3.x = this.Viewer.Player_Start_Point.position.x;
			temp_v3.y = (float)(i * this.playerY_start + ((Component)this.Viewer.Player_Start_Point).transform.position.y);
			temp_v3.z = ((Component)this.Viewer.Player_Start_Point).transform.position.z;
			C_ChargeDartList temp_Control =  new C_ChargeDartList();
			temp_Control.Build(this.Msger, this.Viewer.Player_Start_Point.parent);
			temp_Control.Set_Pos(temp_v3);
			this.PlayerListArray.Add(temp_Control);
		}
		// Updates the count so the next call starts after the rows already built.
		this.playerListNums = this.PlayerListArray.Count;
	}
	/// <summary>
	/// Shows the first `ItemsNums` pool rows and hides the rest; for example, with 5 rows and 2
	/// requested, rows 0 and 1 are shown and rows 2 to 4 are hidden.
	/// </summary>
	private void  Create_PlayerIetm (  int ItemsNums ){
		for (int i = 0;i < this.PlayerListArray.Count; ++ i) {
			C_ChargeDartList temp =  this.PlayerListArray[i] as C_ChargeDartList;
			if (i < ItemsNums) {
				temp.SetViewerActive(true);
			}else {
				temp.SetViewerActive(false);
			}
		}
	}
	/// <summary>
	/// `num` must be below the pool count, which `playerListInit` ensures by growing the pool
	/// before filling it.
	/// </summary>
	private void  Set_playerList_Data (  int num, object ev, int type ){
		C_ChargeDartList cur =  this.PlayerListArray[num] as C_ChargeDartList;
		cur.Set_List_Data(type, ev);
	}
	/// <summary>
	/// Destroys every row control in both pools, then empties both lists.
	/// </summary>
	public virtual void  M_Destroy (){
		for (int i = 0;i < this.PlayerListArray.Count; ++ i) {
			C_ChargeDartList temp =  this.PlayerListArray[i] as C_ChargeDartList;
			temp.Destroy();
		}
		this.PlayerListArray.Clear();
		for (int i = 0;i < this.RankArray.Count; ++ i) {
			C_ChargeDartList_Text temp =  this.RankArray[i] as C_ChargeDartList_Text;
			temp.Destroy();
		}
		this.RankArray.Clear();
	}
	/// <summary>
	/// Fills the rank rows in the same way as `playerListInit`, tagging each row with `identifyNum`
	/// from the last `initSet`.
	/// </summary>
	private IEnumerator  rankInit (  object ev ){
		int rankNum =  HxArray.getLength((Array)RuntimeServices.Coerce(ev, typeof(Array)));
		// When rankNum equals RankNums, the loop in Create_Rank_Ietm adds nothing; Create_RankIetm
		// then shows the rows.
		if (rankNum >= this.RankNums) {
			this.Create_Rank_Ietm(rankNum);
			this.Create_RankIetm(rankNum);
		}else {
			this.Create_RankIetm(rankNum);
		}
		for (int i = 0;i < rankNum; ++ i) {
			this.Set_rank_Data(this.identifyNum, i, HxArray.getChildByIndex((Array)RuntimeServices.Coerce(ev, typeof(Array)), i));
		}
		// For example, 10 rank rows give an end edge of 2.0 on y.
		this.Viewer.ChargeDart_Page_MyTongPlayer_cut_bg.set_end_edge_pos_dis(new Vector3( 0, (float)(rankNum * this.rankY_start), 0));
		this.Viewer.ChargeDart_Page_MyTongPlayer_cut_bg.reset_page_pos();
		yield return new WaitForFixedUpdate();
		NotificationCenter.@DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "ChargeDart_Page_MyTongPlayer_cut_Item_info_Show_Area");
	}
	/// <summary>
	/// Builds rank rows from `RankNums` up to `ItemsNums`, each placed 0.2 further along y from
	/// `Rank_Start_Point`, under the same parent.
	/// </summary>
	private void  Create_Rank_Ietm (  int ItemsNums ){
		for (int i = this.RankNums;i < ItemsNums; ++ i) {
			Vector3 temp_v3 =  default( Vector3);
			temp_v3.x = this.Viewer.Rank_Start_Point.position.x;
			temp_v3.y = (float)(i * this.rankY_start + ((Component)this.Viewer.Rank_Start_Point).transform.position.y);
			temp_v3.z = ((Component)this.Viewer.Rank_Start_Point).transform.position.z;
			C_ChargeDartList_Text temp_Control =  new C_ChargeDartList_Text();
			temp_Control.Build(this.Msger, this.Viewer.Rank_Start_Point.parent);
			temp_Control.Set_Pos(temp_v3);
			this.RankArray.Add(temp_Control);
		}
		this.RankNums = this.RankArray.Count;
	}
	/// <summary>
	/// Shows rank rows below `ItemsNums` and hides the rest of the pool.
	/// </summary>
	private void  Create_RankIetm (  int ItemsNums ){
		for (int i = 0;i < this.RankArray.Count; ++ i) {
			C_ChargeDartList_Text temp =  this.RankArray[i] as C_ChargeDartList_Text;
			if (i < ItemsNums) {
				temp.SetViewerActive(true);
			}else {
				temp.SetViewerActive(false);
			}
		}
	}
	/// <summary>
	/// Passes the side tag and the row's own index to the row along with its data.
	/// </summary>
	private void  Set_rank_Data (  int tag, int num, object ev ){
		C_ChargeDartList_Text cur =  this.RankArray[num] as C_ChargeDartList_Text;
		cur.Set_List_Data(tag, num, ev);
	}
	/// <summary>
	/// Selected tabs use `Materials[0]` and yellow text, and unselected tabs use `Materials[1]`
	/// with a paler yellow (blue 0.698), so `Materials` needs at least two entries.
	/// </summary>
	private void  pic_position_set_more (  UnityEngine.Transform _obj, UnityEngine.TextMesh _txt, bool isSelect ){
		if (isSelect) {
			((Component)_obj).renderer.material = this.Viewer.Materials[0];
			_txt.color = new Color( 1, 1, 0, 1);
		}else {
			((Component)_obj).renderer.material = this.Viewer.Materials[1];
			_txt.color = new Color( 1, 1, 0.698f, 1);
		}
	}
	/// <summary>
	/// Only `Show` and `Hide` are handled, and other names do nothing; each one posts
	/// `on_HxFailurePageHide_change` with true or false and sets the click layer.
	/// </summary>
	private void  On_HxGangEscortShowHide (  Notification e ){
		object eventName =  Reflect.field(e.@data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventName,"Show")) {
			ClickLayer.NowClickLayer = 2;
			NotificationCenter.@DefaultCenter().PostNotification(this, "on_HxFailurePageHide_change", true);
		}else {
			if (RuntimeServices.EqualityOperator(eventName,"Hide")) {
				NotificationCenter.@DefaultCenter().PostNotification(this, "on_HxFailurePageHide_change", false);
				// On hide, the request to destroy this control is posted asynchronously through a
				// coroutine rather than handled inline; the guild page under it takes the input back.
				this.StartCoroutine_Auto(NotificationCenter.@DefaultCenter().AsynPostNotification(this, "On_Destory_Control", "c_ChargeDart"));
                Und3WindowId.SetId(11, 62);
                ClickLayer.NowClickLayer = 1;
			}
		}
	}
    /// <summary>
    /// Moves `boats_T` back to local x 0 and keeps y and z, undoing `on_Fight_page`.
    /// </summary>
    private void on_AniFight_WinFailWindows_close(Notification e)
    {
        float x = 0;
        Vector3 temp_v3 = this.Viewer.boats_T.localPosition;
        float temp_y = temp_v3.y;
        float temp_z = temp_v3.z;
        this.Viewer.boats_T.localPosition = new Vector3(x, temp_y, temp_z);
        Und3WindowId.SetId(62, 1);
    }
    /// <summary>
    /// 打开战斗页面
    /// </summary>
    private void on_Fight_page(Notification e)
    {
        // Moves `boats_T` to local x −10000 and keeps y and z.
        float x = -10000;
        Vector3 temp_v3 = this.Viewer.boats_T.localPosition;
        float temp_y = temp_v3.y;
        float temp_z = temp_v3.z;
        this.Viewer.boats_T.localPosition = new Vector3(x, temp_y, temp_z);
    }
	/// <summary>
	/// The two hint renderers are always left in opposite states: true shows `CleanTip_T` and
	/// places the clean button at x 6.269313, false shows `NoCleanTime_T` and moves the button to x
	/// −1000.
	/// </summary>
	private void  isCleanTime (  bool isClean ){
		if (isClean) {
			float x =  6.269313f;
			Vector3 temp_v3 =  this.Viewer.HashMap["CleanBtn"].GameObj.transform.localPosition;
			float temp_y = (float)temp_v3.y;
			float temp_z = (float)temp_v3.z;
			this.Viewer.HashMap["CleanBtn"].GameObj.transform.localPosition = new Vector3( x, temp_y, temp_z);
			((Component)this.Viewer.NoCleanTime_T).renderer.enabled = false;
			((Component)this.Viewer.CleanTip_T).renderer.enabled = true;
		}else {
			int x =  -1000;
			Vector3 temp_v3 =  this.Viewer.HashMap["CleanBtn"].GameObj.transform.localPosition;
			float temp_y = (float)temp_v3.y;
			float temp_z = (float)temp_v3.z;
			this.Viewer.HashMap["CleanBtn"].GameObj.transform.localPosition = new Vector3( x, temp_y, temp_z);
			((Component)this.Viewer.CleanTip_T).renderer.enabled = false;
			((Component)this.Viewer.NoCleanTime_T).renderer.enabled = true;
		}
	}
	/// <summary>
	/// Does the same moves as the two fight handlers, x 0 for true and x −10000 for false, so other
	/// code can show or hide `boats_T` directly.
	/// </summary>
	public virtual void  M_SetPointion (  bool b ){
		if (b) {
			int x =  0;
			Vector3 temp_v3 =  this.Viewer.boats_T.localPosition;
			float temp_y = (float)temp_v3.y;
			float temp_z = (float)temp_v3.z;
			this.Viewer.boats_T.localPosition = new Vector3( x, temp_y, temp_z);
		}else {
			int x =  -10000;
			Vector3 temp_v3 =  this.Viewer.boats_T.localPosition;
			float temp_y = (float)temp_v3.y;
			float temp_z = (float)temp_v3.z;
			this.Viewer.boats_T.localPosition = new Vector3( x, temp_y, temp_z);
		}
	}
	/// <summary>
	/// Compares the released GameObject with each button in turn, and only the first match acts; an
	/// unmatched object does nothing.
	/// </summary>
	private void  on_release (   Notification e ){
		M_ChargeDart self_ = this;
		GameObject gameObj =  e.@data as GameObject;
		if (gameObj == (GameObject)this.Viewer.HashMap["PlayerListBtn"].@GameObj) {
			self_.sendData("AllHero", null);
		}else {
			if (gameObj == (GameObject)this.Viewer.HashMap["GangListBtn"].@GameObj) {
				self_.sendData("MyTong", null);
			}else {
				if (gameObj == (GameObject)this.Viewer.HashMap["UserBtn"].@GameObj) {
					self_.sendData("HitCar", null);
					// `isEffect` comes from the last `initSet` and is not changed here, so the
					// effect follows the last reported points, not this click's result.
					if (self_.isEffect) {
						C_ShowEffect temp_effect =  new C_ShowEffect();
						temp_effect.Build(null, this.Viewer.HitEffect, this.Viewer.transform);
						temp_effect.TimerDown(2);
					}
				}else {
					if (gameObj == (GameObject)this.Viewer.HashMap["CleanBtn"].@GameObj) {
						self_.sendData("ClearTime", null);
					}else {
						if (gameObj == (GameObject)this.Viewer.HashMap["CloseBtn"].@GameObj) {
							self_.sendData("Hide", null);
						}else {
							if (gameObj == (GameObject)this.Viewer.HashMap["ChatBtn"].@GameObj) {
								 // The chat button posts its own event object with the chat node,
								 // not through `sendData`, and then sets the window id.
								 DynamicObject sendObj =  new DynamicObject();                        
								 Reflect.setField(sendObj, "EventType", "click");
								 Reflect.setField(sendObj, "EventNode", "Chat_Page");
								 Reflect.setField(sendObj, "EventFrom", "UIChat_Page");
								 Reflect.setField(sendObj, "EventThingsName", "Show");
								 Reflect.setField(sendObj, "EventParam", null);
								 NotificationCenter.@DefaultCenter().PostNotification(self_, "main_on_event", sendObj);
                                 Und3WindowId.SetId(46, 62);
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Builds the five-field click event with node `GangEscort` and source `UIGangEscort`, and
	/// posts it as `main_on_event`; every button except chat goes through here.
	/// </summary>
	private void  sendData (  string EventThingsName, object EventParam ){
		 DynamicObject sendObj =  new DynamicObject();                
		 Reflect.setField(sendObj, "EventType", "click");
		 Reflect.setField(sendObj, "EventNode", "GangEscort");
		 Reflect.setField(sendObj, "EventFrom", "UIGangEscort");
		 Reflect.setField(sendObj, "EventThingsName", EventThingsName);
		 Reflect.setField(sendObj, "EventParam", EventParam);
		NotificationCenter.@DefaultCenter().PostNotification(this, "main_on_event", sendObj);
	}
}
