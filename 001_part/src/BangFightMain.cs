/*
 * Runs the gang-battle screen. on_event_out receives NotificationCenter events whose EventNode is
 * "GangFight" and picks a handler by EventThingsName. The handlers create, update and destroy
 * prefab panels that CreatePerfab loads by name and parents under this transform. The "init" event
 * hides the main-scene objects, builds the persistent children and subscribes to the window-close
 * and fight-page notifications. Wall HP updates move the layout and the SeaWarScene camera through
 * the "out", "inner" and "end" phases. The out-to-in ship and camera sequence starts only when
 * checkAnimation finds IsAnimated and IsFightOver both true. Most handlers share the Is* flags, so
 * the order of events changes what they do.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BangFightMain : MonoBehaviour {
	/// <summary>
	/// Objects shifted off-screen along x while the battle UI is up; null entries are skipped.
	/// </summary>
	public Transform[] HideObject;
	public Transform Bangfight2DCam;
	/// <summary>
	/// Resource names for CreatePerfab.create_from_resource; each created Transform is kept in the
	/// Mc field of the same stem below.
	/// </summary>
	private string GateHpMcOr= "GateHp";
	private string FightListMcOr= "Fight List";
	private string GateMsgMcOr= "GateMsg";
	private string GateWallMcOr= "GateWall";
	private string GateDieTimeMcOr= "GateDieTime";
	private string EndPannelOr= "Win Pannel";
	private string StandbyPannelOr= "StandByPannel";
	private string AwordPannelOr= "Aword Pannel";
	public Transform SceneChat;
	private string GuideMcOr= "BangFightGuide";
	private string GatePeopleMcOr= "GatePeople";
	private string GateFireEffectMcOr= "GateFire_effect";
	private string IsDefendedIcoMcOr= "DefendedIco";
	private string SeaWarSceneMcOr= "BangFight_3D_Scene";
	/// <summary>
	/// Created instances, null until first creation. Checks like if (GateDieTimeMc) use
	/// UnityEngine.Object's truth test, which turns false once the object has been destroyed, so
	/// destroyed panels count as absent and get recreated.
	/// </summary>
	private Transform GateHpMc;
	private Transform FightListMc;
	private GateFightList FightListMcTxt;
	/// <summary>
	/// Added to x when hiding and subtracted when showing, so a hide/show pair restores the
	/// position: x 3 becomes -9997, then 3 again.
	/// </summary>
	private float HideValueX= -10000;
	private bool IsHided;
	/// <summary>
	/// Latest EventParam of "refreshFightList", passed unchanged to the list's create_list.
	/// </summary>
	private object FightListArr;
	private Transform GateMsgMc;
	private Transform GateWallMc;
	private Transform GateDieTimeMc;
	private Transform EndPannelMc;
	private Transform StandbyPannelMc;
	private Transform AwordPannelMc;
	private Transform NowOpenWindows;
	private Transform GuideMc;
	private bool StartFight;
	private Transform GatePeopleMc;
	private Transform GateFireEffectMc;
	private Transform IsDefendedIcoMc;
	private Transform SeaWarSceneMc;
	private bool isFirstEnter= true;
	/// <summary>
	/// Layout positions for the outer, inner and end phases; all end positions use z -1000 where
	/// the others use -8.
	/// </summary>
	private Vector3 HpOutLocation= new Vector3( 1.29f, 1.19f,  -8 );
	private Vector3 HpInLocation= new Vector3( 0.85f, 1.08f,  -8 );
	private Vector3 HpEndLocation= new Vector3( 0.581238f, 1.81882f,  -1000 );
	private Vector3 GuideOutLocation= new Vector3( 1.65f, 1.64f,  -8 );
	private Vector3 GuideInLocation= new Vector3( 1.27f, 1.5f,  -8 );
	private Vector3 GuideEndLocation= new Vector3( 0.2952392f, 2.154189f,  -1000 );
	private Vector3 GatePeopleOutLocation= new Vector3( -2.881973f, 7.398747f,  -8 );
	private Vector3 GatePeopleInLocation= new Vector3( -4.56674f, 5.994773f,  -8 );
	private Vector3 GatePeopleEndLocation= new Vector3( 2.379732f, 2.892205f,  -1000 );
	/// <summary>
	/// Positions for SeaWarCam in the outer and inner phases.
	/// </summary>
	private Vector3 CamOutLocation= new Vector3( 19.15375f, 9.432997f, 16.00312f );
	private Vector3 CamInLocation= new Vector3( 12.24529f, 9.432997f, 2.298227f );
	private Vector3 CurrentSceneChatLocation;
	private Vector3 SceneChatLocation= new Vector3( -0.1383653f, -0.5219116f, 0 );
	/// <summary>
	/// Set by init_all_child and cleared by remove_all_child; the revive timer, window-close and
	/// fight-page handlers do nothing while it is false.
	/// </summary>
	private bool IsBangFightStart;
	/// <summary>
	/// True from "collingTime" until "hideRelive"; while set, the fight list opens only at
	/// countdown state 4.
	/// </summary>
	private bool IsDieing;
	/// <summary>
	/// Last countdown state from set_count_down; -1 until the first "countDown" event.
	/// </summary>
	private int LevelNum= -1;
	private bool IsDefended;
	private string BangName= string.Empty;
	/// <summary>
	/// IsOutHere is set by an "out" wall update and cleared at the end of out_to_in_animation.
	/// IsInHere is set only when "inner" arrives without a prior "out", meaning the battle was
	/// joined inside. IsInNow is set once the camera move has finished.
	/// </summary>
	private bool IsOutHere;
	private bool IsOutInited;
	private bool IsInHere;
	private bool IsAnimated;
	private bool IsShipInited;
	/// <summary>
	/// Starts true, so checkAnimation can fire even if on_fight_over never arrives.
	/// </summary>
	private bool IsFightOver= true;
	private bool IsInNow;
	private bool IsTitleIn;
	/// <summary>
	/// Once set, it stays set until init_all_child, so set_gate_hp starts the out-to-in sequence at
	/// most once per battle.
	/// </summary>
	private bool IsAnimationLock;
	/// <summary>
	/// ClickLayer value saved by ship_bomb_animation and restored by cam_out_to_in_animation.
	/// </summary>
	private int lastClickLayer;
	/// <summary>
	/// The scene's "Camera" child, cached by init_ship_pos; null until the first wall update starts
	/// that coroutine.
	/// </summary>
	private Transform SeaWarCam;
	/// <summary>
	/// Clears IsOutInited and subscribes by message name to fight-over and UI-board notifications.
	/// </summary>
	public virtual void Awake() {
		IsOutInited= false;
		NotificationCenter.DefaultCenter().AddObserver( this , "on_fight_over" );
		NotificationCenter.DefaultCenter().AddObserver( this , "on_FixBangFightUIBoard" );
	}
	public virtual void Start() {
		NotificationCenter.DefaultCenter().AddObserver( this , "on_event_out" );
	}
	/// <summary>
	/// Undoes on_Fight_page by moving this UI back to the origin, re-anchors the revive timer, and
	/// puts the camera at the inner or outer spot depending on IsInHere.
	/// </summary>
	private void on_AniFight_WinFailWindows_close( Notification e ) {
		if (!( IsBangFightStart ) ) {
			return ;
		}
		this.transform.position= new Vector3( 0, 0, 0 );
		this.SetGateDieTimeMcPos();
		if (( IsInHere ) ) {
			SeaWarCam.position= CamInLocation;
		}
		else {
			SeaWarCam.position= CamOutLocation;
		}
	}
	/// <summary>
	/// Moves the whole UI far off-screen instead of disabling it, so the children keep their state
	/// until on_AniFight_WinFailWindows_close moves it back.
	/// </summary>
	private void on_Fight_page( Notification e ) {
		if (!( IsBangFightStart ) ) {
			return ;
		}
		this.transform.position= new Vector3( 10000, 10000, 0 );
	}
	/// <summary>
	/// Events with any other EventNode or an unlisted EventThingsName are ignored. EventParam has a
	/// different shape in each case, so each branch casts or converts it for its handler.
	/// </summary>
	public virtual void on_event_out( Notification e ) {
		var _dataObject= ((haxe.lang.DynamicObject)e.data );
		haxe.lang.DynamicObject _dObj;
		if (System.Convert.ToString( Reflect.field( _dataObject, "EventNode" ) )==( "GangFight" )) {
			switch (System.Convert.ToString( Reflect.field( _dataObject, "EventThingsName" ) )) {
				case "init":
 					// IsDefended and BangName must be set before show_hide_main_scecne_obj,
 					// because init_all_child writes the guide, side icon and title texts from
 					// them.
 					_dObj= ((haxe.lang.DynamicObject)Reflect.field( _dataObject, "EventParam" ) );
 					IsDefended= System.Convert.ToBoolean( Reflect.field( _dObj, "Side" ) );
 					BangName= ((string)Reflect.field( _dObj, "Tong" ) );
 					this.show_hide_main_scecne_obj( "hide" );
 					NotificationCenter.DefaultCenter().PostNotification( this , "on_ShowHideScene" , false );
 					NotificationCenter.DefaultCenter().PostNotification( this , "on_ShowHideCamera" , false );
 					// These two observers are added only on "init", after the battle children
 					// exist.
 					NotificationCenter.DefaultCenter().AddObserver( this , "on_AniFight_WinFailWindows_close" );
 					NotificationCenter.DefaultCenter().AddObserver( this , "on_Fight_page" );
 				break;
				case "refreshFightList":
 					FightListArr= Reflect.field( _dataObject, "EventParam" );
 					// Run as a coroutine because show_fight_list_by_gate waits 0.2 s before
 					// filling the list.
 					StartCoroutine_Auto( this.show_fight_list_by_gate() );
 				break;
				case "refreshScore":
 					GateMsgMc.SendMessage( "set_ListScore" , Reflect.field( _dataObject, "EventParam" ) );
 				break;
				case "refreshWallHp":
 					this.set_gate_hp( (haxe.lang.DynamicObject)Reflect.field( _dataObject, "EventParam" ) );
 				break;
				case "recordInfo":
 					GateMsgMc.SendMessage( "set_msg_up" , Reflect.field( _dataObject, "EventParam" ) );
 				break;
				case "ranking":
 					GateMsgMc.SendMessage( "set_msg_down" , Reflect.field( _dataObject, "EventParam" ) );
 				break;
				case "collingTime":
 					IsDieing= true;
 					this.set_redie_up( (haxe.lang.DynamicObject)Reflect.field( _dataObject, "EventParam" ) );
 				break;
				case "hideRelive":
 					IsDieing= false;
 					this.show_hide_redie_panel( false );
 				break;
				// Closes every transient window except the end panel, which set_endpanel creates
				// or reuses and then fills.
				case "endPanel":
 					if (( FightListMc ) ) {
 						UnityEngine.Object.Destroy( FightListMc.gameObject );
 					}
 					if (( GateDieTimeMc ) ) {
 						UnityEngine.Object.Destroy( GateDieTimeMc.gameObject );
 					}
 					if (( StandbyPannelMc ) ) {
 						UnityEngine.Object.Destroy( StandbyPannelMc.gameObject );
 					}
 					if (( AwordPannelMc ) ) {
 						UnityEngine.Object.Destroy( AwordPannelMc.gameObject );
 					}
 					this.set_endpanel( (haxe.lang.DynamicObject)Reflect.field( _dataObject, "EventParam" ) );
 				break;
				case "readyPanel":
 					this.set_standy_panel();
 				break;
				case "countDown":
 					this.set_count_down( (haxe.lang.DynamicObject)Reflect.field( _dataObject, "EventParam" ) );
 				break;
				case "gangBox":
 					this.set_aword_panel( (haxe.lang.DynamicObject)Reflect.field( _dataObject, "EventParam" ) );
 				break;
				case "gangBoxRefresh":
 					this.reflash_aword_num( System.Convert.ToInt32( Reflect.field( _dataObject, "EventParam" ) ) );
 				break;
				case "refreshRanking":
 					this.set_ship_obj( (haxe.lang.DynamicObject)Reflect.field( _dataObject, "EventParam" ) );
 				break;
			}
		}
	}
	/// <summary>
	/// Needs both the stored data and the list instance; it switches on AutoFixScreen auto-location
	/// before asking the list to place itself and build rows.
	/// </summary>
	private void show_fight_list() {
		if (( FightListArr )== ( null )) {
			return ;
		}
		if (( FightListMc )== ( null )) {
			return ;
		}
		((AutoFixScreen)FightListMc.GetComponent(typeof(AutoFixScreen))).isAutoLocation= true;
		FightListMc.SendMessage( "set_location" );
		FightListMc.SendMessage( "create_list" , FightListArr );
	}
	/// <summary>
	/// Creates the list on first use and sets its side title. The list is filled 0.2 s later,
	/// whether it was just created or already existed. A dead player gets no list except at
	/// countdown state 4.
	/// </summary>
	private System.Collections.IEnumerator show_fight_list_by_gate() {
		if (( FightListArr )== ( null )) {
			yield break;
		}
		if (( IsDieing )&&( LevelNum != 4 )) {
			yield break;
		}
		if (( FightListMc )==( null )) {
			FightListMc= CreatePerfab.create_from_resource( FightListMcOr );
			this.set_fight_list_title();
			NowOpenWindows= FightListMc;
			FightListMc.parent= this.transform;
		}
		yield return new UnityEngine.WaitForSeconds(( 0.2f ));
		this.show_fight_list();
	}
	/// <summary>
	/// Picks one of two ColorTextMain markup strings by IsDefended; the FightList_Des child must
	/// exist in the list prefab.
	/// </summary>
	private void set_fight_list_title() {
		if (( FightListMc )==( null )) {
			return ;
		}
		ColorTextMain _titleClip= ((ColorTextMain)FightListMc.Find( "FightList_Des" ).GetComponent(typeof(ColorTextMain)) );
		if (( IsDefended )) {
			_titleClip.change_text( "<s:0.048><c:ffff00>您现在是<c:00C8ff> 防守方<c:ffff00> ，请点击列表防御敌人" );
		}
		else {
			_titleClip.change_text( "<s:0.048><c:ffff00>您现在是<c:00ff00> 进攻方<c:ffff00> ，请点击列表进攻敌人" );
		}
	}
	/// <summary>
	/// MaxHp and NowHp arrive as strings and go through double.Parse, which throws on non-numeric
	/// text. The percentage is NowHp / MaxHp * 100, e.g. 3000 / 12000 gives 25. A MaxHp of "0"
	/// gives Infinity or NaN rather than an exception. The three broadcasts run for every wall
	/// flag, including unknown ones.
	/// </summary>
	private void set_gate_hp( haxe.lang.DynamicObject _obj ) {
		bool _done;
		_done= true;
		double _mHp;
		double _nwHp;
		double _per;
		string _wallFlag;
		_mHp= double.Parse( ((string)Reflect.field( _obj, "MaxHp" ) ) );
		_nwHp= double.Parse( ((string)Reflect.field( _obj, "NowHp" ) ) );
		_wallFlag= ((string)Reflect.field( _obj, "CurrentWall" ) );
		switch (_wallFlag) {
			case "inner":
 				if (!( IsShipInited )) {
 					IsShipInited= true;
 				}
 				// Re-aims the camera on every "inner" update; init_ship_pos does this only while
 				// IsOutHere is false.
 				StartCoroutine_Auto( this.init_ship_pos( _wallFlag ) );
 				if (!( IsOutHere )) {
 					IsInHere= true;
 				}
 				if (( IsInHere )) {
 					this.checkTitle();
 				}
 				// IsAnimated != _done just means IsAnimated is false. The branch is taken on the
 				// first "inner" after an "out" while unlocked; checkAnimation then plays the move
 				// only if IsFightOver is true, otherwise on_fight_over does it later.
 				if (( (!( IsAnimationLock )) && ( IsOutHere ) ) && ( IsAnimated != _done )) {
 					IsAnimationLock= true;
 					IsAnimated= true;
 					this.checkAnimation();
 				}
 				// Pushes the GateOut child of the wall to z -1000 each time the inner wall is
 				// reported.
 				int _z;
 				_z= -1000;
 				Vector3 _nowScale;
 				_nowScale= ((Transform)GateWallMc.Find( "GateOut" ) ).transform.position;
 				_nowScale.z= (_z);
 				((Transform)GateWallMc.Find( "GateOut" ) ).transform.position= _nowScale;
 			break;
			case "out":
 				IsOutHere= true;
 				// DontRequireReceiver keeps SendMessage quiet if the scene prefab has no
 				// set_big_ship handler.
 				SeaWarSceneMc.SendMessage( "set_big_ship" , true , SendMessageOptions.DontRequireReceiver );
 				// The first wall update of the battle, whether "out" or "inner", sets
 				// IsShipInited. Only a first "out" plays start_boom and moves the camera to the
 				// outer spot.
 				if (!( IsShipInited )) {
 					this.bomb_control_animation( "start_boom" );
 					StartCoroutine_Auto( this.init_ship_pos( _wallFlag ) );
 					IsShipInited= true;
 				}
 				TextEffect _nameClip;
 				_nameClip= ((TextEffect)GateHpMc.Find( "GateNameTxt" ).GetComponent(typeof(TextEffect)) );
 				_nameClip.rebuild_text();
 				// IsOutInited is reset in Awake and init_all_child, so the outer layout is applied
 				// once per battle.
 				if (!( IsOutInited )) {
 					IsOutInited= true;
 					GateHpMc.position= HpOutLocation;
 					GuideMc.position= GuideOutLocation;
 					GatePeopleMc.position= GatePeopleOutLocation;
 				}
 			break;
			case "end":
 				// Moves the HP, guide and people panels to their end positions, sets the camera
 				// for the phase reached and plays end_boom.
 				GateHpMc.position= HpEndLocation;
 				GuideMc.position= GuideEndLocation;
 				GatePeopleMc.position= GatePeopleEndLocation;
 				StartCoroutine_Auto( this.init_ship_pos( _wallFlag ) );
 				this.bomb_control_animation( "end_boom" );
 			break;
		}
		_per= (((_nwHp) / (_mHp))*( 100 ));
		BroadcastMessage( "set_blood" , _per );
		BroadcastMessage( "set_blood_num" , _obj );
		BroadcastMessage( "set_GateWall" , Reflect.field( _obj, "CurrentWall" ) );
	}
	/// <summary>
	/// A time of exactly "00:00:00" closes the revive timer. Any other value opens or reuses it and
	/// pushes the time and the gold value, converted to a string, to all of its children.
	/// </summary>
	private void set_redie_up( haxe.lang.DynamicObject _obj ) {
		if (!( IsBangFightStart )) {
			return ;
		}
		string _time;
		_time= ((string)Reflect.field( _obj, "time" ) );
		if (( _time )==( "00:00:00" )) {
			this.show_hide_redie_panel( false );
		}
		else {
			this.show_hide_redie_panel( true );
			GateDieTimeMc.BroadcastMessage( "set_time_txt" , _time );
			GateDieTimeMc.BroadcastMessage( "set_gold_txt" , System.Convert.ToString( Reflect.field( _obj, "gold" ) ) );
		}
	}
	/// <summary>
	/// false destroys the timer, recreates the wall if it is gone and re-enables wall clicks. true
	/// disables wall clicks, closes the fight list and opens the timer, so the list and the timer
	/// are never opened by this method together.
	/// </summary>
	private void show_hide_redie_panel( bool _v ) {
		if (!( _v )) {
			if (( GateDieTimeMc )) {
				UnityEngine.Object.Destroy( GateDieTimeMc.gameObject );
			}
			if (( GateWallMc )==( null )) {
				GateWallMc= CreatePerfab.create_from_resource( GateWallMcOr );
				GateWallMc.parent= this.transform;
			}
			GateWallMc.BroadcastMessage( "set_IsCanClick" , true );
		}
		else {
			if (( GateWallMc )) {
				GateWallMc.BroadcastMessage( "set_IsCanClick" , false );
			}
			if (( FightListMc )) {
				UnityEngine.Object.Destroy( FightListMc.gameObject );
			}
			if (( GateDieTimeMc )==( null )) {
				GateDieTimeMc= CreatePerfab.create_from_resource( GateDieTimeMcOr );
				NowOpenWindows= GateDieTimeMc;
				GateDieTimeMc.parent= this.transform;
			}
		}
	}
	/// <summary>
	/// "hide" builds the battle children and shifts HideObject away; any other value destroys them
	/// and shifts back. IsHided makes repeated calls with the same mode no-ops, so the x offset is
	/// never applied twice in a row.
	/// </summary>
	private void show_hide_main_scecne_obj( string _v ) {
		var _done= true;
		var self_= this;
		if (( _v )==( "hide" )) {
			if (( IsHided )==( _done )) {
				return ;
			}
			IsHided= true;
			self_.init_all_child();
			Goals.NowFightScence= "Scence3DModle_BangFight";
		}
		else {
			if (!( IsHided )) {
				return ;
			}
			IsHided= false;
			self_.remove_all_child();
			Goals.NowFightScence= "Scence3DModle_Normal";
		}
		int _iNum;
		// Each non-null entry moves by HideValueX in the direction set by the new IsHided.
		for (_iNum= 0 ; _iNum < HideObject.Length ; _iNum ++) {
			if (!( HideObject[_iNum] )) {
				continue;
			}
			float _olderPos;
			Vector3 _nowScale;
			float _newPos;
			Vector3 _nowScale1;
			if (( IsHided )) {
				_olderPos= HideObject[_iNum].position.x + HideValueX;
				_nowScale= (HideObject[_iNum]).position;
				_nowScale.x= (_olderPos);
				(HideObject[_iNum]).position= _nowScale;
			}
			else {
				_newPos= HideObject[_iNum].position.x + -(HideValueX);
				_nowScale1= (HideObject[_iNum]).position;
				_nowScale1.x= (_newPos);
				(HideObject[_iNum]).position= _nowScale1;
			}
		}
	}
	/// <summary>
	/// Reuses an existing end panel, so repeated "endPanel" events only refresh its message.
	/// </summary>
	private void set_endpanel( haxe.lang.DynamicObject _v ) {
		if (( EndPannelMc )==( null )) {
			EndPannelMc= CreatePerfab.create_from_resource( EndPannelOr );
			NowOpenWindows= EndPannelMc;
			EndPannelMc.parent= this.transform;
		}
		EndPannelMc.SendMessage( "set_msg" , _v );
	}
	/// <summary>
	/// ClickLayer.NowClickLayer is set to 1 only when the panel is first created; later calls do
	/// nothing.
	/// </summary>
	private void set_standy_panel() {
		if (( StandbyPannelMc )==( null )) {
			StandbyPannelMc= CreatePerfab.create_from_resource( StandbyPannelOr );
			ClickLayer.NowClickLayer= 1;
			NowOpenWindows= StandbyPannelMc;
			StandbyPannelMc.parent= this.transform;
		}
	}
	/// <summary>
	/// Closes the end panel, fight list and revive timer, then opens or reuses the reward panel and
	/// passes it the data.
	/// </summary>
	private void set_aword_panel( haxe.lang.DynamicObject _v ) {
		if (( EndPannelMc )) {
			UnityEngine.Object.Destroy( EndPannelMc.gameObject );
		}
		if (( FightListMc )) {
			UnityEngine.Object.Destroy( FightListMc.gameObject );
		}
		if (( GateDieTimeMc )) {
			UnityEngine.Object.Destroy( GateDieTimeMc.gameObject );
		}
		if (( AwordPannelMc )==( null )) {
			AwordPannelMc= CreatePerfab.create_from_resource( AwordPannelOr );
			NowOpenWindows= AwordPannelMc;
			AwordPannelMc.parent= this.transform;
		}
		AwordPannelMc.SendMessage( "set_msg" , _v );
	}
	/// <summary>
	/// Does nothing if the reward panel is not open; the count is sent as text.
	/// </summary>
	private void reflash_aword_num( int _v ) {
		if (( AwordPannelMc )) {
			AwordPannelMc.SendMessage( "set_bag" , ((int)_v ).ToString() );
		}
	}
	/// <summary>
	/// States 3 to 6 each have a branch; any other state only updates LevelNum. States 3, 5 and 6
	/// call GateWallMc without a check, so they rely on init_all_child having created the wall.
	/// </summary>
	private void set_count_down( haxe.lang.DynamicObject _v ) {
		var _done= true;
		var self_= this;
		int _nowState;
		string _setTime;
		_nowState= System.Convert.ToInt32( Reflect.field( _v, "state" ) );
		_setTime= ((string)Reflect.field( _v, "time" ) );
		LevelNum= _nowState;
		switch ((_nowState)) {
			case (3):
 				// Ensures the standby panel exists before its time is set.
 				self_.set_standy_panel();
 				StandbyPannelMc.SendMessage( "set_time" , _setTime );
 				GateWallMc.BroadcastMessage( "set_IsCanClick" , false );
 			break;
			case (4):
 				if (( GateMsgMc )) {
 					GateMsgMc.SendMessage( "set_TimeTitleTxt" , "争夺战开始倒计时：" );
 					GateMsgMc.SendMessage( "set_time" , _setTime );
 				}
 				if (( StandbyPannelMc )) {
 					StandbyPannelMc.SendMessage( "set_time" , "00:00:00" );
 				}
 				// Wall clicks come back only when no revive timer is open.
 				if (!( GateDieTimeMc )) {
 					GateWallMc.BroadcastMessage( "set_IsCanClick" , true );
 				}
 				if (( StandbyPannelMc )) {
 					StandbyPannelMc.SendMessage( "set_time" , "00:00:00" );
 				}
 			break;
			// State 5 closes the list and timer, switches the message title and marks the battle
			// over on the message panel. It also forwards the time to the reward panel if that is
			// open.
			case (5):
 				if (( FightListMc )) {
 					UnityEngine.Object.Destroy( FightListMc.gameObject );
 				}
 				if (( GateDieTimeMc )) {
 					UnityEngine.Object.Destroy( GateDieTimeMc.gameObject );
 				}
 				if (( GateMsgMc )) {
 					GateMsgMc.SendMessage( "set_TimeTitleTxt" , "发宝箱倒计时：" );
 					GateMsgMc.SendMessage( "set_time" , _setTime );
 					GateMsgMc.BroadcastMessage( "IsBangFightOver" , true );
 				}
 				if (( AwordPannelMc )) {
 					AwordPannelMc.SendMessage( "set_time" , _setTime );
 				}
 				GateWallMc.BroadcastMessage( "set_IsCanClick" , false );
 			break;
			case (6):
 				if (( GateMsgMc )) {
 					GateMsgMc.BroadcastMessage( "IsBangFightOver" , true );
 				}
 				GateWallMc.BroadcastMessage( "set_IsCanClick" , false );
 			break;
		}
	}
	/// <summary>
	/// Creates only the children that are missing, so a second call keeps the existing ones. The
	/// guide block runs only when the guide is created, and it reads IsDefendedIcoMc and GateMsgMc,
	/// so those two must be created above it.
	/// </summary>
	private void init_all_child() {
		if (( GateHpMc )==( null )) {
			GateHpMc= CreatePerfab.create_from_resource( GateHpMcOr );
			GateHpMc.parent= this.transform;
		}
		if (( GateWallMc )==( null )) {
			GateWallMc= CreatePerfab.create_from_resource( GateWallMcOr );
			GateWallMc.parent= this.transform;
		}
		if (( GateMsgMc )==( null )) {
			GateMsgMc= CreatePerfab.create_from_resource( GateMsgMcOr );
			GateMsgMc.parent= this.transform;
		}
		if (( IsDefendedIcoMc )==( null )) {
			IsDefendedIcoMc= CreatePerfab.create_from_resource( IsDefendedIcoMcOr );
			IsDefendedIcoMc.parent= this.transform;
		}
		if (( GuideMc )==( null )) {
			GuideMc= CreatePerfab.create_from_resource( GuideMcOr );
			GuideMc.parent= this.transform;
			TextMesh _gtTextM;
			The_2D_Tile_Sprite_MeshUV _gtBoard;
			TextMesh _gd_txt;
			TextMesh _titleTextM;
			_gtTextM= ((TextMesh)GuideMc.Find( "Board/GuideTxt3" ).GetComponent(typeof(TextMesh)) );
			_gtBoard= ((The_2D_Tile_Sprite_MeshUV)IsDefendedIcoMc.Find( "IsDefendedIco" ).GetComponent( "The_2D_Tile_Sprite_MeshUV" ) );
			_gd_txt= ((TextMesh)IsDefendedIcoMc.Find( "IsDefendedIco_txt" ).GetComponent(typeof(TextMesh)) );
			_titleTextM= ((TextMesh)GateMsgMc.Find( "sub_title_txt" ).GetComponent(typeof(TextMesh)) );
			if (( IsDefended )) {
				_gtTextM.text= "抵御进攻";
				// Both sprite coordinates are set before set_mesh_uv applies them to the icon
				// mesh.
				_gtBoard.SpriteX= 384;
				_gtBoard.SpriteY= 320;
				_gd_txt.text= "守";
				_titleTextM.text= "防守联盟: " + (BangName);
			}
			else {
				_gtTextM.text= "开始进攻";
				_gtBoard.SpriteX= 444;
				_gtBoard.SpriteY= 434;
				_gd_txt.text= "攻";
				_titleTextM.text= "进攻联盟: " + (BangName);
			}
			_gtBoard.set_mesh_uv();
		}
		if (( GatePeopleMc )==( null )) {
			GatePeopleMc= CreatePerfab.create_from_resource( GatePeopleMcOr );
			GatePeopleMc.parent= this.transform;
		}
		if (( GateFireEffectMc )==( null )) {
			GateFireEffectMc= CreatePerfab.create_from_resource( GateFireEffectMcOr );
			GateFireEffectMc.parent= this.transform;
		}
		if (( SeaWarSceneMc )==( null )) {
			SeaWarSceneMc= CreatePerfab.create_from_resource( SeaWarSceneMcOr );
			SeaWarSceneMc.parent= this.transform;
		}
		// Resets the per-battle flags.
		IsBangFightStart= true;
		IsOutInited= false;
		IsOutHere= false;
		IsInHere= false;
		IsAnimated= false;
		IsShipInited= false;
		IsAnimationLock= false;
		IsInNow= false;
		IsTitleIn= false;
	}
	/// <summary>
	/// Destroys every battle child and open window, then clears IsBangFightStart. The fields keep
	/// their references, and the Unity null test later treats them as absent.
	/// </summary>
	private void remove_all_child() {
		if (( GateHpMc )) {
			UnityEngine.Object.Destroy( GateHpMc.gameObject );
		}
		if (( GateMsgMc )) {
			UnityEngine.Object.Destroy( GateMsgMc.gameObject );
		}
		if (( GateWallMc )) {
			UnityEngine.Object.Destroy( GateWallMc.gameObject );
		}
		if (( GuideMc )) {
			UnityEngine.Object.Destroy( GuideMc.gameObject );
		}
		if (( GatePeopleMc )) {
			UnityEngine.Object.Destroy( GatePeopleMc.gameObject );
		}
		if (( GateFireEffectMc )) {
			UnityEngine.Object.Destroy( GateFireEffectMc.gameObject );
		}
		if (( IsDefendedIcoMc )) {
			UnityEngine.Object.Destroy( IsDefendedIcoMc.gameObject );
		}
		if (( SeaWarSceneMc )) {
			UnityEngine.Object.Destroy( SeaWarSceneMc.gameObject );
		}
		this.remove_open_window();
		IsBangFightStart= false;
	}
	/// <summary>
	/// Closes the transient windows while leaving the persistent battle children.
	/// </summary>
	private void remove_open_window() {
		if (( FightListMc )) {
			UnityEngine.Object.Destroy( FightListMc.gameObject );
		}
		if (( GateDieTimeMc )) {
			UnityEngine.Object.Destroy( GateDieTimeMc.gameObject );
		}
		if (( EndPannelMc )) {
			UnityEngine.Object.Destroy( EndPannelMc.gameObject );
		}
		if (( StandbyPannelMc )) {
			UnityEngine.Object.Destroy( StandbyPannelMc.gameObject );
		}
		if (( AwordPannelMc )) {
			UnityEngine.Object.Destroy( AwordPannelMc.gameObject );
		}
	}
	/// <summary>
	/// Clears IsAnimated, plays end_boom, hides the big ship and posts a side-specific tip. It then
	/// runs the ship animation, waits 5.5 s, starts the camera move and start_boom, and finally
	/// clears IsOutHere.
	/// </summary>
	private System.Collections.IEnumerator out_to_in_animation() {
		IsAnimated= false;
		this.bomb_control_animation( "end_boom" );
		SeaWarSceneMc.SendMessage( "set_big_ship" , false , SendMessageOptions.DontRequireReceiver );
		if (( IsDefended )) {
			NotificationCenter.DefaultCenter().PostNotification( this , "system_tip_show_text" , "<s:0.042><c:ffff00>保护宝多岛！！！" );
		}
		else {
			NotificationCenter.DefaultCenter().PostNotification( this , "system_tip_show_text" , "<s:0.042><c:ffff00>向宝多岛前进！！！" );
		}
		this.ship_bomb_animation();
		yield return new UnityEngine.WaitForSeconds(( 5.5f ));
		StartCoroutine_Auto( this.cam_out_to_in_animation() );
		this.bomb_control_animation( "start_boom" );
		IsOutHere= false;
	}
	/// <summary>
	/// Sends the named message to the scene without DontRequireReceiver, so Unity logs an error if
	/// no component handles it.
	/// </summary>
	private void bomb_control_animation( string n ) {
		SeaWarSceneMc.SendMessage( n );
	}
	/// <summary>
	/// Saves the click layer and raises it to 100000 until the camera move restores it. It also
	/// moves the HP and guide panels to their end spots and plays BigShipAnimation on the BigShip
	/// child.
	/// </summary>
	private void ship_bomb_animation() {
		var self_= this;
		lastClickLayer= ClickLayer.NowClickLayer;
		ClickLayer.NowClickLayer= 100000;
		GateHpMc.position= HpEndLocation;
		GuideMc.position= GuideEndLocation;
		Animation _s;
		_s= ((Animation)SeaWarSceneMc.Find( "BigShip" ).GetComponent(typeof(Animation)) );
		_s.Play( "BigShipAnimation" );
		StartCoroutine_Auto( self_.d_and_a_fallback_animation() );
	}
	/// <summary>
	/// Starts Ship_D1 to Ship_D5 moving, then Ship_A1 to Ship_A5 after 1.5 s; any missing ShipObj
	/// is skipped.
	/// </summary>
	private System.Collections.IEnumerator d_and_a_fallback_animation() {
		Transform _ss= null;
		int _i;
		for (_i= 1 ; _i < 6 ; _i ++) {
			_ss= SeaWarSceneMc.Find( (string)("Ship/Ship_D") + (_i) + ( "/ShipObj" ) );
			if (( _ss )!=( null )) {
				_ss.SendMessage( "start_move" , null , SendMessageOptions.DontRequireReceiver );
			}
		}
		yield return new UnityEngine.WaitForSeconds(( 1.5f ));
		for (_i= 1 ; _i < 6 ; _i ++) {
			_ss= SeaWarSceneMc.Find( (string)("Ship/Ship_A") + (_i) + ( "/ShipObj" ) );
			if (( _ss )!=( null )) {
				_ss.SendMessage( "start_move" , null , SendMessageOptions.DontRequireReceiver );
			}
		}
	}
	/// <summary>
	/// Skipped once IsInNow is set. Otherwise it waits the length of the clip that plays, then
	/// marks the inner view reached, restores the saved click layer and applies the inner titles.
	/// </summary>
	private System.Collections.IEnumerator cam_out_to_in_animation() {
		if (( IsInNow )) {
			yield break;
		}
		Animation _cm;
		_cm= ((Animation)SeaWarSceneMc.GetComponent(typeof(Animation)) );
		_cm.Play( "Default Take_copy" );
		yield return new UnityEngine.WaitForSeconds(( _cm.clip.length ));
		IsInNow= true;
		ClickLayer.NowClickLayer= lastClickLayer;
		this.checkTitle();
	}
	/// <summary>
	/// Caches the scene camera in SeaWarCam before choosing its position; "inner" acts only while
	/// IsOutHere is false and plays start_boom after 1 s.
	/// </summary>
	private System.Collections.IEnumerator init_ship_pos( string pos ) {
		Transform _tc;
		_tc= SeaWarSceneMc.Find( "Camera" );
		SeaWarCam= _tc;
		switch (((string)pos )) {
			case "inner":
 				if (!( IsOutHere )) {
 					_tc.position= CamInLocation;
 					yield return new UnityEngine.WaitForSeconds(( 1f ));
 					this.bomb_control_animation( "start_boom" );
 				}
 			break;
			case "out":
 				_tc.position= CamOutLocation;
 			break;
			case "end":
 				if (( ( IsInHere ) || ( IsInNow ) )) {
 					_tc.position= CamInLocation;
 				}
 				else {
 					_tc.position= CamOutLocation;
 				}
 			break;
		}
	}
	/// <summary>
	/// Stores e.data as a bool and re-checks, so a move deferred by set_gate_hp starts once the
	/// fight is reported over.
	/// </summary>
	public virtual void on_fight_over( Notification e ) {
		IsFightOver= System.Convert.ToBoolean( e.data );
		this.checkAnimation();
	}
	/// <summary>
	/// Snaps the ship's ShipObj to the first point of its BangTweenPath.path.
	/// </summary>
	public virtual void set_ship_pos( Transform ship ) {
		Transform _Model;
		BangTweenPath _TweenPath;
		Transform _point;
		_Model= ship.Find( "ShipObj" );
		_TweenPath= ((BangTweenPath)_Model.GetComponent(typeof(BangTweenPath)) );
		_point= _TweenPath.path[0];
		_Model.transform.position= ((Transform)_point ).transform.position;
	}
	/// <summary>
	/// Writes the attacker names into Ship_A1 and up and the defender names into Ship_D1 and up,
	/// and activates those slots. With 3 attackers, Ship_A1 to Ship_A3 are filled; later slots are
	/// left as they were. In the inner view each filled ship is snapped to its path start, and the
	/// two counts go to the scene as a_num and d_num.
	/// </summary>
	public virtual void set_ship_obj( haxe.lang.DynamicObject _s ) {
		object _atk;
		object _dis;
		int _upNum;
		int _downNum;
		_atk= Reflect.field( _s, "attacker" );
		_dis= Reflect.field( _s, "defender" );
		_upNum= HxArray.getLength( (Array)_atk );
		_downNum= HxArray.getLength( (Array)_dis );
		Transform _SelectShip;
		TextMesh _label;
		TextEffect _efClip;
		int _i;
		for (_i= 0 ; _i < _upNum ; _i ++) {
			_SelectShip= SeaWarSceneMc.Find( (string)("Ship/Ship_A") + (_i + 1) );
			_SelectShip.gameObject.SetActive( true );
			_label= ((TextMesh)_SelectShip.Find( "name" ).GetComponent(typeof(TextMesh)) );
			_efClip= ((TextEffect)_SelectShip.Find( "name" ).GetComponent( "TextEffect" ) );
			_label.text= ((string)HxArray.getChildByIndex( (Array)_atk, _i ) );
			_efClip.rebuild_text();
			if (( IsInHere )||( IsInNow )) {
				this.set_ship_pos( _SelectShip );
			}
		}
		for (_i= 0 ; _i < _downNum ; _i ++) {
			_SelectShip= SeaWarSceneMc.Find( (string)("Ship/Ship_D") + (_i + 1) );
			_SelectShip.gameObject.SetActive( true );
			_label= ((TextMesh)_SelectShip.Find( "name" ).GetComponent(typeof(TextMesh)) );
			_efClip= ((TextEffect)_SelectShip.Find( "name" ).GetComponent( "TextEffect" ) );
			_label.text= ((string)HxArray.getChildByIndex( (Array)_dis, _i ) );
			_efClip.rebuild_text();
			if (( IsInHere )||( IsInNow )) {
				this.set_ship_pos( _SelectShip );
			}
		}
		haxe.lang.DynamicObject _anaObj;
		_anaObj= new haxe.lang.DynamicObject();
		Reflect.setField( _anaObj, "a_num", _upNum );
		Reflect.setField( _anaObj, "d_num", _downNum );
		SeaWarSceneMc.SendMessage( "set_team_num" , _anaObj );
	}
	/// <summary>
	/// Starts the out-to-in sequence only when both IsAnimated and IsFightOver are true.
	/// </summary>
	public virtual void checkAnimation() {
		var self_= this;
		if (( IsAnimated )&&( IsFightOver )) {
			StartCoroutine_Auto( self_.out_to_in_animation() );
		}
	}
	/// <summary>
	/// Applies the inner-phase layout: the same name text on the HP panel and the guide board, then
	/// inner positions for the HP, guide and people panels.
	/// </summary>
	public virtual void checkTitle() {
		TextMesh _nameClip;
		TextMesh _g2txt;
		TextEffect _efClip;
		_nameClip= ((TextMesh)GateHpMc.Find( "GateNameTxt" ).GetComponent(typeof(TextMesh)) );
		_nameClip.text= "宝多岛";
		GateHpMc.position= HpInLocation;
		_g2txt= ((TextMesh)GuideMc.Find( "Board/GuideTxt2" ).GetComponent(typeof(TextMesh)) );
		_g2txt.text= "宝多岛";
		_efClip= ((TextEffect)GateHpMc.Find( "GateNameTxt" ).GetComponent(typeof(TextEffect)) );
		_efClip.rebuild_text();
		GuideMc.position= GuideInLocation;
		GatePeopleMc.position= GatePeopleInLocation;
	}
	/// <summary>
	/// Looks the revive timer up by its child name "GateDieTime(Clone)" rather than through
	/// GateDieTimeMc, and does nothing if no such child exists.
	/// </summary>
	private void SetGateDieTimeMcPos() {
		Transform _cloneObj;
		_cloneObj= this.transform.Find( "GateDieTime(Clone)" );
		if (( _cloneObj )) {
			AutoFixScreen _fixClip;
			_fixClip= ((AutoFixScreen)_cloneObj.GetComponent( "AutoFixScreen" ) );
			_fixClip.set_location_autoIsFalse();
		}
	}
	private void on_FixBangFightUIBoard( Notification e ) {
		this.SetGateDieTimeMcPos();
	}
}
