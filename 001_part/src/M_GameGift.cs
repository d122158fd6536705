/*
 * Drives a popup that shows up to three gift icons and flies them away when the player confirms.
 * Start registers for three button releases and the on_HxPointGift notification, then posts
 * CreatePerfabDone. An "Init" notification saves the current click layer, sets each icon's sprite
 * from its "Point" entry, spreads the icons horizontally by how many there are, and picks a
 * fly-off target from its "Type". A "Show" notification plays the show animation and then drops
 * the icons to a fixed height. The confirm button runs buttonSure once: it hides the popup, tweens
 * each icon to its target in turn, restores the click layer and posts a destroy request.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using StringBuilder = System.Text.StringBuilder;

using UnityEngine;


[System.Serializable]
public class M_GameGift : MonoBehaviour
{
	/// <summary>
	/// Values run from 0 (GIFT_START) to 4 (GIFT_END), with the three gift kinds numbered 1 to 3
	/// between them.
	/// </summary>
	[System.Serializable]
	public enum GIFT_ID{
		GIFT_START = 0,
		GIFT_Coin,
		GIFT_Bag,
		GIFT_GemPanel,
		GIFT_END,
	}

	
	public V_GameGift Viewer = default(V_GameGift);

	
	public NotificationCenter Msger = default(NotificationCenter);

	
	/// <summary>
	/// Three candidate x positions set in Awake; init picks among them by gift count.
	/// </summary>
	private float[] arry_pos = default(float[]);

	
	/// <summary>
	/// Gift count from the last Init; it bounds the loops in Show, buttonSure and init, so it must
	/// not exceed the three slots.
	/// </summary>
	private int array_length;

	
	/// <summary>
	/// Click layer saved at Init, before Show raises it to 5; buttonSure puts it back.
	/// </summary>
	private int old_layer = default(int);

	
	/// <summary>
	/// Set true by the constructor and cleared on the first confirm, so later confirm presses skip
	/// the close sequence.
	/// </summary>
	private bool r_flag;

	
	/// <summary>
	/// Fly-off target per icon slot, filled by init from each entry's Type and read by
	/// HxTransRemove.
	/// </summary>
	public Vector3[] Game_Point_Gift_v = default(Vector3[]);

	public M_GameGift()
	{
		r_flag = true;
	}

	public virtual void  Start()
	{
		Viewer.HashMap[new StringBuilder().Append("").Append("FrameButton2").ToString()].Button.AddObserver(((object)this), new StringBuilder().Append("").Append("on_release").ToString());
		Viewer.HashMap[new StringBuilder().Append("").Append("FrameButton3").ToString()].Button.AddObserver(((object)this), new StringBuilder().Append("").Append("on_release").ToString());
		Viewer.HashMap[new StringBuilder().Append("").Append("ButtonSure").ToString()].Button.AddObserver(((object)this), new StringBuilder().Append("").Append("on_release").ToString());
		// The observer for on_HxPointGift is registered before CreatePerfabDone is posted, so an
		// Init sent in reply to that post already has a listener.
		NotificationCenter.DefaultCenter().AddObserver(((object)this), new StringBuilder().Append("").Append("on_HxPointGift").ToString());
		NotificationCenter.DefaultCenter().PostNotification(((object)this), new StringBuilder().Append("").Append("CreatePerfabDone").ToString())
			;
	}

	/// <summary>
	/// One event object is built up front and reused. FrameButton2 posts it with EventParam 1,
	/// FrameButton3 with EventParam 2, and ButtonSure starts the close coroutine instead.
	/// </summary>
	public virtual void  on_release(Notification e)
	{
		M_GameGift temp_class = this;
		DynamicObject temp_gameObj = new DynamicObject();
		Reflect.setField(temp_gameObj, "EventType", "Click");
		Reflect.setField(temp_gameObj, "EventNode", "GameMenu");
		Reflect.setField(temp_gameObj, "EventFrom", "UIPointGift");
		Reflect.setField(temp_gameObj, "EventThingsName", "ClickPic");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap[new StringBuilder().Append("").Append("FrameButton2"
		).ToString()].GameObj))
		{
			Reflect.setField(temp_gameObj, "EventParam", 1);
			NotificationCenter.DefaultCenter().PostNotification(((object)this), new StringBuilder().Append("").Append("main_on_event").ToString()
				, temp_gameObj);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap[new StringBuilder().Append("").Append("FrameButton3"
		).ToString()].GameObj))
		{
			Reflect.setField(temp_gameObj, "EventParam", 2);
			NotificationCenter.DefaultCenter().PostNotification(((object)this), new StringBuilder().Append("").Append("main_on_event").ToString()
				, temp_gameObj);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap[new StringBuilder().Append("").Append("ButtonSure").ToString()
		].GameObj)) StartCoroutine_Auto(temp_class.buttonSure());
	}

	public virtual void  Awake()
	{
		// With one gift the icon sits at the middle value, with two at the outer pair, and with
		// three at all of them in order.
		arry_pos = new float[]{-0.2599325f, 0.4866078f, 1.223378f};
		// Holds three slots, so an Init with more than three entries would index past the end.
		Game_Point_Gift_v = new Vector3[3];
	}

	/// <summary>
	/// Runs as a coroutine. It branches on EventThingsName: "Init" and "Show" are handled, and any
	/// other value does nothing.
	/// </summary>
	private System.Collections.IEnumerator on_HxPointGift(Notification e)
	{
		object temp_Type = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(temp_Type, "Init"))
		{
			old_layer = ClickLayer.NowClickLayer;
			on_HxPointGift_init(Reflect.field(e.data, "EventParam"));
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(temp_Type, "Show"))
		{
			ClickLayer.NowClickLayer = 5;
			((Component)Viewer.Game_Point_Gift_child).animation.Play(((string)("function_show")));
			// Waits for the full length of the show clip, so the icons move only after the popup
			// has finished appearing.
			yield return new WaitForSeconds(((Component)Viewer.Game_Point_Gift_child).animation[
				"function_show"].clip.length);
			{
				int temp_abcd = 0;
				// Only y is changed, so the x layout chosen in init is kept.
				for (; temp_abcd < array_length; temp_abcd++)
				{
					Vector3 temp_Icon_v;
					float temp_Icon_X;
					{
						temp_Icon_X = -0.49455f;
						temp_Icon_v = Viewer.Game_Point_Gift_Pro[temp_abcd].localPosition;
						temp_Icon_v.y = temp_Icon_X;
						Viewer.Game_Point_Gift_Pro[temp_abcd].localPosition = temp_Icon_v;
					}
				}
			}
		}
	}

	/// <summary>
	/// EventParam is coerced to an Array. Each element is coerced to a DynamicObject carrying a
	/// Point with X and Y, and a Type.
	/// </summary>
	private void  on_HxPointGift_init(object t_v)
	{
		M_GameGift temp_class = this;
		object temp_v = t_v;
		if (!(t_v is Array)) temp_v = Boo.Lang.Runtime.RuntimeServices.Coerce(temp_v, typeof(Array));
		temp_class.array_length = HxArray.getLength(((Array)temp_v));
		for (int temp_i = 0; temp_i < array_length; temp_i++)
		{
			object temp_Tmp_Hash = t_v;
			if (!(t_v is Array)) temp_Tmp_Hash = Boo.Lang.Runtime.RuntimeServices.Coerce(temp_Tmp_Hash, typeof(Array))
				;
			object temp_Tmp_Node = HxArray.getChildByIndex(((Array)temp_Tmp_Hash), temp_i);
			if (!(temp_Tmp_Node is DynamicObject))
                temp_Tmp_Node = Boo.Lang.Runtime.RuntimeServices.Coerce(temp_Tmp_Node,
                    typeof(DynamicObject));
			DynamicObject temp_Tmp_d = ((DynamicObject)temp_Tmp_Node);
			object temp_t = Reflect.field(temp_Tmp_d, "Point");
			if (!(temp_t is DynamicObject)) temp_t = Boo.Lang.Runtime.RuntimeServices.Coerce(temp_t, typeof(DynamicObject))
				;
			DynamicObject temp_Tmp_v = ((DynamicObject)temp_t);
			// X and Y select this button's cell in its sprite sheet; set_mesh_uv applies them.
			The_2D_Tile_Sprite_MeshUV temp_Play = ((The_2D_Tile_Sprite_MeshUV)((Component)Viewer.Game_Point_Gift_Btn[temp_i]).GetComponent("The_2D_Tile_Sprite_MeshUV"));
			temp_Play.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(temp_Tmp_v, "X"));
			temp_Play.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(temp_Tmp_v, "Y"));
			temp_Play.set_mesh_uv();
			int temp_Tmp_Int_Array_length = array_length;
			int temp_i_2;
			// For example, a count of 2 puts slot 0 at arry_pos[0] and slot 1 at arry_pos[2]. A
			// count outside 1 to 3 leaves every x unchanged.
			int temp_length_case = temp_Tmp_Int_Array_length;
			if (temp_length_case == 1) 
			{
				if (temp_i == 0)
				{
					float temp_play_new_v_x;
					{
						Vector3 temp_pos;
						temp_play_new_v_x = arry_pos[1];
						temp_pos = Viewer.Game_Point_Gift_Pro[temp_i].localPosition;
						temp_pos.x = temp_play_new_v_x;
						Viewer.Game_Point_Gift_Pro[temp_i].localPosition = temp_pos;
					}
				}
			}
			else if (temp_length_case == 2) 
			{
				if (temp_i == 0)
				{
					float temp_play_new_v_x_2;
					{
						Vector3 temp_pos;
						temp_play_new_v_x_2 = arry_pos[0];
						temp_pos = Viewer.Game_Point_Gift_Pro[temp_i].localPosition;
						temp_pos.x = temp_play_new_v_x_2;
						Viewer.Game_Point_Gift_Pro[temp_i].localPosition = temp_pos;
					}
				}
				else if (temp_i == 1)
				{
					float temp_play_new_v_x_3;
					{
						Vector3 temp_pos;
						temp_play_new_v_x_3 = arry_pos[2];
						temp_pos = Viewer.Game_Point_Gift_Pro[temp_i].localPosition;
						temp_pos.x = temp_play_new_v_x_3;
						Viewer.Game_Point_Gift_Pro[temp_i].localPosition = temp_pos;
					}
				}
			}
			else if (temp_length_case == 3) 
			{
				if (temp_i == 0)
				{
					float temp_play_new_v_x_4;
					{
						Vector3 temp_pos;
						temp_play_new_v_x_4 = arry_pos[0];
						temp_pos = Viewer.Game_Point_Gift_Pro[temp_i].localPosition;
						temp_pos.x = temp_play_new_v_x_4;
						Viewer.Game_Point_Gift_Pro[temp_i].localPosition = temp_pos;
					}
				}
				else if (temp_i == 1)
				{
					float temp_play_new_v_x_5;
					{
						Vector3 temp_pos;
						temp_play_new_v_x_5 = arry_pos[1];
						temp_pos = Viewer.Game_Point_Gift_Pro[temp_i].localPosition;
						temp_pos.x = temp_play_new_v_x_5;
						Viewer.Game_Point_Gift_Pro[temp_i].localPosition = temp_pos;
					}
				}
				else if (temp_i == 2)
				{
					float temp_play_new_v_x_6;
					{
						Vector3 temp_pos;
						temp_play_new_v_x_6 = arry_pos[2];
						temp_pos = Viewer.Game_Point_Gift_Pro[temp_i].localPosition;
						temp_pos.x = temp_play_new_v_x_6;
						Viewer.Game_Point_Gift_Pro[temp_i].localPosition = temp_pos;
					}
				}
			}
			temp_i_2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(temp_Tmp_d, "Type"));
			{
				// Type 1 gets one target, and Types 2 and 3 share another. Any other Type keeps
				// this default, so the icon flies to the zero vector.
				Vector3 temp_target_v = default(Vector3);
				int temp_type_case = temp_i_2;
				if (temp_type_case == 1) temp_target_v = new Vector3(5.85718f, 0.130048f, -17.5f);
				else if (temp_type_case == 2) temp_target_v = new Vector3(5.530556f, 4.681727f, -17.5f);
				else if (temp_type_case == 3) temp_target_v = new Vector3(5.530556f, 4.681727f, -17.5f);
				Game_Point_Gift_v[temp_i].x = temp_target_v.x;
				Game_Point_Gift_v[temp_i].y = temp_target_v.y;
				Game_Point_Gift_v[temp_i].z = temp_target_v.z;
			}
		}
	}

	/// <summary>
	/// Posts Done, then waits 0.8 s for the hide animation. With three gifts the icons leave one
	/// after another, about 0.6 s each, so the click layer is restored after roughly 2.6 s.
	/// </summary>
	private System.Collections.IEnumerator buttonSure()
	{


		if ( r_flag == true)
		{
			r_flag = false;
			DynamicObject eevent = new DynamicObject();
			Reflect.setField(eevent, "EventType", "click");
			Reflect.setField(eevent, "EventNode", "GameMenu");
			Reflect.setField(eevent, "EventFrom", "UIPointGift");
			Reflect.setField(eevent, "EventThingsName", "Done");
			Reflect.setField(eevent, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eevent);
			((Component)Viewer.Game_Point_Gift_child).animation.Play(((string) ("function_Hide")));
			yield return new WaitForSeconds(0.8f);
			for (int temp_i = 0; temp_i < array_length; temp_i++)
			{
				// Yielding the started coroutine makes each icon's removal finish before the next
				// one begins.
				yield return(StartCoroutine_Auto(HxTransRemove(temp_i)));
				yield return new WaitForSeconds(0.2f);
			}
			ClickLayer.NowClickLayer = old_layer;
			// The string C_GameGift names the control to tear down for whoever handles
			// On_Destory_Control.
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_GameGift");
		}
	}


	/// <summary>
	/// Tweens icon num toward its stored target over 0.5 s. After 0.4 s, before the tween has run
	/// out, it moves the icon to y = -30.
	/// </summary>
	public virtual System.Collections.IEnumerator HxTransRemove(int num)
	{
		TweenPositionObject position2 = new TweenPositionObject();
		position2.tweenValue = Game_Point_Gift_v[num];
		position2.totalTime = 0.5f;
		UnityTween Play = ((UnityTween)((Component)Viewer.Game_Point_Gift_Pro[num]).GetComponent("UnityTween"));
		Play.TweenPosition(position2);
		yield return new WaitForSeconds(0.4f);
		float temp_Player_NewPos_X;
		{
			Vector3 temp_pos;
			temp_Player_NewPos_X = -30;
			temp_pos = Viewer.Game_Point_Gift_Pro[num].localPosition;
			temp_pos.y = temp_Player_NewPos_X;
			Viewer.Game_Point_Gift_Pro[num].localPosition = temp_pos;
		}
	}
}
