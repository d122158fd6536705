using System;
using UnityEngine;
using haxe.lang;

/// <summary>
/// A button of the cross-server war (CrossWar_T is its window, "CrossServerWar(Clone)"), by
/// BtnName: "player" shows the player uid, "guess" bets on guesswinnerId in the fight fightId (race
/// is the fight's round) with the status window's chip choice, "replay" replays the round
/// checkFightID, "fight" opens the status of the fight fightId, "myGuess" and "myPrize" open the
/// player's bets and prizes, "close" closes the status window, "hide" the war window. WarStatus_Init fills the status window's
/// heads, bet buttons and round buttons.
/// </summary>
[Serializable]
public class CrossServerWar_Click_Event : MonoBehaviour
{
	public string BtnName;
	public Transform CrossWar_T;
	public string uid;
	public string guesswinnerId;
	public string race;
	public int fightId;
	public int checkFightID;

	public virtual void on_release()
	{
		if (CrossWar_T == null)
		{
			GameObject war = GameObject.Find("CrossServerWar(Clone)");
			CrossWar_T = war == null ? null : war.transform;
		}
		CrossServerWar_Data data = CrossWar_T == null ? null : (CrossServerWar_Data)CrossWar_T.GetComponent(typeof(CrossServerWar_Data));
		switch (BtnName)
		{
		case "player":
			data.RequestPlayerInfo(uid);
			break;
		case "guess":
			int chips = 1;
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				WarStatus_Init status = (WarStatus_Init)t.GetComponent(typeof(WarStatus_Init));
				if (status != null)
				{
					chips = status.chips;
					break;
				}
			}
			data.Guess(race, fightId, guesswinnerId, chips);
			break;
		case "fight":
			data.RequestWarInfo(fightId);
			break;
		case "myGuess":
			data.RequestMyGuess();
			break;
		case "myPrize":
			data.RequestMyPrize();
			break;
		case "close":
			System.Collections.Hashtable close = new System.Collections.Hashtable();
			close["EventThingsName"] = "hide";
			NotificationCenter.DefaultCenter().PostNotification(this, "on_WarStatus_Show_Hide", close);
			break;
		case "replay":
		case "hide":
			DynamicObject info = new DynamicObject();
			Reflect.setField(info, "EventType", "click");
			Reflect.setField(info, "EventNode", "CrossWar");
			Reflect.setField(info, "EventFrom", "UICrossWar");
			Reflect.setField(info, "EventThingsName", BtnName == "replay" ? "Replay" : "Hide");
			Reflect.setField(info, "EventParam", BtnName == "replay" ? (object)checkFightID : null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
			break;
		}
	}
}
