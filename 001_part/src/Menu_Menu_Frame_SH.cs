/*
 * Menu button that turns its StringName into an open-window request when released and posts it as
 * main_on_event. Most names map to EventNode Menu and a fixed EventFrom. Vip uses node Vip,
 * Community calls Bonjour.show_user_center, and Activity and Daily reuse a window already in the
 * scene when one is found. A parent slip background, set through set_menu_btn_slip_bg, lets the
 * button ignore a release that ends a scroll drag. Grip is handled by a second switch that posts a
 * window switch to Main_Scence_Init.
 */
using UnityEngine;
using System;


/*===========================

* Model: @Attach Nothing

* Function: Menu_Menu_Frame_SH.cs
* Version: @1.0.1

===========================*/
[Serializable]
public class Menu_Menu_Frame_SH : MonoBehaviour {
	/// <summary>
	/// Selects the target window in on_release. When it is null or empty, the first block is
	/// skipped and nothing is posted from it.
	/// </summary>
	public string StringName ;
	
	public GameObject ParentSlipbg;
	
	/// <summary>
	/// Cached from ParentSlipbg by set_menu_btn_slip_bg, and dereferenced by on_release whenever
	/// ParentSlipbg is set.
	/// </summary>
	private Slip_Auto ParentSlipbgSlip;
	
	/// <summary>
	/// Must be given an object that has a Slip_Auto, so that the scroll check in on_release has a
	/// component to ask.
	/// </summary>
	public virtual void set_menu_btn_slip_bg(GameObject _slip_bg){
		ParentSlipbg = _slip_bg;
		ParentSlipbgSlip = (Slip_Auto)(ParentSlipbg.GetComponent(typeof(Slip_Auto)));	
	}
	
	public virtual void on_release () {
		// A release while the parent is still sliding counts as part of the drag, so nothing is
		// posted.
		if (ParentSlipbg && ParentSlipbgSlip.back_is_sliping()){
			return;
		}
		
		// Stays null only when StringName is empty, and in that case the Grip case below cannot
		// match.
		haxe.lang.DynamicObject eventData = null;
		
		if (!string.IsNullOrEmpty(StringName)) {
			eventData = new haxe.lang.DynamicObject();
			
			// Every non-empty name gets EventType click here, and EventThingsName Show with a null
			// EventParam after the switch. The switch itself adds only EventNode and EventFrom.
			Reflect.setField (eventData, "EventType", "click");
			
			
			switch (StringName) {
			case "Bag":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuBagFrame");
				
				break;
			case "PeopleProperty":	
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuPeopleProperty");			
				
				break;
			case "GatherHero":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuGatherHero");
				
				break;
			case "BlackShop":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuBlackShop");
				
				break;
			case "Strengthen":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuStrengthen");
				
				break;
			case "BattleArray":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuLineUp");
				break;
				
			case "FireFighting":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuFireFight");
				break;
				
			case "Ranking":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIRanking");
				
				break;
			case "HangUp":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuHangUp");
				break;
				
			case "Sweep":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuSweep");
				break;
				
			case "Tattoo":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuTattoo");
				break;
				
			case "Activity":
				// If the activity window is already in the scene, it is moved back to local y 0
				// and daily_activity_common_set is posted with no data. The method then returns
				// before any main_on_event, so no second copy is requested.
				if(GameObject.Find("Activity(Clone)") != null){
					
					double _LocalPositionY = 0;
					
					Vector3 tempVector = GameObject.Find("Activity(Clone)").transform.localPosition;
					tempVector.y = (float)_LocalPositionY;
					
					GameObject.Find("Activity(Clone)").transform.localPosition = tempVector;
					
					NotificationCenter.DefaultCenter().PostNotification(this,"daily_activity_common_set",null);
					return;
				}
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIActivity");
				
				break;
				
			case "Market":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuMarket");
				break;
				
			case "SelectWarCamp":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UISelectWarCamp");
				break;
				
			case "GameLevels":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIGameLevels");
				break;
				
			case "Daily":
				// Same reuse path as Activity, for the daily window, posting the same
				// daily_activity_common_set notification.
				if(GameObject.Find("Daily(Clone)") != null){
					
					double _LocalPositionY = 0;
					
					Vector3 tempVector = GameObject.Find("Daily(Clone)").transform.localPosition;
					tempVector.y = (float)_LocalPositionY;
					
					GameObject.Find("Daily(Clone)").transform.localPosition = tempVector;
					
					NotificationCenter.DefaultCenter().PostNotification(this,"daily_activity_common_set",null);
					return;
				}
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuDaily");
				break;
				
			case "MoneyTree":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuMoneyTree");
				break;
				
			case "GameLevelsReward":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIGameLevelsReward");
				break;
				
			case "Mail":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuMail");
				
				break;
			case "Vip":
				
				// This is the only case whose EventNode is not Menu.
				Reflect.setField(eventData,"EventNode","Vip");
				Reflect.setField(eventData,"EventFrom","UIVip");
				break;
				
			case "ServicePacks":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMenuServicePacks");
				break;
				
			case "Tong":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UITongPanel");
				break;
				
			case "Setting":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UISettingPage");
				break;
				
			case "Recharge":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIRecharge");
				break;
				
			case "RechargePackage":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIRechargePackage");
				break;
				
			case "OnLinePackage":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIOnlineReward");
				break;
				
			case "Zodia":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIZodia");
				break;
				
			case "SignActivity":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UISignActivity");
				break;
				
			case "Putdown":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UISuppress");
				break;
				
			case "GemPanel":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIGemPanel");
				break;
				
			case "Grouppurchase":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIGroupBuy");
				break;
				
			case "LimitActivity":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UILimitActivity");
				break;	
				
			case "DiscountStores":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIDiscountShop");
				break;
			case "SoulChange":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UISoul");
				break;

			case "Maze":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIMaze");
				break;
				
			case "BecomeStrong":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIBecomeStrong");
				break;
		case "TurnTable":
			
			Reflect.setField(eventData,"EventNode","Menu");
			Reflect.setField(eventData,"EventFrom","UITurnTable");
			break;	
		case "CrossWar":
			
			Reflect.setField(eventData,"EventNode","Menu");
			Reflect.setField(eventData,"EventFrom","UICrossWar");
			break;
		case "Wing":
				
				Reflect.setField(eventData,"EventNode","Menu");
				// Wing opens the window named UIMenuNickName.
				Reflect.setField(eventData,"EventFrom","UIMenuNickName");
				break;
				
			case "VIPTable":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIVipTable");
				break;
			
			case "DiamondsTable":
				
				Reflect.setField(eventData,"EventNode","Menu");
				Reflect.setField(eventData,"EventFrom","UIDiamondsTable");
				break;
			
			case "PointHero":
			
			Reflect.setField(eventData,"EventNode","Menu");
			Reflect.setField(eventData,"EventFrom","UIPointHero");
			break;	

		case "Artifact":
		
		Reflect.setField(eventData,"EventNode","Menu");
		Reflect.setField(eventData,"EventFrom","UIArtifact");
		break;	
		case "Ghostlands":
			
			Reflect.setField(eventData,"EventNode","Menu");
			Reflect.setField(eventData,"EventFrom","UIGhostLands");
			break;		

		case "Community":
				
				// Opens the user center directly. No EventNode or EventFrom is set, yet the common
				// fields below are still added and the event is posted.
				Bonjour.show_user_center(this);
				break;
		}
			
			// Names with no case, Grip among them, reach here with only EventType set and are
			// still posted.
			Reflect.setField(eventData,"EventThingsName","Show");
			Reflect.setField(eventData,"EventParam",null);

			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventData);
			
		}

		// Holds the window id that is carried as EventParam for Grip.
		haxe.lang.DynamicObject tempData = new haxe.lang.DynamicObject();
		
		switch (StringName) {
			
			case "Grip":
			
			Reflect.setField(tempData,"WinId",WIN_ID.TONGBOSS_UI_SWITCH);
			// For Grip, eventData is the object already posted by the block above. Its node,
			// source, param and EventThingsName are overwritten, and it is posted a second time
			// with WinId TONGBOSS_UI_SWITCH.
			Reflect.setField(eventData,"EventNode","Main_Scence_Init");
			Reflect.setField(eventData,"EventFrom","UILeft_Info_Box");
			Reflect.setField(eventData,"EventParam",tempData);
			Reflect.setField(eventData,"EventThingsName","SlaveClick");
			
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventData);
			
			break;
		}
	
	}

	/*------------------- HXMain -------------------*/
	/*!
	 *  \brief HXMain.
	 *  
	 *  
	*/
	public virtual void Main() {

	}

}
