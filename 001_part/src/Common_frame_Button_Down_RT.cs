/*
 * Handles taps and drags on one item slot. In the bag window (id 7) it follows the bag path;
 * otherwise it follows the tattoo path. Each tap posts a "main_on_event" click plus a
 * window-specific selection notification. The slot's id and index live in p, set by
 * set_Prop_param, and an index of -1 disables clicks. A selection broadcast from elsewhere that
 * matches p is replayed as a click, and a drag-over clears a worn slot.
 */
using UnityEngine;

[System.Serializable]
public class Common_frame_Button_Down_RT : MonoBehaviour
{
	private haxe.lang.DynamicObject p = null;
	private Bag_frame_Sell_Button_Down_RT sell_button;
	private Tattoo_frame_Trans_Button_Down_RT change_button;
	public bool wear_f = false;
	private GameObject prop_select;
	public GameObject prop_bg;
	private bool isleft = true;
	public virtual void  Awake()
	{
		wear_f = false;
		isleft = true;
		// Registers for selection broadcasts so that bag_set_item_selected_right can replay a
		// click when another component selects this slot's item.
		NotificationCenter.DefaultCenter().AddObserver(this, "bag_set_item_selected_right");
    }
	public virtual void  set_isleft(bool b)
	{
		isleft = b;
    }
	public virtual bool get_isleft()
	{
		return isleft;
    }
	private void  get_bag_script()
	{
		// References are cached: each one is found by name only once, and only while window 7 is
		// open.
		if (Und3WindowId.Get_WIN_id() == 7)
		{
			if (sell_button == null)
			{
				sell_button = (Bag_frame_Sell_Button_Down_RT) GameObject.Find("Bag_frame_Sell_Button").GetComponent("Bag_frame_Sell_Button_Down_RT");
			}
			if (prop_select == null)
			{
				prop_select = GameObject.Find("Bag_frame_cut_select");
			}
		}
	}
	private void  get_tattoo_script()
	{
		if (Und3WindowId.Get_WIN_id() == 15 || Und3WindowId.Get_WIN_id() == 54)
		{
			if (change_button == null)
			{
				change_button = (Tattoo_frame_Trans_Button_Down_RT) GameObject.Find("Tattoo_frame_trans_button").GetComponent("Tattoo_frame_Trans_Button_Down_RT");
			}
			if (prop_select == null)
			{
				prop_select = GameObject.Find("Tattoo_frame_cut_select");
			}
		}
	}
	public virtual void  set_Prop_param(string _id, int _index)
	{
		p = new haxe.lang.DynamicObject();
		Reflect.setField(p, "Id", _id);
		Reflect.setField(p, "Index", _index);
	}
	public virtual int get_Prop_Index()
	{
		return (int) Reflect.field(p, "Index");
	}
	public virtual void  button_click_f()
	{
		if (((int) Reflect.field(p, "Index")) != - 1)
		{
			haxe.lang.DynamicObject new_event = new haxe.lang.DynamicObject();
			Reflect.setField(new_event, "EventType", "click");
			Reflect.setField(new_event, "EventThingsName", "Right_Click");
			Reflect.setField(new_event, "EventParam", p);
			// Bag notifications carry the parsed Id, so in window 7 Id must be a numeric string.
			// The tattoo path sends the Index instead.
			string temp_needId = Reflect.field(p, "Id").ToString();
			object o = null;
			if (Und3WindowId.Get_WIN_id() == 7)
			{
				get_bag_script();
				// Both nested conditions must hold before the highlight moves beside prop_bg:
				// selling mode must be off, and the parent's local y must be below the threshold.
				if (Bag_frame_Sell_Button_Down_RT.can_sell == false)
				if (!(transform.parent.transform.localPosition.y >= 1.220323f))
				{
					float tempx_110 = prop_bg.transform.position.x - 0.01f;
					float tempy_111 = prop_bg.transform.position.y - 0.0304891f;
					Vector3 tempv3_112 = new Vector3(tempx_110, tempy_111, - 9.0f);
					prop_select.transform.position = tempv3_112;
				}
				o = int.Parse(temp_needId);
				Reflect.setField(new_event, "EventNode", "Bag");
				Reflect.setField(new_event, "EventFrom", "UIBagFrameRight");
				NotificationCenter.DefaultCenter().PostNotification(this, "bag_click_set_selected_item", o);
			}
			else
			{
				get_tattoo_script();
				// The same rule applies on the tattoo path, checked against the transfer mode and
				// the great-grandparent's local y.
				if (Tattoo_frame_Trans_Button_Down_RT.can_trans == false)
				if (!(transform.parent.parent.parent.transform.localPosition.y > 1.505288f))
				{
					float tempx_113 = prop_bg.transform.position.x - 0.070182f;
					float tempy_114 = prop_bg.transform.position.y - 0.089199f;
					Vector3 tempv3_115 = new Vector3(tempx_113, tempy_114, 7.0f);
					prop_select.transform.position = tempv3_115;
				}
				o = Reflect.field(p, "Index");
				Reflect.setField(new_event, "EventNode", "TattooPack");
				Reflect.setField(new_event, "EventFrom", "UITattooFrameRight");
				NotificationCenter.DefaultCenter().PostNotification(this, "tattoo_click_set_selected_item", o);
			}
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", new_event);
		}
	}
	public virtual void on_button_click()
	{
		button_click_f();
	}
	public virtual void on_button_drag_over()
	{
		// Drops that end at world x 3.4 or more are ignored: no event is posted and the sprite is
		// not cleared.
		if (!(transform.position.x>=3.4f))
		{
			haxe.lang.DynamicObject new_event = new haxe.lang.DynamicObject();
			Reflect.setField(new_event, "EventType", "click");
			Reflect.setField(new_event, "EventThingsName", "Right_Drag");
			Reflect.setField(new_event, "EventParam", p);
			if (Und3WindowId.Get_WIN_id() == 7)
			{
				Reflect.setField(new_event, "EventNode", "Bag");
				Reflect.setField(new_event, "EventFrom", "UIBagFrameRight");
			}
			else
			{
				Reflect.setField(new_event, "EventNode", "TattooPack");
				Reflect.setField(new_event, "EventFrom", "UITattooFrameRight");
			}
			set_drag_null_uv();
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", new_event);
		}
	}
	
	public virtual void  set_drag_null_uv()
	{
		The_2D_Tile_Sprite_MeshUV cus_uv = null;
		// Only a worn slot is cleared on drag-over, and only in windows 7 or 15. Its sprite moves
		// to a fixed cell and its params reset to an empty id and index -1, which also blocks
		// further clicks.
		if (wear_f)
		{
			if (Und3WindowId.Get_WIN_id() == 7)
			{
				cus_uv = (The_2D_Tile_Sprite_MeshUV) GetComponent("The_2D_Tile_Sprite_MeshUV");
				cus_uv.SpriteX = 1945;
				cus_uv.SpriteY = 1945;
				cus_uv.set_mesh_uv();
				set_Prop_param(string.Empty, - 1);
			}
			else if (Und3WindowId.Get_WIN_id() == 15)
			{
				cus_uv = (The_2D_Tile_Sprite_MeshUV) GetComponent("The_2D_Tile_Sprite_MeshUV");
				cus_uv.SpriteX = 1945;
				cus_uv.SpriteY = 1945;
				cus_uv.set_mesh_uv();
				set_Prop_param(string.Empty, - 1);
			}
		}
	}
	public virtual void  bag_set_item_selected_right(Notification e)
	{
		// The payload must be an int. In window 7 it is compared to the numeric Id, otherwise to
		// the Index, and a match replays button_click_f.
		int win_needid = (int) e.data;
		object temp_needId = null;
		int temp_int = 0;
		if (Und3WindowId.Get_WIN_id() == 7)
		{
			temp_needId = Reflect.field(p, "Id");
			// A null or empty field stops the match before int.Parse runs.
			if (temp_needId == null || temp_needId.Equals(string.Empty))
				return ;
			temp_int = int.Parse(temp_needId.ToString());
		}
		else
		{
			temp_needId = Reflect.field(p, "Index");
			if (temp_needId == null || temp_needId.Equals(string.Empty))
				return ;
			temp_int = int.Parse(temp_needId.ToString());
		}
		if (temp_int == win_needid)
			button_click_f();
	}
	public virtual void  bag_set_item_already_selected_right(Notification e)
	{
		// Compares the int payload to the numeric Id. On a match, and under the same selling and
		// position conditions as a click, it moves the highlight beside prop_bg while keeping the
		// highlight's current z.
		int win_needid			= (int) e.data;
		object temp_needId		= Reflect.field(p, "Id");
		if (temp_needId == null	|| temp_needId.Equals(string.Empty))
			return ;
		int temp_int			= int.Parse(temp_needId.ToString());
		if (temp_int == win_needid)
		{
			if (Bag_frame_Sell_Button_Down_RT.can_sell == false)
			if (!(transform.parent.transform.localPosition.y >= 1.220323f))
			{
				float tempx_117 = prop_bg.transform.position.x - 0.01168501f;
				float tempy_118 = prop_bg.transform.position.y - 0.026424818f;
				Vector3 tempv3_125 = new Vector3(tempx_117, tempy_118, prop_select.transform.position.z);
				prop_select.transform.position = tempv3_125;
			}
		}
	}
	public virtual void  Main()
	{
	}
}
