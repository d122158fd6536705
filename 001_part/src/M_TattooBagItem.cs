/*
 * Drives one tattoo bag slot. SetTattooItemInfo fills the viewer's icon, texts, background and
 * markers from either an item record or an empty-slot record, and it stores the item's SampleId
 * and Index in itemParam. Clicks, drags and the selection notification all read itemParam, so a
 * slot should be filled before they fire. Clicks and selections post "itemSelected" on Msger and a
 * "main_on_event" record to the default NotificationCenter. A drag that ends left of x 3.4 on a
 * selected slot also posts equip notifications on Msger, and thisSelected carries the selection
 * state from the click handlers to the drag handler.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_TattooBagItem : MonoBehaviour
{
	
	// Public members.
	public V_TattooBagItem Viewer;
	public NotificationCenter Msger;
	// Private members.
	bool thisSelected;
	/// <summary>
	/// Holds Id and Index, and setPropParam rebuilds it each time. An empty slot gets an empty Id
	/// and Index -1.
	/// </summary>
	DynamicObject itemParam;
	/// <summary>
	/// Copied from the item's WearAble field, and reset to false for an empty slot.
	/// </summary>
	bool wear_f;
	
	// Methods.
	public virtual void Start()
	{
		AddEventListeners();
		init();
	}
	
	public virtual void AddEventListeners()
	{
		// The strings match the handler methods below by name.
		Viewer.ButtonMove.AddObserver(this, "on_button_click");
		Viewer.ButtonMove.AddObserver(this, "on_button_drag_over");
		Msger.AddObserver(this, "sendMessageToGoodsItemItemSelected");
	}
	
	void init()
	{
	}
	
	public virtual void SetDragBack(GameObject _dragBack)
	{
		Viewer.ButtonMove.set_drag_back(_dragBack);
	}
	
	/// <summary>
	/// Wraps the drag object and its sprite UV in a ButtonMoveParamObj and hands it to the button
	/// with a false flag.
	/// </summary>
	public virtual void SetBagItemCanDragobj(GameObject _dragObj, The_2D_Tile_Sprite_MeshUV _spriteMeshUV)
	{
		ButtonMoveParamObj spriteObj = new ButtonMoveParamObj();
		spriteObj.CanDragObj = _dragObj;
		spriteObj.DragBmpSpriteMeshUV = _spriteMeshUV;
		Viewer.ButtonMove.SetDragObject(spriteObj, false);
	}
	
	/// <summary>
	/// Every slot that hears this notification updates thisSelected. Only the slot whose Id matches
	/// reruns the click logic, which posts "itemSelected" again.
	/// </summary>
	void sendMessageToGoodsItemItemSelected(Notification e)
	{
		if (RuntimeServices.EqualityOperator(Reflect.field(itemParam, "Id"), Reflect.field(e.data, "Id")))
		{
			button_click_f();
			thisSelected = true;
		}
		else
		{
			thisSelected = false;
		}
		
	}
	
	/// <summary>
	/// _type 1 moves GoodsSelectBg and _type 2 moves GoodsSelectedObj. flag true sets y to
	/// 0.6721068 and false sets y to -30. Any other _type does nothing, and x and z are kept.
	/// </summary>
	public virtual void SetSelectFrame(int _type, bool flag)
	{
		// 物品选中框 
		if (1 == _type)
		{
			if (flag)
			{
				float ypos = 0.6721068f;
				Vector3 vec = Viewer.GoodsSelectBg.localPosition;
				vec.y = ypos;
				Viewer.GoodsSelectBg.localPosition = vec;
			}
			else
			{
				float ypos = -30f;
				Vector3 vec = Viewer.GoodsSelectBg.localPosition;
				vec.y = ypos;
				Viewer.GoodsSelectBg.localPosition = vec;
			}
		}
		else if (2 == _type)
		{
			// 物品选中框 
			if (flag)
			{
				float ypos = 0.6721068f;
				Vector3 vec = Viewer.GoodsSelectedObj.localPosition;
				vec.y = ypos;
				Viewer.GoodsSelectedObj.localPosition = vec;
			}
			else
			{
				float ypos = -30f;
				Vector3 vec = Viewer.GoodsSelectedObj.localPosition;
				vec.y = ypos;
				Viewer.GoodsSelectedObj.localPosition = vec;
			}
		}
	}

	/// <summary>
	/// With flag true, _v is a full item record. With flag false, only n_v's X and Y are used to
	/// draw an empty slot. BtnCanDrag starts as flag, but for a filled slot TurnStatus later
	/// overrides it.
	/// </summary>
	public virtual void SetTattooItemInfo(DynamicObject _v, DynamicObject n_v, bool flag){

		Viewer.ButtonMove.BtnCanDrag = flag;
		int[] color_index = null;
		if (flag)
		{
			// The float casts require Map's X and Y to be boxed floats.
			DynamicObject map = (DynamicObject)Reflect.field(_v, "Map");

			Viewer.BmpObjSpriteMeshUV.SpriteX = (float)Reflect.field(map, "X");
			Viewer.BmpObjSpriteMeshUV.SpriteY = (float)Reflect.field(map, "Y");
			Viewer.BmpObjSpriteMeshUV.set_mesh_uv();
			// 物品等级
			if (RuntimeServices.ToBool(Reflect.field(_v, "Level")))
			{
				Viewer.LevelText.text = ColorFont.getColorText("#ffffff", (string)Reflect.field(_v, "Level"));
			}
			else
			{
				Viewer.LevelText.text = string.Empty;
			}
			// 物品名称
			if (RuntimeServices.ToBool(Reflect.field(_v, "Name")))
			{
				Viewer.NameText.text = ColorFont.getColorTextByQuality((string)Reflect.field(_v, "Quality"), (string)Reflect.field(_v, "Name"));
			}
			else
			{
				Viewer.NameText.text = string.Empty;
			}
			// 物品数量
			if (RuntimeServices.ToBool(Reflect.field(_v, "Num")))
			{
				// The quality background is only redrawn when Num is truthy. Otherwise the
				// previous background stays.
				color_index = get_color_change_bg((string)Reflect.field(_v, "Quality"));
				Viewer.ItemBgSpriteMeshUV.SpriteX = color_index[0];
				Viewer.ItemBgSpriteMeshUV.SpriteY = color_index[1];
				Viewer.ItemBgSpriteMeshUV.set_mesh_uv();
				// op_Addition concatenates the values, so a Num of 3 shows as "X3".
				Viewer.NumText.text = ColorFont.getColorText("#ffffff", RuntimeServices.op_Addition("X", Reflect.field(_v, "Num")));
			}
			else
			{
				Viewer.NumText.text = string.Empty;
			}
			// 物品是否已装备
			if (RuntimeServices.ToBool(Reflect.field(_v, "Activate")))
			{
				float ypos = 0f;
				Vector3 vec = Viewer.ActivateTag.localPosition;
				vec.y = ypos;
				Viewer.ActivateTag.localPosition = vec;
			}
			else
			{
				float ypos = -30f;
				Vector3 vec = Viewer.ActivateTag.localPosition;
				vec.y = ypos;
				Viewer.ActivateTag.localPosition = vec;
			}
			// TurnStatus true locks dragging and raises both select markers to 0.6721068.
			// Otherwise dragging is enabled and both markers drop to -30.
			if (RuntimeServices.UnboxBoolean(Reflect.field(_v, "TurnStatus")))
			{
				Viewer.ButtonMove.BtnCanDrag = false;
				// 物品选中框 
				float ypos = 0.6721068f;
				Vector3 vec = Viewer.GoodsSelectBg.localPosition;
				vec.y = ypos;
				Viewer.GoodsSelectBg.localPosition = vec;
				// 物品选中框 
				float ypos2 = 0.6721068f;
				Vector3 vec2 = Viewer.GoodsSelectedObj.localPosition;
				vec2.y = ypos2;
				Viewer.GoodsSelectedObj.localPosition = vec2;
			}
			else
			{
				Viewer.ButtonMove.BtnCanDrag = true;
				// 物品选中框 
				float ypos = -30f;
				Vector3 vec = Viewer.GoodsSelectBg.localPosition;
				vec.y = ypos;
				Viewer.GoodsSelectBg.localPosition = vec;
				// 物品选中框 
				float ypos2 = -30f;
				Vector3 vec2 = Viewer.GoodsSelectedObj.localPosition;
				vec2.y = ypos2;
				Viewer.GoodsSelectedObj.localPosition = vec2;
			}
			wear_f = (bool)Reflect.field(_v, "WearAble");
			setPropParam((string)Reflect.field(_v, "SampleId"), RuntimeServices.UnboxInt32(Reflect.field(_v, "Index")));
		}
		else
		{
			Viewer.BmpObjSpriteMeshUV.SpriteX = (float)Reflect.field(n_v, "X");
			Viewer.BmpObjSpriteMeshUV.SpriteY = (float)Reflect.field(n_v, "Y");
			Viewer.BmpObjSpriteMeshUV.set_mesh_uv();
			
			Viewer.LevelText.text = string.Empty;
			
			Viewer.NameText.text = string.Empty;
			
			Viewer.NumText.text = string.Empty;
			
			// item was wear
			float ypos = -30f;
			Vector3 vec = Viewer.ActivateTag.localPosition;
			vec.y = ypos;
			Viewer.ActivateTag.localPosition = vec;
			Viewer.ButtonMove.BtnCanDrag = false;
			// 物品选中框 
			float ypos2 = -30f;
			Vector3 vec2 = Viewer.GoodsSelectBg.localPosition;
			vec2.y = ypos2;
			Viewer.GoodsSelectBg.localPosition = vec2;
			// 物品选中框 
			float ypos3 = -30f;
			Vector3 vec3 = Viewer.GoodsSelectedObj.localPosition;
			vec3.y = ypos3;
			Viewer.GoodsSelectedObj.localPosition = vec3;
			// The string "null" matches no case and falls to the default, giving {490, 772}.
			color_index = get_color_change_bg("null");
			Viewer.ItemBgSpriteMeshUV.SpriteX = color_index[0];
			Viewer.ItemBgSpriteMeshUV.SpriteX = color_index[0];
			Viewer.ItemBgSpriteMeshUV.set_mesh_uv();
			// Index -1 makes button_click_f ignore clicks on this slot.
			setPropParam(string.Empty, -1);
			wear_f = false;
		}
	}
	
	/// <summary>
	/// Only drags ending with x below 3.4 are handled. If the slot is selected, four notifications
	/// go out in order before the Right_Drag event. An unselected slot still sends Right_Drag.
	/// </summary>
	void on_button_drag_over(Notification e)
	{
		// 武器卡牌拖动到指定区域自动装备判断
		if (!(((Vector3)Reflect.field(e.data, "EndPos")).x >= 3.4f))
		{
			// 武器卡牌选中状态下拖动到指定位置判定为装备 
			if (thisSelected)
			{
				Msger.PostNotification(this, "RightItemSelected", false);
				Msger.PostNotification(this, "LeftitemSelected", true);
				Msger.PostNotification(this, "RightItemWeared", itemParam);
				Msger.PostNotification(this, "itemWeared", true);
			}
			this.sendMessage(itemParam, "UITattooFrameRight", "Right_Drag");
		}
	}
	
	void on_button_click(Notification e)
	{
		button_click_f();
		thisSelected = true;
	}
	
	/// <summary>
	/// Slots with Index -1 post nothing. Otherwise the viewer's world position goes out with
	/// "itemSelected", followed by a Right_Click event.
	/// </summary>
	void button_click_f()
	{
		// 物品状态切换 
		if (!RuntimeServices.EqualityOperator(-1, Reflect.field(itemParam, "Index")))
		{
			Msger.PostNotification(this, "itemSelected", Viewer.transform.position);
			this.sendMessage(itemParam, "UITattooFrameRight", "Right_Click");
		}
	}
	
	/// <summary>
	/// Builds an event record with fixed EventType "click" and EventNode "TattooPack". It posts to
	/// the default center rather than to Msger.
	/// </summary>
	void sendMessage(object _param, string _form, string _thingsName)
	{
		DynamicObject sdf = new DynamicObject();
		Reflect.setField(sdf, "EventType", "click");
		Reflect.setField(sdf, "EventThingsName", _thingsName);
		Reflect.setField(sdf, "EventParam", _param);
		Reflect.setField(sdf, "EventNode", "TattooPack");
		Reflect.setField(sdf, "EventFrom", _form);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sdf);
	}
	
	void setPropParam(string _id, int _index)
	{
		itemParam = new DynamicObject();
		Reflect.setField(itemParam, "Id", _id);
		Reflect.setField(itemParam, "Index", _index);
	}
	
	/// <summary>
	/// Maps a quality name to a pair whose first element is used as SpriteX and second as SpriteY.
	/// Green and Blue share a pair, as do Yellow and Gold, and unknown names fall to the default.
	/// For example, "Orange" gives {296, 772}.
	/// </summary>
	int[] get_color_change_bg(string _color)
	{
		int[] index = null;
		switch (_color)
		{
		case "Green":
		case "Blue":
			index = new int[]{102, 772};
			break;
		case "Orange":
			index = new int[]{296, 772};
			break;
		case "Purple":
			index = new int[]{198, 772};
			break;
		case "Red":
			index = new int[]{8, 772};
			break;
		case "Yellow":
		case "Gold":
			index = new int[]{391, 772};
			break;
		default:
			index = new int[]{490, 772};
			break;
		}
		return index;
	}
}
