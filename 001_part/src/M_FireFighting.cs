/*
 * Drives a rank-based challenge panel. It listens on the default NotificationCenter for player
 * info, the opponent list, the report, cooldown ticks and show/hide messages, then fills the
 * Viewer's labels and title meshes and builds 3D dolls for the player and the selected opponent.
 * Button clicks all go to on_release, which turns them into main_on_event notifications or opens
 * the help panel. Picking an opponent arrives on Msger as CreateModel, which stores the id and
 * name that the challenge and equipment buttons send later. Report and help child panels are built
 * here and destroyed when they post on_DestroyChildModel, with ClickLayer.NowClickLayer moving
 * between 0, 1 and 2 as panels open and close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using haxe.lang;
using Boo.Lang;

[Serializable]
public class M_FireFighting : MonoBehaviour
{
	/// <summary>
	/// Viewer holds every button, label, title slot and model parent this class touches; it and
	/// Msger must be assigned before Init runs, since Init dereferences both.
	/// </summary>
	public V_FireFighting Viewer = null;
	
	public NotificationCenter Msger = null;
		
	/// <summary>
	/// Fetched once at field initialization and used for all text, color and mesh updates.
	/// </summary>
	TinyUI UI = TinyUI.Instance();
	
	/// <summary>
	/// Player id of the selected opponent, set by CreateModel; it stays null until an opponent is
	/// picked and is sent by both the challenge and equipment buttons.
	/// </summary>
	string curEnemeyTarget;
	string curEnemeyTargetName;
	int curEnemeyTargetLevel;
	/// <summary>
	/// Parsed from CurrentRank in on_PlayerInit_info and checked in CreateModel to decide whether
	/// the challenge button is offered.
	/// </summary>
	int currentRank;
	string myRoleId;
	/// <summary>
	/// Fixed local placements for the two dolls under Viewer.ModelParent; the own doll is placed
	/// once, the opponent doll on every new selection.
	/// </summary>
	Vector3 myModelPos = new Vector3 (3.54758f, 9.179137f, 3.841359f);
	Vector3 myModelRot = new Vector3 (0, 180, 180);
	Vector3 myModelScale = new Vector3 (4.5f, 4.5f, 4.5f);
	Vector3 enemyModelPos = new Vector3 (0.1163149f, 9.201516f, -1.6f);
	Vector3 enemyModelRot = new Vector3 (1.831999e-12f, 354.61f, 180);
	Vector3 enemyModelScale = new Vector3 (4.5f, 4.5f, 4.5f);
	C_PeopleDoll enemyModel;
	/// <summary>
	/// isEnemyCreated and isMyRoleCreated only ever flip to true; isEnemyAniPlaying is true while
	/// the opponent's attack1 clip runs and makes CreateModel ignore new selections.
	/// </summary>
	bool isEnemyCreated;
	bool isMyRoleCreated;
	bool isEnemyAniPlaying;
	
	/// <summary>
	/// Rows built by on_FightInit_info, kept so the next list message can destroy them before
	/// building new ones.
	/// </summary>
	ArrayList EnemyItems = new ArrayList ();
	
	C_FireFightingReport _C_FireFightingReport;
	C_FireFightingExplain _C_FireFightingExplain; 
	
	public void Awake ()
	{
		// Only announces on the default center that the component exists; handler registration
		// waits for Init.
		NotificationCenter.DefaultCenter ().PostNotification (this, "CreatePerfabDone");
	}
		
	public void Init ()
	{
		// Default-center messages carry their payload under EventParam or EventThingsName, which
		// the handlers below read.
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_PlayerInit_info");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_FightInit_info");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_ReportInit_info");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_RefreshTime_info");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxFireFightingExplainShowClose");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxFireFightingShowClose");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_fireFighting_show_result");
		
				 
		
		// All six buttons share on_release, which tells them apart by comparing the notification
		// data with each button's gameObject.
		Viewer.BellyRewardBtn.AddObserver (this, "on_release");
		Viewer.CheckEquipmentBtn.AddObserver (this, "on_release");
		Viewer.FightInfoBtn.AddObserver (this, "on_release");
		Viewer.CloseBtn.AddObserver (this, "on_release");
		Viewer.ChallengeBtn.AddObserver (this, "on_release");
		Viewer.HelpBtn.AddObserver (this, "on_release");
		
		
		
		// These two handlers come through Msger rather than the default center, so only senders
		// using this Msger reach them.
		Msger.AddObserver (this, "CreateModel");
		Msger.AddObserver (this, "on_DestroyChildModel");	}
	
	public void on_PlayerInit_info( Notification e)
	{
		var info = e.data;
		var data = Reflect.field (info, "EventParam");
		var roleModo = Reflect.field (data, "Model");
	
		var fightForce = Reflect.field (data, "FightForce");
		var coolingTime = Reflect.field (data, "CoolingTime");
		var rank = Reflect.field (data, "CurrentRank");

		// Fields are compared with the literal text "null"; when CurrentRank is that text,
		// currentRank keeps its previous value.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (rank, "null")== false)
			currentRank = int.Parse ((string)rank);
		
		var highestRank = Reflect.field (data, "HighestRank");
				
		var reputationReward = Reflect.field (data, "GesteTimes");
		
		var titleIDList = Reflect.field (data, "FightNameVo");
		
		var wing = Reflect.field (data, "Wing");
		
		var bellyReward = Reflect.field (data, "Copper");
		
		// Each label falls back to a default, "0", or "-" for the cooldown, when its field equals
		// the "null" text.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (fightForce, "null") == false)
			UI.SetObjText (Viewer.MyForceValue, fightForce);
		else
			UI.SetObjText (Viewer.MyForceValue, "0");
		
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (coolingTime, "null") == false)
			UI.SetObjText (Viewer.MyForceCDValue, coolingTime);
		else
			UI.SetObjText (Viewer.MyForceCDValue, "-");
		
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (currentRank, "null") == false)
			UI.SetObjText (Viewer.MyNum, currentRank);
		else
			UI.SetObjText (Viewer.MyNum, "0");
		
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (highestRank, "null") == false)
			UI.SetObjText (Viewer.MyBestNum, highestRank);
		else
			UI.SetObjText (Viewer.MyBestNum, "0");
		
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (reputationReward, "null") == false)
			UI.SetObjText (Viewer.ReputationReward, reputationReward);
		else
			UI.SetObjText (Viewer.ReputationReward, "0");
		
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (bellyReward, null) == false)
			UI.SetObjText (Viewer.BellyRewardValue, bellyReward);
		else
			UI.SetObjText (Viewer.BellyRewardValue, "0");		
			
		// The own doll is built only on the first player-info message; later messages refresh
		// labels and titles but keep the same doll and wing.
		if (!isMyRoleCreated) {
			isMyRoleCreated = true;
			var peopleDoll = new C_PeopleDoll ();
			peopleDoll.Build( Msger, (string)roleModo, Viewer.ModelParent.transform, gameObject.transform);
			var peopleModeler = peopleDoll.Modeler;
			peopleModeler.SetPeopleLocationAndRoate (myModelPos, myModelRot);
			peopleModeler.SetPeopleScale (myModelScale);
			peopleModeler.HideName ();
			peopleModeler.HideBloodBar ();
			peopleModeler.Play ("idle");
			
			// A truthy Wing object carries its id under module, unboxed to an int for SetWing.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool (wing)) {
				var wingId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32 (Reflect.field (wing, "module"));
				peopleModeler.SetWing (wingId);
			}
		}
		
		// Three title slots: slot i shows the point mesh of the i-th title when one exists and is
		// hidden otherwise, so two titles show slots 0 and 1 and hide slot 2; a falsy list leaves
		// all slots unchanged.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool (titleIDList)) {
			var titleLength = HxArray.getLength ((Array)titleIDList);
			for (var i = 0; i < 3; i++) {
				if (i < titleLength) {
					Viewer.MyTitles [i].renderer.enabled = true;
					var titleData = HxArray.getChildByIndex ((Array)titleIDList, i);
					var titleMap = Reflect.field (titleData, "point");
					UI.SetObjMesh (Viewer.MyTitles [i], (DynamicObject)titleMap);
				} else
					Viewer.MyTitles [i].renderer.enabled = false;
			}
		}
		
		
	}

	void on_fireFighting_show_result(Notification e)
	{
		 // Clears the opponent side after a result: challenge and equipment buttons, enemy bar and
		 // title slots are hidden and the opponent doll is destroyed.
		 Viewer.ChallengeBtn.gameObject.SetActive (false);
		 Viewer.CheckEquipmentBtn.gameObject.SetActive (false);
		
		 Viewer.EnemyBar.SetActive (false);
		
		 for (var i = 0; i < 3; i++) {
			 Viewer.EnemyTitles [i].renderer.enabled = false;
		 }
		 if (enemyModel != null) {
			enemyModel.Destroy ();
		 }
	}


	public void on_FightInit_info( Notification e)
	{
		var info = e.data;
		var data = Reflect.field (info, "EventParam");
		var arr = (Array)data;
		var size = HxArray.getLength (arr);
		
		// Old rows are destroyed before the list is cleared, so a repeated message replaces the
		// rows instead of appending to them.
		if (EnemyItems.Count != 0) {
			var enumerator  = EnemyItems.GetEnumerator();
			
			while(enumerator.MoveNext())
			{
				var getItem = (C_FireFighting_Item)enumerator.Current;
				
				getItem.Destroy();

			}
		}
		
		EnemyItems.Clear ();
		
		for (var i = 0; i < size; i++) {
			var FireFightingItem = new C_FireFighting_Item ();
			var dataItem = (DynamicObject)HxArray.getChildByIndex ((Array)data, i);
			// Rows stack 0.8932838 apart along y: with three entries they sit at 0, 0.893 and
			// 1.787, and the slip end edge set below becomes 2.680.
			Vector3 initPos = new Vector3 (0, 0.8932838f * i, 0);

			FireFightingItem.Build (Msger, dataItem, Viewer.ItemsGroup.transform, this.transform, initPos, Viewer.Slip);
	
			EnemyItems.Add(FireFightingItem);
		}
		
		Viewer.Slip.end_edge_pos_dis = new Vector3 (0, 0.8932838f * size, 0);
		// Posted only after every row exists, naming the area FireFighting_cut_Area.
		NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","FireFighting_cut_Area");
	}
	
	public void on_ReportInit_info( Notification e)
	{
		var info = e.data;
		var data = Reflect.field (info, "EventParam");
		
		// The report panel is built only while _C_FireFightingReport is null; on_DestroyChildModel
		// nulls it again, so the next report message builds a fresh panel. Both branches post
		// Report_Refresh on Msger with the same data.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (_C_FireFightingReport, null)) {
			_C_FireFightingReport = new C_FireFightingReport ();
			_C_FireFightingReport.Build (Msger, data);
			// Click handling moves to layer 2 while the report is open; closing it returns to
			// layer 1.
			ClickLayer.NowClickLayer = 2;
			Msger.PostNotification (this, "Report_Refresh", data); 
		} else
			Msger.PostNotification (this, "Report_Refresh", data);
	}
	
	public void on_RefreshTime_info( Notification e)
	{
		var info = e.data;
		string data = (string)Reflect.field (info, "EventParam");
		// Overwrites the cooldown label with EventParam wrapped in green color text.
		UI.SetObjText (Viewer.MyForceCDValue, UI.GetColorText ("Green",data));	
	
	}

	public void on_HxFireFightingExplainShowClose(Notification e)
	{
	}
	
	
	
	public void on_HxFireFightingShowClose(Notification e)
	{
		var info = e.data;
		var data = Reflect.field (info, "EventThingsName");
		// Only Show and Hide act, and any other value is ignored; Show sets layer 1, while Hide
		// sets layer 0 and also asks for the c_firefighting control to be destroyed.
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data,"Show"))
		{
			ClickLayer.NowClickLayer = 1;
			NotificationCenter.DefaultCenter().PostNotification(this,"on_HxFailurePageHide_change",true);
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data,"Hide"))
		{
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this,"on_HxFailurePageHide_change",false);
			NotificationCenter.DefaultCenter().PostNotification(this,"On_Destory_Control","c_firefighting");
		}
	}

	public void on_release( Notification e)
	{

		var eventArg = e.data;
		// One payload object is filled by whichever branch matches; the HelpBtn branch never posts
		// it.
		var sendEventData = new DynamicObject ();
		
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (eventArg, Viewer.BellyRewardBtn.gameObject)) {
			
			
			Reflect.setField (sendEventData, "EventType", "click");
			Reflect.setField (sendEventData, "EventNode", "FireFighting");
			Reflect.setField (sendEventData, "EventFrom", "UIFireFighting");
			Reflect.setField (sendEventData, "EventThingsName", "Receive");
			Reflect.setField (sendEventData, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",sendEventData);
			
		} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (eventArg, Viewer.FightInfoBtn.gameObject)) {
			

			Reflect.setField (sendEventData, "EventType", "click");
			Reflect.setField (sendEventData, "EventNode", "FireFighting");
			Reflect.setField (sendEventData, "EventFrom", "UIFireFighting");
			Reflect.setField (sendEventData, "EventThingsName", "FightReport");
			Reflect.setField (sendEventData, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",sendEventData);
			
			
		} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (eventArg, Viewer.CloseBtn.gameObject)) {
			
			Reflect.setField (sendEventData, "EventType", "click");
			Reflect.setField (sendEventData, "EventNode", "FireFighting");
			Reflect.setField (sendEventData, "EventFrom", "UIFireFighting");
			Reflect.setField (sendEventData, "EventThingsName", "Hide");
			Reflect.setField (sendEventData, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",sendEventData);
			
		} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (eventArg, Viewer.ChallengeBtn.gameObject)) {
		
			Reflect.setField (sendEventData, "EventType", "click");
			Reflect.setField (sendEventData, "EventNode", "FireFighting");
			Reflect.setField (sendEventData, "EventFrom", "UIFireFighting");
			Reflect.setField (sendEventData, "EventThingsName", "Dekaron");
			// Sends the selected opponent id, which is null if CreateModel has not yet picked one.
			Reflect.setField (sendEventData, "EventParam", curEnemeyTarget);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",sendEventData);
			
		} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (eventArg, Viewer.HelpBtn.gameObject)) {
			
			// Each click builds a new explain panel; on_DestroyChildModel destroys the one stored
			// here.
			_C_FireFightingExplain = new C_FireFightingExplain ();
			_C_FireFightingExplain.Build (Msger);

			ClickLayer.NowClickLayer = 2;
			
			
		} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (eventArg, Viewer.CheckEquipmentBtn.gameObject)) {

			// The equipment view goes to the GameContainer node instead of FireFighting, carrying
			// the opponent's id and name and a WindId of 6.
			DynamicObject info = new DynamicObject ();
			
			Reflect.setField (info, "Id", curEnemeyTarget);
			Reflect.setField (info, "WindId", 6);
			Reflect.setField (info, "Name", curEnemeyTargetName);
			
			
			Reflect.setField (sendEventData, "EventType", "click");
			Reflect.setField (sendEventData, "EventNode", "GameContainer");
			Reflect.setField (sendEventData, "EventFrom", "UIGameContainer");
			Reflect.setField (sendEventData, "EventThingsName", "ViewEquip");
			Reflect.setField (sendEventData, "EventParam", info);
	
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",sendEventData);
		}
	}

	/// <summary>
	/// Opponent details arrive under Info. The method returns at once when that player is already
	/// selected or the previous attack clip is still running; otherwise it replaces the old doll,
	/// labels and buttons.
	/// </summary>
	public IEnumerator  CreateModel(Notification e)
	{
		var info = e.data;
		var data = Reflect.field (info, "Info");
		var playerId = Reflect.field (data, "PlayerId");
		var playerName = Reflect.field (data, "Gang");
		var playerLevel = Reflect.field (data, "Rank");
				
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (playerId, curEnemeyTarget))  {
			yield break;
		}
		
		if (isEnemyAniPlaying) {
			yield break;
		}
		
		// The old doll is destroyed only after an earlier selection; the very first call just
		// records that one now exists.
		if (isEnemyCreated) {
			if (enemyModel != null) {
				enemyModel.Destroy ();
			}
		} else {
			isEnemyCreated = true;
		}
		
		curEnemeyTarget = (string)playerId;
		curEnemeyTargetName = (string)playerName;
		// Rank arrives as a string and must parse as an int, or int.Parse throws before any doll
		// is built.
		curEnemeyTargetLevel = int.Parse ((string)playerLevel);
		Viewer.EnemyBar.SetActive (true);

		
		// Challenge is hidden only when the opponent's rank is below 4 and currentRank is above
		// 10: opponent 2 with own rank 15 hides it, own rank 8 shows it, and opponent 5 always
		// shows it.
		if (curEnemeyTargetLevel < 4) {
			if (currentRank > 10) {
			    Viewer.ChallengeBtn.gameObject.SetActive (false);
			}
			else {
				Viewer.ChallengeBtn.gameObject.SetActive (true);
			}
		} else {
			Viewer.ChallengeBtn.gameObject.SetActive (true);
		}
		
		Viewer.CheckEquipmentBtn.gameObject.SetActive (true);
		
		
		enemyModel = new C_PeopleDoll ();
		var rank = int.Parse ((string)Reflect.field (data, "Rank"));
		var modelName = Reflect.field (data, "Model");
		var titleIDList = Reflect.field (data, "FightNameVo");
		var gang = Reflect.field (data, "Gang");
		var wing = Reflect.field (data, "Wing");
		enemyModel.Build( Msger, (string)modelName, Viewer.ModelParent.transform, gameObject.transform);
		var dollModeler = enemyModel.Modeler;
		
		
		
		var role3D = dollModeler.Viewer.Model3D;
		dollModeler.SetPeopleLocationAndRoate ( enemyModelPos, enemyModelRot);
		dollModeler.SetPeopleScale ( enemyModelScale);
		dollModeler.HideName ();
		dollModeler.HideBloodBar ();
		
		if (Boo.Lang.Runtime.RuntimeServices.ToBool (wing)) {
			var wingId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32 (Reflect.field (wing, "module"));
			dollModeler.SetWing (wingId);
		}
		
		UI.SetObjText (Viewer.EnemyNum, rank);
		UI.SetObjText (Viewer.EnemyName, gang);
		// The crown shows for any opponent rank below 4.
		if (rank < 4) {
			Viewer.EnemyCrownIcon.renderer.enabled = true;
		}
		else {
			Viewer.EnemyCrownIcon.renderer.enabled = false;
		}
		
		
		if (Boo.Lang.Runtime.RuntimeServices.ToBool (titleIDList)) {
			var titleLength = HxArray.getLength ((Array)titleIDList);
			for (var i = 0; i < 3; i++) {
				if (i < titleLength) {
					Viewer.EnemyTitles [i].renderer.enabled = true;
					var titleData = HxArray.getChildByIndex ((Array)titleIDList, i);
					var titleMap = Reflect.field (titleData, "point");
					UI.SetObjMesh (Viewer.EnemyTitles [i], (DynamicObject)titleMap);
				} else
					Viewer.EnemyTitles [i].renderer.enabled = false;
			}
		}
			
		// Tells listeners on Msger which player is now selected.
		Msger.PostNotification(this, "on_FireFighting_SelectBox", playerId);
			
		// The flag is set before attack1 plays and cleared after the clip's full length, so
		// selections during the clip are dropped; the doll then crossfades to idle over 0.2
		// seconds.
		isEnemyAniPlaying = true;
		role3D.animation.Play ("attack1");
		yield return new WaitForSeconds (role3D.animation["attack1"].length);
	
		role3D.animation.CrossFade ("idle", 0.2f);
		isEnemyAniPlaying = false;
		
	}
	
	public void on_DestroyChildModel( Notification e)
	{
		var info = e.data;
		var data = info;
		// The data is the child's name: FireFightingReport destroys and nulls the report panel,
		// FireFightingExplain destroys the help panel but keeps the reference, and both return
		// clicks to layer 1.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (data, "FireFightingReport")) {
			_C_FireFightingReport.Destroy ();
			_C_FireFightingReport = null;
			ClickLayer.NowClickLayer = 1;
		} else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (data, "FireFightingExplain")) {
			_C_FireFightingExplain.Destroy ();
			ClickLayer.NowClickLayer = 1;
		}
	}
	
	public void on_ChallengeBtnShowHide(Notification e)
	{
	}
	
}
