/*
 * Builds one hero card in the battle-array roster from a dynamic data record and keeps it in sync
 * with later updates. Init must run first: it copies the hero's fields into the viewer, sets the
 * equipped look, and wires the drag button and message center to this card's handlers. Clicks are
 * sent to the global default center as a hero-info request. Drag ends are posted to the local
 * Msger as DragLogic. Equip-state broadcasts come back through on_card_info_update, which acts
 * only on records whose HeroId matches the one stored here.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class M_BattleArray_Card : MonoBehaviour
{
	public V_BattleArray_Card Viewer;
	public NotificationCenter Msger;
	private string heroId;
	private DynamicObject headMap;
	/// <summary>
	/// Taken in the constructor, so TinyUI.Instance() must already answer when the component is
	/// created.
	/// </summary>
	private TinyUI UI;
	private bool isEquip;
	
	public M_BattleArray_Card() 
		: base()
	{
		this.UI = TinyUI.Instance();
	}
	
	public virtual void Init(DynamicObject _data, GameObject _copyCat, GameObject _slip)
	{
		M_BattleArray_Card _gthis = this;
		DynamicObject data = _data;
		object heroName = Reflect.field(data, "HeroName");
		this.headMap = (DynamicObject)Reflect.field(data, "HeadMap");
		this.heroId = (string)Reflect.field(data, "HeroId");
		object profession = Reflect.field(data, "Profession");
		this.isEquip = RuntimeServices.UnboxBoolean(Reflect.field(data, "IsEquip"));
		object color = Reflect.field(data, "Color");
		object career = Reflect.field(data, "Career");
		object strengthenLevel = Reflect.field(data, "StrengthenLevel");
		// Drives the star slots below; it is unboxed, so a missing or non-numeric field fails
		// here.
		int heroStarLevel = RuntimeServices.UnboxInt32(Reflect.field(data, "HeroStarLevel"));
		int it;
		it = default(int);
		this.UI.SetObjText(this.Viewer.Name, this.UI.GetColorText((string)color, (string)heroName));
		this.UI.SetObjMesh(this.Viewer.Pic, this.headMap);
		this.UI.SetObjText(this.Viewer.Profession, this.UI.GetCarrerChar((string)profession));
		this.UI.SetObjText(this.Viewer.StrengthLevel, RuntimeServices.op_Addition("+", strengthenLevel));
		_gthis.set_equip(this.isEquip);
		it = 0;
		// Slots 0 to heroStarLevel-1 get mesh 235. The second loop then walks down from slot 2 to
		// slot heroStarLevel with mesh 297. With a level of 2, slots 0 and 1 get 235 and slot 2
		// gets 297; with 0, all three get 297.
		for (; it < heroStarLevel; it++)
		{
			this.UI.SetObjMesh(this.Viewer.BaqiPic[it], 235, 0);
		}
		it = 2;
		for (; it > heroStarLevel - 1; it--)
		{
			this.UI.SetObjMesh(this.Viewer.BaqiPic[it], 297, 0);
		}
		// The copy object is what gets dragged, and its parent is used as the drag centre; _slip
		// is where a dropped card returns.
		this.Viewer.ButtonMove.DragObjectCenterPos = _copyCat.transform.parent.gameObject;
		this.Viewer.ButtonMove.DragObject = _copyCat;
		this.Viewer.ButtonMove.set_drag_back(_slip, _slip.transform);
		this.Viewer.ButtonMove.AddObserver(this, "on_button_drag_over");
		this.Viewer.ButtonMove.AddObserver(this, "on_button_click");
		// Every card listens on the same Msger, so the HeroId check in the handler is what keeps
		// an update from touching the wrong card.
		this.Msger.AddObserver(this, "on_card_info_update");
	}
	
	public virtual void on_button_click(Notification e)
	{
		DynamicObject eventExport = new DynamicObject();
		Reflect.setField(eventExport, "EventType", "click");
		Reflect.setField(eventExport, "EventNode", "Battle_Array");
		Reflect.setField(eventExport, "EventFrom", "UIBattle_Array");
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "HeroId", this.heroId);
		Reflect.setField(eventExport, "EventParam", param);
		Reflect.setField(eventExport, "EventThingsName", "GetHeroInfo");
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventExport);
	}
	
	/// <summary>
	/// Forwards only this card's HeroId and the drop position; working out which slot was hit is
	/// left to the DragLogic listener.
	/// </summary>
	public virtual void on_button_drag_over(Notification e)
	{
		object data = e.data;
		object endPos = Reflect.field(data, "EndPos");
		DynamicObject apart = new DynamicObject();
		Reflect.setField(apart, "HeroId", this.heroId);
		Reflect.setField(apart, "EndPos", endPos);
		this.Msger.PostNotification(this, "DragLogic", apart);
	}
	
	public virtual void on_card_info_update(Notification e)
	{
		M_BattleArray_Card _gthis = this;
		object data = e.data;
		object hid = Reflect.field(data, "HeroId");
		// Updates meant for other heroes are ignored; on a match, the stored flag and the visuals
		// are refreshed together.
		if (RuntimeServices.EqualityOperator(hid, this.heroId)) {
			this.isEquip = RuntimeServices.UnboxBoolean(Reflect.field(data, "IsEquip"));
			_gthis.set_equip(this.isEquip);
		}
	}
	
	/// <summary>
	/// The marker and the dark cover are always shown or hidden together.
	/// </summary>
	private void set_equip(bool _b)
	{
		if (_b) {
			this.Viewer.OnOffPic.SetActive(true);
			this.Viewer.BlackCover.SetActive(true);
		}
		else {
			this.Viewer.OnOffPic.SetActive(false);
			this.Viewer.BlackCover.SetActive(false);
		}
	}
}
