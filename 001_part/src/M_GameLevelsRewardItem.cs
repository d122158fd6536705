/*
 * Fills one reward row from entry _index of a reward array and turns clicks on its three buttons
 * into events. SetRewardItemData reads the entry's gate progress, text fields and Receive state.
 * It uses the index to pick the label and background tile, uses Receive to set the gate button's
 * look, and places the equipment and hero-head sprites. It keeps index and entry for on_release. A
 * gate-button click posts the entry on Msger before posting a "Receive" click. Head and equipment
 * clicks post "Hero" and "Equip" with the index. Start registers the observers, so Viewer must be
 * set by then.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;
using Runtime = Boo.Lang.Runtime.RuntimeServices;


[System.Serializable]
public class M_GameLevelsRewardItem : MonoBehaviour
{
	public V_GameLevelsRewardItem Viewer;
	public NotificationCenter Msger;
	private int index;
	private string heroName;
	private string geste;
	private string quality;
	private object entry;

	public M_GameLevelsRewardItem ()
	{
	}

	public virtual void Start ()
	{
		this.init ();
	}

	private void init ()
	{
		Viewer.HashMap ["GateBtn"].Button.AddObserver (this, "on_release");
		Viewer.HashMap ["HeadBtn"].Button.AddObserver (this, "on_release");
		Viewer.HashMap ["EquipBtn"].Button.AddObserver (this, "on_release");
	}

	public virtual void SetRewardItemData (int _index, object info)
	{
		index = _index;
		// d is the current gate count and e is the total, both read from the entry.
		int d = 0;
		int e = 0;
		TextMesh f = null;
		The_2D_Tile_Sprite_MeshUV h = null;
		GuiButtonWithEvent i = null;
		object z = info;
		if (!(info is Array)) {
			z = Boo.Lang.Runtime.RuntimeServices.Coerce ((z), typeof (Array));
		}
		object k = HxArray.getChildByIndex ((Array)(z), index);
		if (!(k is DynamicObject)) {
			k = Boo.Lang.Runtime.RuntimeServices.Coerce ((k), typeof (DynamicObject));
		}
		DynamicObject m = (DynamicObject)(k);
		entry = m;
		d = (Runtime.UnboxInt32 (global::Reflect.field (m, "CurrentGate")));
		e = (Runtime.UnboxInt32 (global::Reflect.field (m, "TotalGate")));
		// Concatenating with string.Empty turns each field value into a string, and a null field
		// becomes an empty string.
		heroName = global::Reflect.field (m, "HeroName") + (string.Empty);
		geste = global::Reflect.field (m, "Geste") + (string.Empty);
		quality = global::Reflect.field (m, "Quality") + (string.Empty);
		// Only indexes 0, 1 and 2 choose a label and a background tile column. For example, index
		// 2 gives SpriteX 418 and SpriteY 400. Any other index leaves the tile unchanged, although
		// set_mesh_uv still runs.
		if (index == 0) {
			Viewer.Reward_Tf_easy.renderer.enabled = true;
			Viewer.Reward_Bg.SpriteX = (0);
			Viewer.Reward_Bg.SpriteY = (400);
		} else if (index == 1) {
			Viewer.Reward_Tf_normal.renderer.enabled = true;
			Viewer.Reward_Bg.SpriteX = (209);
			Viewer.Reward_Bg.SpriteY = (400);
		} else if (index == 2) {
			Viewer.Reward_Tf_hard.renderer.enabled = true;
			Viewer.Reward_Bg.SpriteX = (209 * 2);
			Viewer.Reward_Bg.SpriteY = (400);
		}
		Viewer.Reward_Bg.set_mesh_uv ();
		// Equal counts show the bare progress d/e. For example, d=3 and e=5 differ, so the suffix
		// is appended.
		if (Runtime.EqualityOperator (d, e)) {
			Viewer.RewardProgress_Text.text = ("故事通关进度：" + (d) + "/" + (e));
		} else {
			Viewer.RewardProgress_Text.text = ("故事通关进度：" + (d) + "/" + (e) + "（未通关）");
		}
		f = Viewer.HashMap ["GateBtn"].text;
		// Receive 0 pushes the lock frame to local z 2. Receive 1 makes the gate button claimable:
		// its click layer becomes 1, its tile row becomes 70, its text turns green, and the
		// progress text is rewritten with a third suffix even when d equals e. Receive 2 changes
		// only the label. Any other value leaves the button as it was.
		if (Runtime.EqualityOperator (global::Reflect.field (m, "Receive"), (0))) {
			int a2 = 2;
			Vector3 c = Viewer.Black_kuang_lock.localPosition;
			c.z = a2;
			Viewer.Black_kuang_lock.localPosition = c;
			f.text = ("未领取");
		} else if (Runtime.EqualityOperator (global::Reflect.field (m, "Receive"), (1))) {
			i = (GuiButtonWithEvent)(Viewer.HashMap ["GateBtn"].Button);

			i.MyClickLayer = 1;
			h = (The_2D_Tile_Sprite_MeshUV)(Viewer.HashMap ["GateBtn"].GameObj.GetComponent ("The_2D_Tile_Sprite_MeshUV"));
			h.SpriteY = 70;
			h.set_mesh_uv ();
			
			f.text = ("领 取");
			f.color = new Color (0.192f, 0.471f, 0, 1);
			Viewer.RewardProgress_Text.text = ("故事通关进度：" + (d) + "/" + (e) + "（可领取）");
		} else if (Runtime.EqualityOperator (global::Reflect.field (m, "Receive"), (2))) {
			f.text = ("已领取");
		}
		
		// Equip must hold X and Y tile coordinates. No null check is made here, unlike Head.
		Viewer.Reward_Equipment.SpriteX = (Runtime.UnboxSingle (global::Reflect.field (global::Reflect.field (m, "Equip"), "X")));
		Viewer.Reward_Equipment.SpriteY = (Runtime.UnboxSingle (global::Reflect.field (global::Reflect.field (m, "Equip"), "Y")));
		Viewer.Reward_Equipment.set_mesh_uv ();
		if (!Runtime.EqualityOperator (global::Reflect.field (m, "Head"), null)) {
			Viewer.Reward_HeroHead.SpriteX = (Runtime.UnboxSingle (global::Reflect.field (global::Reflect.field (m, "Head"), "X")));
			Viewer.Reward_HeroHead.SpriteY = (Runtime.UnboxSingle (global::Reflect.field (global::Reflect.field (m, "Head"), "Y")));
			Viewer.Reward_HeroHead.set_mesh_uv ();
		} else {
			int a1 = 100;
			Vector3 c1 = Viewer.Reward_HeroHead_t.position;
			c1.x = a1;
			Viewer.Reward_HeroHead_t.position = c1;
		}
	}

	private void on_release (Notification e)
	{
		M_GameLevelsRewardItem a = this;
		GameObject b = ((e.data as GameObject));
		// The entry is wrapped under EventParam rather than posted bare. It goes out before the
		// "Receive" click, so a "gamelevelreward_data" observer on the same Msger holds it by the
		// time the click is handled.
		if (b == Viewer.HashMap ["GateBtn"].GameObj) {
			DynamicObject o = new DynamicObject ();
			global::Reflect.setField (o, "EventParam", entry);
			
			Msger.PostNotification (this, "gamelevelreward_data", (o));
			a.sendData ("Receive", (index));
		} else if (b == Viewer.HashMap ["HeadBtn"].GameObj) {
			a.sendData ("Hero", (index));
		} else if (b == Viewer.HashMap ["EquipBtn"].GameObj) {
			a.sendData ("Equip", (index));
		}
	}

	/// <summary>
	/// Builds the same event shape as the panel's own sendData, so both classes report under
	/// "UIGameLevelsReward".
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
