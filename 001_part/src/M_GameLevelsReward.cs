/*
 * Runs the level-reward panel. An "Init" event shows one reward-item view per entry in the event
 * parameter, builds a C_GameLevelsRewardItem for each, and keeps them in arrList so that M_Destroy
 * can destroy and clear them. Whatever is posted on the local Msger as "gamelevelreward_data" is
 * kept in showHeroData. A later "ReciveReward" event with true hands that kept data to a
 * C_GameLevelRewardHeroUnlock, while false, like a close-button click, posts a "Hide" click to
 * "main_on_event". "Show" and "Hide" events switch ClickLayer.NowClickLayer between 1 and 0, and
 * "Hide" also posts "On_Destory_Control" for "c_gameLevelsReward".
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;
using Runtime = Boo.Lang.Runtime.RuntimeServices;


[System.Serializable]
public class M_GameLevelsReward : MonoBehaviour
{
	public V_GameLevelsReward Viewer;
	public NotificationCenter Msger;
	private object c_rewarkHeroUnlock;
	private haxe.lang.DynamicObject showHeroData;
	/// <summary>
	/// Holds the item controllers built by InitGameLevelReward. Init appends without clearing, so
	/// only M_Destroy empties this list.
	/// </summary>
	private System.Collections.ArrayList arrList;

	public M_GameLevelsReward ()
	{
		arrList = new System.Collections.ArrayList ();
	}

	public virtual void Start ()
	{
		this.init ();
	}

	/// <summary>
	/// Viewer and Msger must be assigned before Start runs. The two global observers are registered
	/// before "CreatePerfabDone" is posted, so a reply sent to them right away can already be
	/// received.
	/// </summary>
	private void init ()
	{
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxGameLevelsRewardt_Init");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxGameLevelsRewardShowClose");
		NotificationCenter.DefaultCenter ().PostNotification (this, "CreatePerfabDone");
		Msger.AddObserver (this, "gamelevelreward_data");
		Viewer.HashMap ["CloseBtn"].Button.AddObserver (this, "on_release");
	}

	private void on_HxGameLevelsRewardt_Init (Notification e)
	{
		M_GameLevelsReward a = this;
		bool b = false;
		object v = global::Reflect.field (e.data, "EventThingsName");
		if (Runtime.EqualityOperator (v, "Init")) {
			this.InitGameLevelReward (e);
		} else if (Runtime.EqualityOperator (v, "ReciveReward")) {
			// EventParam must unbox as a boolean here. True uses whatever showHeroData holds at
			// that moment, which is null if no "gamelevelreward_data" has arrived yet.
			b = (Runtime.UnboxBoolean (global::Reflect.field (e.data, "EventParam")));
			if (b == true) {
				C_GameLevelRewardHeroUnlock heroUnlock = new C_GameLevelRewardHeroUnlock ();
				heroUnlock.Build (Msger, showHeroData);
			} else {
				a.sendData ("Hide", null);
			}
				
		}
	}

	private void gamelevelreward_data (Notification e)
	{
		M_GameLevelsReward a = this;
		object _data_ = e.data;
		if (!(_data_ is DynamicObject)) {
			_data_ = Boo.Lang.Runtime.RuntimeServices.Coerce ((_data_), typeof (haxe.lang.DynamicObject));
		}
		// Overwritten on every post, so only the latest data is kept.
		a.showHeroData = (haxe.lang.DynamicObject)(_data_);
	}

	/// <summary>
	/// Every item controller is given the whole EventParam array plus its own index. The array
	/// length must not exceed Viewer.RewardItem; for example, three entries use RewardItem[0] to
	/// RewardItem[2].
	/// </summary>
	private void InitGameLevelReward (Notification e)
	{
		object a = global::Reflect.field (e.data, "EventParam");
		object v = a;
		if (!(a is Array)) {
			v = Boo.Lang.Runtime.RuntimeServices.Coerce ((v), typeof (Array));
		}
		int b = HxArray.getLength ((Array)(v));
		for (int f = 0; f < b; f++) {
			Viewer.RewardItem [f].SetActive (true);
			C_GameLevelsRewardItem c_GameLevelsRewardItem = new C_GameLevelsRewardItem ();
			c_GameLevelsRewardItem.Build (Msger, Viewer.RewardItem [f]);
			c_GameLevelsRewardItem.SetRewardItemData (f, a);
			arrList.Add (c_GameLevelsRewardItem);
		}
	}

	public virtual void M_Destroy ()
	{
		// Each entry is cast to ControlBase, so arrList may hold only ControlBase controllers. The
		// list is cleared afterwards, so a second call does nothing.
		for (int a = 0; a < arrList.Count; ++a) {
			object v = arrList [a];
			((ControlBase)v).Destroy ();
		}
		arrList.Clear ();
	}

	private void on_HxGameLevelsRewardShowClose (Notification e)
	{
		object a = global::Reflect.field (e.data, "EventThingsName");
		if (Runtime.EqualityOperator (a, "Show")) {
			ClickLayer.NowClickLayer = 1;
		} else if (Runtime.EqualityOperator (a, "Hide")) {
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter ().PostNotification (this, "On_Destory_Control", ("c_gameLevelsReward"));
		}
	}

	/// <summary>
	/// Clicks on any object other than the close button are ignored.
	/// </summary>
	private void on_release (Notification e)
	{
		M_GameLevelsReward a = this;
		GameObject b = ((e.data as GameObject));
		if (b == Viewer.HashMap ["CloseBtn"].GameObj) {
			a.sendData ("Hide", null);
		}
	}

	/// <summary>
	/// Wraps a click in the event dictionary read by "main_on_event". EventNode and EventFrom are
	/// fixed for this panel.
	/// </summary>
	private void sendData (string EventThingsName, object EventParam)
	{
		DynamicObject o = new DynamicObject ();
		global::Reflect.setField (o, "EventType", "click");
		global::Reflect.setField (o, "EventNode", "GameLevels");
		global::Reflect.setField (o, "EventFrom", "UIGameLevelsReward");
		global::Reflect.setField (o, "EventThingsName", EventThingsName);
		global::Reflect.setField (o, "EventParam", EventParam);
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", (o));
	}
}
