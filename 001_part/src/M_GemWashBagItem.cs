/*
 * Drives one slot of a gem list. SetInfo either fills the slot from an info record (icon UV, bonus
 * text, perfect effect, level badge) or, when _tag is false, shows the empty-slot UV and sets each
 * overlay's x to -200. The record's Index is kept in indexId, and -1 marks an empty slot. Start
 * wires the move button to on_button_click. For a filled slot, that handler posts a SelectGem
 * click event on the default center and then gemItemSelected on Msger with the button's world
 * position.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;

	[System.Serializable]
	public class M_GemWashBagItem : MonoBehaviour
	{
		public V_GemWashBagItem Viewer;
		public NotificationCenter Msger;
		int indexId;

		[System.NonSerialized]
		static int[] arry_float = {279, 302, 325, 346, 368};
		
		
	public	virtual void  Start()
		{
			var self_ = this;
self_.init();
			AddEventListeners();
		}
		
	public	virtual void  AddEventListeners()
		{
Viewer.BmpButtonMove.AddObserver(this, "on_button_click");
		}
		
	public	virtual void  Destroy()
		{
			
		}
		
	void  init()
		{
			
		}
		
	public	virtual void  SetDragBack(UnityEngine.GameObject _dragBack)
		{
Viewer.BmpButtonMove.set_drag_back(_dragBack);
		}
		
	/// <summary>
	/// info is read only when _tag is true, and null_uv only when it is false.
	/// </summary>
	public	virtual void  SetInfo(DynamicObject info, DynamicObject null_uv,bool _tag)
		{
			var self_ = this;
if (_tag)
{
	string Property = (string)(global::Reflect.field(info, "Property"));
	object HeadPoint = global::Reflect.field(info, "HeadPoint");
	Viewer.BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(global::Reflect.field(HeadPoint, "X"));
	Viewer.BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(global::Reflect.field(HeadPoint, "Y"));
	Viewer.BmpSpriteMeshUV.set_mesh_uv();
	Vector3 bgPosition = Viewer.BonusesTextBgObj.localPosition;
	bgPosition.x = 0.4595938f;
	Viewer.BonusesTextBgObj.localPosition = bgPosition;
	
	Viewer.BonusesText.text = ColorFont.getColorText("#ffffff", Property);
	if (RuntimeServices.ToBool(global::Reflect.field(info, "IsPerfect")))
	{
		Vector3 effectPosition = Viewer.EffectObj.localPosition;
		effectPosition.x = 0.045f;
		Viewer.EffectObj.localPosition = effectPosition;
	}
	else
	{
		Vector3 effectPosition = Viewer.EffectObj.localPosition;
		effectPosition.x = -200;
		Viewer.EffectObj.localPosition = effectPosition;
	}
	
	// A missing Level leaves the level badge where it already was.
	if (!RuntimeServices.EqualityOperator(null, global::Reflect.field(info, "Level")))
	{
		int Level = RuntimeServices.UnboxInt32(global::Reflect.field(info, "Level"));
		// Only levels above 1 show a badge; level 1 or lower sets its x to -200, as the empty-slot
		// branch does.
		if (1 < Level)
		{
			Vector3 levelPosition = Viewer.LevelTextObj.localPosition;
			levelPosition.x = 0.1643796f;
			Viewer.LevelTextObj.localPosition = levelPosition;
			
			self_.type_tag(Viewer.LevelSpriteMeshUV, RuntimeServices.UnboxInt32(global::Reflect.field(info, "Level")));
		}
		else
		{
			Vector3 levelPosition = Viewer.LevelTextObj.localPosition;
			levelPosition.x = -200;
			Viewer.LevelTextObj.localPosition = levelPosition;
		}
		
	}
	
			// on_button_click posts this value as Index, so it must be set for clicks to do
			// anything.
			indexId = RuntimeServices.UnboxInt32(global::Reflect.field(info, "Index"));
}
else
{
	Viewer.BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(global::Reflect.field(null_uv, "X"));
	Viewer.BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(global::Reflect.field(null_uv, "Y"));
	Viewer.BmpSpriteMeshUV.set_mesh_uv();
	Vector3 bgPosition = Viewer.BonusesTextBgObj.localPosition;
	bgPosition.x = -200;
	Viewer.BonusesTextBgObj.localPosition = bgPosition;
	Vector3 effectPosition = Viewer.EffectObj.localPosition;
	effectPosition.x = -200;
	Viewer.EffectObj.localPosition = effectPosition;
	Vector3 levelPosition = Viewer.LevelTextObj.localPosition;
	levelPosition.x = -200;
	Viewer.LevelTextObj.localPosition = levelPosition;
	
	// -1 makes on_button_click ignore clicks on this slot.
	indexId = -1;
}

		}
		
	void  on_button_click(Notification e)
		{
			var self_ = this;
// e.data carries the clicked GameObject, so only notifications from this slot's own button pass.
if (RuntimeServices.EqualityOperator(Viewer.BmpButtonMove.gameObject, e.data) && -1 != indexId)
{
	DynamicObject _emitData = new DynamicObject();
	global::Reflect.setField(_emitData, "Index", indexId);
	self_.sendMessage(_emitData, "SelectGem");
	
	
	Msger.PostNotification(this, "gemItemSelected", Viewer.BmpButtonMove.transform.position);
}

		}
		
	/// <summary>
	/// Levels 1 to 5 use X 441 and levels 6 to 10 use X 477; the Y comes from arry_float. Example:
	/// t = 3 gives X 441 and Y arry_float[3 % 6 - 1] = arry_float[2] = 325; t = 8 gives X 477 and Y
	/// arry_float[8 % 6] = arry_float[2] = 325. Values outside 0 to 10 use the fixed 477, 258.
	/// </summary>
	void  type_tag(The_2D_Tile_Sprite_MeshUV script_p, int t)
		{
			var self_ = this;
if (t >= 0 && t <= 10)
{
					if (t > 5)
					{
						script_p.SpriteX = 477;
					}
					else
					{
						script_p.SpriteX = 441;
					}
					
					
					
					
					if (t < 6)
					{
						script_p.SpriteY = arry_float[t % 6 - 1];
					}
					else
					{
						script_p.SpriteY = arry_float[t % 6];
					}
						
					script_p.set_mesh_uv();
}
else
{
					script_p.SpriteX = 477;
					script_p.SpriteY = 258;
					script_p.set_mesh_uv();
}

		}
		
	/// <summary>
	/// Wraps _param in the shared click envelope (type, node, source, action name) and posts it as
	/// main_on_event on the default center.
	/// </summary>
	void  sendMessage(object _param, string _thingsName)
		{
			var self_ = this;
DynamicObject data = new DynamicObject();
global::Reflect.setField(data, "EventType", "click");
global::Reflect.setField(data, "EventNode", "GemSuccinct");
global::Reflect.setField(data, "EventFrom", "UIGemSuccinct");
global::Reflect.setField(data, "EventThingsName", _thingsName);
global::Reflect.setField(data, "EventParam", _param);
NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", data);
		}
		
		public M_GemWashBagItem(){}
	}
