/*
 * Renders one bag slot from dynamic data: lock background, icon, count, enhancement level, name
 * plate and sell-selection marker. It turns clicks, drag-overs and matching external selection
 * notices into "main_on_event" notifications. SetALLGoods fills the slot and, through
 * setGoodsItemParam, stores the id and index that later clicks rely on. Until it runs with flag
 * true, index stays -1 and clicks post nothing. sendMessage wraps each action in a dynamic event
 * with node "Bag" and posts it on the default NotificationCenter.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_BagGoodsItem : MonoBehaviour
{
	public V_BagGoodsItem Viewer;
	public NotificationCenter Msger;
	
	/// <summary>
	/// Background sprite coordinates for a locked and an unlocked slot, chosen by IsUnLock in
	/// SetALLGoods.
	/// </summary>
	Vector2 LockXY = new Vector2(3.0f,1.0f);
	Vector2 UnLockXY = new Vector2(94.0f,1.0f);
	/// <summary>
	/// True while the shown item's Property has a truthy EquipLevel; reset to false for empty
	/// slots.
	/// </summary>
	bool wear_f;
	
	/// <summary>
	/// Holds Id and Index. It is rebuilt by setGoodsItemParam and sent as EventParam with every
	/// click or drag event.
	/// </summary>
	DynamicObject param;
	
	/// <summary>
	/// id is matched against selection notifications; index -1 marks an empty slot, for which
	/// button_click_f does nothing.
	/// </summary>
	string id;
	int index = -1;
	
	[NonSerialized]
	static int[] arry_float = new int[]{279,302,325,346,368};
	
	public virtual void Start ()
	{
		AddEventListeners();
		init();
	}
	
	public virtual int GetItemIndex ()
	{
		return this.index;
	}
	
	public virtual void AddEventListeners ()
	{
		// Observers are registered by method name, so these strings must match the handler names
		// below.
		Viewer.ButtonMove.AddObserver(this,"on_button_click");
		Viewer.ButtonMove.AddObserver(this,"on_button_drag_over");
		Msger.AddObserver(this,"sendMessageToGoodsItemItemSelected");
	}
	
	void init ()
	{
		
	}
		

	public virtual void SetDragBack (GameObject _dragBack)
	{
		Viewer.ButtonMove.set_drag_back(_dragBack);
	}
	
	GameObject BagItemCanDragobj;
	The_2D_Tile_Sprite_MeshUV BagDragBmpobj;
	void sendMessageToGoodsItemItemSelected(Notification e)
	{
		// Only the slot whose stored id equals the notification data reacts, and it behaves as if
		// clicked.
		if(RuntimeServices.EqualityOperator(id,e.data))
		{
			button_click_f();
		}
	}

	// can drag to roleframe right
	void on_button_drag_over(Notification e)
	{
		// EndPos comes from the drag notification; only a drag ending with x below 2.0 posts
		// Right_Drag (1.5 posts, 2.0 does not).
		float posX = ((Vector3)Reflect.field(e.data,"EndPos")).x;
		if(!(posX >= 2.0f))
		{
			sendMessage(param,"UIBagFrameRight","Right_Drag");
		}
	}
	
	void on_button_click(Notification e)
	{
		button_click_f();
	}

	void button_click_f ()
	{
		// Empty slots ignore clicks. A filled slot first posts its world position as itemSelected,
		// then the Right_Click event.
		if (-1 != this.index) {
			Msger.PostNotification(this,"itemSelected",Viewer.transform.position);
			sendMessage(param,"UIBagFrameRight","Right_Click");
		}
	}
	
	void sendMessage(object _param,string _from, string _thingsName)
	{
		DynamicObject tar = new DynamicObject();
		Reflect.setField(tar,"EventType","click");
		Reflect.setField(tar,"EventThingsName",_thingsName);
		Reflect.setField(tar,"EventParam",param);
		Reflect.setField(tar,"EventNode","Bag");
		Reflect.setField(tar,"EventFrom",_from);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",tar);
	}
	
	/// <summary>
	/// flag picks the filled layout from _v or the empty layout from null_v; num is passed on to
	/// SetALLGoodsSell.
	/// </summary>
	public virtual void SetALLGoods (int num, DynamicObject _v, DynamicObject null_v, bool flag, bool IsUnLock)
	{
		if(IsUnLock)
		{
			Viewer.GoodsBgSpriteMeshUV.SpriteX = UnLockXY.x;
			Viewer.GoodsBgSpriteMeshUV.SpriteY = UnLockXY.y;
		}
		else
		{
			Viewer.GoodsBgSpriteMeshUV.SpriteX = LockXY.x;
			Viewer.GoodsBgSpriteMeshUV.SpriteY = LockXY.y;
		}
		Viewer.GoodsBgSpriteMeshUV.set_mesh_uv();
		
		int level;
		if(flag)
		{
			// HeadPoint X and Y are the icon's sprite coordinates.
			DynamicObject o = (DynamicObject)RuntimeServices.Coerce(Reflect.field((object)_v,"HeadPoint"), typeof(DynamicObject));
			Viewer.BmpObjSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(o,"X"));
			Viewer.BmpObjSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(o,"Y"));
			Viewer.BmpObjSpriteMeshUV.set_mesh_uv();
			// A Num of 0 shows no count text; other values show it in yellow.
			if(!RuntimeServices.EqualityOperator(Reflect.field((object)_v,"Num"),0))
			{
				Viewer.NumText.text = ColorFont.getColorText("#ffff00",Reflect.field(_v,"Num").ToString());
			}
			else
			{
				Viewer.NumText.text = String.Empty;
			}
			DynamicObject Identity = (DynamicObject)RuntimeServices.Coerce(Reflect.field((object)_v,"Property"), typeof(DynamicObject));
			// A Property without Combine resets the combine arrow to 0.
			if(Reflect.hasField(Identity,"Combine"))
			{
				Viewer.arrowCombine.set_commbine_flag(RuntimeServices.UnboxInt32(Reflect.field((object)Identity,"Combine")));
			}
			else
			{
				Viewer.arrowCombine.set_commbine_flag(0);
			}
			
			// The level text is shown by moving it to a fixed local y and hidden by clearing it
			// and moving it to y -30; IsDeify items get red text instead of yellow.
			if(!RuntimeServices.EqualityOperator(null,Identity) && RuntimeServices.ToBool(Reflect.field(Identity,"EquipLevel")))
			{
				
				float newYPos = 0.03749619f;
				Vector3 n_Pos = Viewer.LevelText.transform.localPosition;
				n_Pos.y = newYPos;
				Viewer.LevelText.transform.localPosition = n_Pos;
				
				if(RuntimeServices.ToBool(Reflect.field(Identity,"IsDeify")))
				{
					Viewer.LevelText.text = ColorFont.getColorText("#ff0000",RuntimeServices.op_Addition("+",Reflect.field(Identity,"EquipLevel")));
				}
				else
				{
					Viewer.LevelText.text = ColorFont.getColorText("#ffff00",RuntimeServices.op_Addition("+",Reflect.field(Identity,"EquipLevel")));
				}
			}
			else
			{
				Viewer.LevelText.text = String.Empty;
				float newYPos = -30.0f;
				Vector3 n_Pos = Viewer.LevelText.transform.localPosition;
				n_Pos.y = newYPos;
				Viewer.LevelText.transform.localPosition = n_Pos;
			}
			
			
			// An EquipLevel of 0 only clears wear_f, but a missing (null) EquipLevel also turns
			// dragging off.
			if(RuntimeServices.ToBool(Reflect.field(Identity,"EquipLevel")))
			{
				wear_f = true;
			}
			else
			{
				wear_f = false;
				if(RuntimeServices.EqualityOperator(null,Reflect.field(Identity,"EquipLevel")))
				{
					Viewer.ButtonMove.BtnCanDrag = false;
				}
			}
			
			// Name plate priority: Sp first, then DrugLevel, else the default plate.
			if(RuntimeServices.ToBool(Reflect.field(Identity,"Sp")))
			{
				Viewer.NameTextSpriteMeshUV.SpriteX = 441;
				Viewer.NameTextSpriteMeshUV.SpriteY = 258;
				Viewer.NameTextSpriteMeshUV.set_mesh_uv();
			}
			else if(RuntimeServices.ToBool(Reflect.field(Identity,"DrugLevel"))) //药瓶
			{
				level = RuntimeServices.UnboxInt32(Reflect.field(Identity,"DrugLevel"));
				// Levels 1 to 5 use column 441 and 6 to 10 use 447; the row comes from arry_float.
				// Level 3 gives arry_float[2] = 325, and level 8 gives 8%6 = 2, the same row 325
				// in the other column. Levels outside 0 to 10 leave the plate as it was.
				if(0 <= level && level <= 10)
				{
					if(5 < level)
					{
						Viewer.NameTextSpriteMeshUV.SpriteX = 447;
					}
					else
					{
						Viewer.NameTextSpriteMeshUV.SpriteX = 441;
					}	
					if(level < 6)
					{
						Viewer.NameTextSpriteMeshUV.SpriteY = arry_float[level%6 - 1];
					}
					else
					{
						Viewer.NameTextSpriteMeshUV.SpriteY = arry_float[level%6];
					}
					
					Viewer.NameTextSpriteMeshUV.set_mesh_uv();
				}
			}
			else
			{
				Viewer.NameTextSpriteMeshUV.SpriteX = 477;
				Viewer.NameTextSpriteMeshUV.SpriteY = 258;
				Viewer.NameTextSpriteMeshUV.set_mesh_uv();
			}
			
			// The item's Identity supplies the Id and Index used by later clicks and events.
			DynamicObject p = (DynamicObject)RuntimeServices.Coerce(Reflect.field((object)_v,"Identity"),typeof(DynamicObject));
			
			setGoodsItemParam((string)RuntimeServices.Coerce(Reflect.field((object)p,"Id"),typeof(string)),RuntimeServices.UnboxInt32(Reflect.field((object)p,"Index")));
			
			// SellStatus decides whether the button_select marker is moved onto button_select_p.
			SetALLGoodsSell(num,"button_select",RuntimeServices.UnboxBoolean(Reflect.field((object)_v,"SellStatus")),"button_select_p");
		}
        else
		{
			// Empty slot: icon from null_v, texts cleared, default plate, and index -1 so clicks
			// are ignored.
			Viewer.BmpObjSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field((object)null_v,"X"));
			Viewer.BmpObjSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field((object)null_v,"Y"));
			Viewer.BmpObjSpriteMeshUV.set_mesh_uv();
			Viewer.NumText.text = String.Empty;
			Viewer.NameTextSpriteMeshUV.SpriteX = 477;
			Viewer.NameTextSpriteMeshUV.SpriteY = 258;
			Viewer.NameTextSpriteMeshUV.set_mesh_uv();
			Viewer.LevelText.text = String.Empty;
			
			float newYPos = -30.0f;
			Vector3 n_Pos = Viewer.LevelText.transform.localPosition;
			n_Pos.y = newYPos;
			Viewer.LevelText.transform.localPosition = n_Pos;
			setGoodsItemParam(String.Empty,-1);
			wear_f = false;
			Viewer.arrowCombine.set_commbine_flag(0);
		}
	}
	
	void setGoodsItemParam (string _id, int _index)
	{
		// A new object is made each time, so events already posted keep the param they were given.
		param = new DynamicObject();
		Reflect.setField(param,"Id",_id);
		Reflect.setField(param,"Index",_index);
		id = _id;
		index = _index;
	}


	
	/// <summary>
	/// Hands the shared drag object and its sprite to the move button, which uses them while this
	/// slot is dragged.
	/// </summary>
	public virtual void SetBagItemCanDragobj (GameObject _dragObj, The_2D_Tile_Sprite_MeshUV _spriteMeshUV)
	{
		BagItemCanDragobj = _dragObj;
		BagDragBmpobj = _spriteMeshUV;
		
		var gg = new ButtonMoveParamObj();
		gg.CanDragObj = BagItemCanDragobj;
		gg.DragBmpSpriteMeshUV = BagDragBmpobj;
		Viewer.ButtonMove.SetDragObject(gg, false);
	}
	
	/// <summary>
	/// Only a name_s of "button_frame" changes dragging, which is disabled when flag is true. The
	/// marker named name_s is moved to the world y of name_p when flag is true, otherwise to local
	/// y -1100.
	/// </summary>
	public virtual void SetALLGoodsSell (int num, String name_s, bool flag, String name_p)
	{	
		
		if("button_frame" == name_s)
		{
			if(flag)
			{
				Viewer.ButtonMove.BtnCanDrag = false;
			}
			else
			{
				Viewer.ButtonMove.BtnCanDrag = true;
			}
		}
		
		Transform selectBmpObj = Viewer.BmpObj.FindChild(name_s);
		Transform selectLightBmpObj = Viewer.BmpObj.FindChild(name_p);
		
		if(flag)
		{
			float newYPos = selectLightBmpObj.position.y;
			Vector3 n_Pos = selectBmpObj.position;
			n_Pos.y = newYPos;
			selectBmpObj.position = n_Pos;
		}
		else
		{
			int newYPos = -1100 ;			
			Vector3 n_Pos = selectBmpObj.localPosition;
			n_Pos.y = newYPos;
			selectBmpObj.localPosition = n_Pos;
		}
	}
	
	public virtual void setClickEnable(bool _flag)
	{
		// Click layer 1 enables the click button and 0 disables it.
		if(_flag)
		{
			Viewer.ClickBtn.MyClickLayer = 1;
		}
		else
		{
			Viewer.ClickBtn.MyClickLayer = 0;
		}
	}
	
}
