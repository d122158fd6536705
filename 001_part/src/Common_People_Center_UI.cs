/*
 * Runs the centre panel that shows one hero's six equipment slots and stats, driven by
 * NotificationCenter messages registered in Awake. An on_HxPeoplePropertyCenter message with
 * EventNode Bag or Strengthen hands its EventParam to HxBagFrameAccept_EquipInit, which fills each
 * of the six AllCenterEq_Btn slots from the Equip array and then broadcasts the name, level and
 * eight stat values to child text components. Show and Hide messages play the window animations
 * and switch the slot layers for the Bag view, and a Hide also destroys the object tagged
 * Game_people_Center. Other handlers shift two children horizontally and move the select_p_center
 * marker onto a slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using haxe.lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Common_People_Center_UI : MonoBehaviour
{
	/// <summary>
	/// Must hold at least six slot buttons; the layer, fill and select code index it from 0 to 5
	/// with no bounds checks.
	/// </summary>
	public Transform[] AllCenterEq_Btn;

	private Common_Param_function my_Common;

	public Transform select_p_center;

	public Common_People_Center_UI()
	{
	}

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeoplePropertyCenter");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeopleCenterShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "reset_game_people_center_position_x");
		my_Common = Common_Param_function.Instance();
	}

	/// <summary>
	/// Moves the button strip and the property background to the same world x taken from a boxed
	/// float, keeping y and z; each copy-edit-assign is needed because position returns a Vector3
	/// copy.
	/// </summary>
	public virtual void reset_game_people_center_position_x(Notification e)
	{
		float to_x = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(e.data);
		Transform tmp_t = transform.Find("People_Property_Center_button");
		Vector3 v3 = tmp_t.transform.position;
		v3.x = to_x;
		tmp_t.transform.position = v3;
		Transform tmp_t2 = transform.Find("People_Property_Center_property_Back");
		Vector3 v4 = tmp_t2.transform.position;
		v4.x = to_x;
		tmp_t2.transform.position = v4;
	}

	/// <summary>
	/// Bag maps to menu_f 1 and Strengthen to menu_f 2; any other EventNode is ignored.
	/// </summary>
	public virtual void on_HxPeoplePropertyCenter(Notification e)
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), "Bag"))
		{
			HxBagFrameAccept_EquipInit((DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject)), 1);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), "Strengthen"))
		{
			HxBagFrameAccept_EquipInit((DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject)), 2);
		}
	}

	/// <summary>
	/// Sets the given layer on each slot's GuiButton, its GameObject, every direct child and each
	/// child's "bg" grandchild, so the whole slot moves to one layer together.
	/// </summary>
	public virtual void bag_set_bag_button_layer(int _layer)
	{
		for (int i = 0; i < 6; i++)
		{
			Common_frame_Button_Move southEast = (Common_frame_Button_Move)AllCenterEq_Btn[i].GetComponent("Common_frame_Button_Move");
			GuiButton guiButton = (GuiButton)AllCenterEq_Btn[i].GetComponent("GuiButton");
			guiButton.GUI2D = _layer;
			AllCenterEq_Btn[i].gameObject.layer = _layer;
			IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(AllCenterEq_Btn[i].transform);
			while (enumerator.MoveNext())
			{
				Transform transform = (Transform)enumerator.Current;
				transform.gameObject.layer = _layer;
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, transform);
				if ((bool)transform.Find("bg"))
				{
					transform.Find("bg").gameObject.layer = _layer;
					UnityScript.Lang.UnityRuntimeServices.Update(enumerator, transform);
				}
			}
		}
	}

	/// <summary>
	/// num -1 parks the marker at y -30; otherwise it sits at fixed offsets from the slot, e.g. a
	/// slot at (1.0, 2.0) puts it at (0.96115, 1.966977), with z unchanged.
	/// </summary>
	public virtual void center_set_select(int num)
	{
		if (num != -1)
		{
			float frame_x = AllCenterEq_Btn[num].position.x - 0.03885f;
			Vector3 pos_for_x = select_p_center.position;
			pos_for_x.x = frame_x;
			select_p_center.position = pos_for_x;
			float frame_y = AllCenterEq_Btn[num].position.y - 0.033023f;
			Vector3 pos_for_y = select_p_center.position;
			pos_for_y.y = frame_y;
			select_p_center.position = pos_for_y;
		}
		else
		{
			Vector3 parked_pos = select_p_center.position;
			parked_pos.y = -30f;
			select_p_center.position = parked_pos;
		}
	}

	/// <summary>
	/// Show plays Windows_Show and ends at once. Hide plays Windows_Hide and waits the clip's
	/// length so the animation can finish before the tagged panel object is destroyed. For the Bag
	/// view the slots use layer 9 while shown and layer 8 on hiding.
	/// </summary>
	public virtual IEnumerator on_HxPeopleCenterShowClose(Notification e)
	{
		object event_thingsname = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(event_thingsname, "Show"))
		{
			animation.Play("Windows_Show");
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), "Bag"))
			{
				bag_set_bag_button_layer(9);
			}
			yield break;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(event_thingsname, "Hide"))
		{
			animation.Play("Windows_Hide");
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), "Bag"))
			{
				bag_set_bag_button_layer(8);
			}
			yield return new UnityEngine.WaitForSeconds(animation["Windows_Hide"].clip.length);
			GameObject game_people_center = GameObject.FindWithTag("Game_people_Center");
			if ((UnityEngine.Object)game_people_center != (UnityEngine.Object)null)
			{
				UnityEngine.Object.DestroyImmediate(game_people_center);
			}
		}
	}

	/// <summary>
	/// Each of the six slots gets its own Equip entry but the same EmptyUV, which supplies the
	/// sprite for slots with no item; the text fill runs after all slots are set.
	/// </summary>
	public virtual void HxBagFrameAccept_EquipInit(DynamicObject _v, int menu_f)
	{
		object Equip = Reflect.field(_v, "Equip");
		for (int i = 0; i < 6; i++)
		{
			this.HxBagFrameAccept_Equip(i, (DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(Equip, typeof(Array)), i), typeof(DynamicObject)), (DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_v, "EmptyUV"), typeof(DynamicObject)), menu_f);
		}
		HxBagFrameAccept_Equip_TXT(_v);
	}

	/// <summary>
	/// The slot's sprite, its Level_Text label, press handler, drag controller and Arrow child must
	/// all exist; a truthy HeadPoint marks a filled slot, otherwise the slot is treated as empty.
	/// </summary>
	public virtual void HxBagFrameAccept_Equip(int num, DynamicObject _v, DynamicObject _emp, int menu_f)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)AllCenterEq_Btn[num].GetComponent("The_2D_Tile_Sprite_MeshUV");
		Transform transform = AllCenterEq_Btn[num].FindChild("Level_Text");
		TextMesh textMesh = (TextMesh)transform.GetComponent(typeof(TextMesh));
		Common_People_Center_Button_Down_RT common_People_Center_Button_Down_RT = (Common_People_Center_Button_Down_RT)AllCenterEq_Btn[num].GetComponent("Common_People_Center_Button_Down_RT");
		Common_frame_Button_Move common_frame_Button_Move_New = (Common_frame_Button_Move)AllCenterEq_Btn[num].GetComponent("Common_frame_Button_Move");
		Common_arrow_Combine common_arrow_Combine = (Common_arrow_Combine)AllCenterEq_Btn[num].FindChild("Arrow").GetComponent("Common_arrow_Combine");
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(_v, "HeadPoint")))
		{
			common_frame_Button_Move_New.BtnAllive = true;
			// In the Strengthen menu, filled slots cannot be dragged; this method never sets
			// BtnCanDrag back to true.
			if (menu_f == 2)
			{
				common_frame_Button_Move_New.BtnCanDrag = false;
			}
			DynamicObject dynamicObject = (DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_v, "HeadPoint"), typeof(DynamicObject));
			the_2D_Tile_Sprite_MeshUV.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "X"));
			the_2D_Tile_Sprite_MeshUV.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "Y"));
			the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
			// Combine is applied only when present, so a missing field keeps the arrow's previous
			// flag.
			if (Reflect.hasField(_v, "Combine"))
			{
				common_arrow_Combine.set_commbine_flag(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_v, "Combine")));
			}
			// Level 7 gives the text "+7" and lifts the label to y 0.1209023; level 0 clears the
			// text and moves the label to y -30.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(_v, "Level"), 0))
			{
				textMesh.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("+", Reflect.field(_v, "Level"));
				Vector3 label_pos = transform.localPosition;
				label_pos.y = 0.1209023f;
				transform.localPosition = label_pos;
			}
			else
			{
				textMesh.text = string.Empty;
				Vector3 label_pos = transform.localPosition;
				label_pos.y = -30f;
				transform.localPosition = label_pos;
			}
			// IsDeify picks the red text material, otherwise yellow, from the shared
			// Common_Param_function instance.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(_v, "IsDeify")))
			{
				((MeshRenderer)transform.GetComponent(typeof(MeshRenderer))).renderer.material = my_Common.get_text_color("Red");
			}
			else
			{
				((MeshRenderer)transform.GetComponent(typeof(MeshRenderer))).renderer.material = my_Common.get_text_color("Yellow");
			}
			// Id is passed on as a string; a non-string value is coerced first.
			object emp;
			common_People_Center_Button_Down_RT.set_Prop_param((string)(((emp = Reflect.field(_v, "Id")) is string) ? emp : Boo.Lang.Runtime.RuntimeServices.Coerce(emp, typeof(string))), num, menu_f);
		}
		else
		{
			// Empty slots are disabled and reported with id "0" and index -1.
			common_frame_Button_Move_New.BtnAllive = false;
			the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)AllCenterEq_Btn[num].GetComponent("The_2D_Tile_Sprite_MeshUV");
			the_2D_Tile_Sprite_MeshUV.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_emp, "X"));
			the_2D_Tile_Sprite_MeshUV.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_emp, "Y"));
			the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
			common_arrow_Combine.set_commbine_flag(0);
			Vector3 label_pos = transform.localPosition;
			label_pos.y = -30f;
			transform.localPosition = label_pos;
			textMesh.text = string.Empty;
			common_People_Center_Button_Down_RT.set_Prop_param("0", -1, menu_f);
		}
	}

	/// <summary>
	/// One text_args object is reused for every label; this works because BroadcastMessage calls
	/// its receivers synchronously, so each value is used before the fields are overwritten.
	/// </summary>
	public virtual void HxBagFrameAccept_Equip_TXT(DynamicObject _v)
	{
		DynamicObject text_args = new DynamicObject();
		Reflect.setField(text_args, "name", "People_Property_Center_name");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Name"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		DynamicObject quality_args = new DynamicObject();
		Reflect.setField(quality_args, "name", "People_Property_Center_name");
		Reflect.setField(quality_args, "Quality", Reflect.field(_v, "Color"));
		BroadcastMessage("set_MeshRenderer_gameobject", quality_args);
		// The level label receives Level with a fixed suffix appended.
		Reflect.setField(text_args, "name", "People_Property_Center_level");
		Reflect.setField(text_args, "num", Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(_v, "Level"), "级"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		// Stat labels 1 to 8 receive Health, Attack, Armor, Speed, Accuracy, Miss, Crit and
		// Ignore, in that order.
		Reflect.setField(text_args, "name", "People_Property_Center_property_num_1");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Health"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		Reflect.setField(text_args, "name", "People_Property_Center_property_num_2");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Attack"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		Reflect.setField(text_args, "name", "People_Property_Center_property_num_3");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Armor"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		Reflect.setField(text_args, "name", "People_Property_Center_property_num_4");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Speed"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		Reflect.setField(text_args, "name", "People_Property_Center_property_num_5");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Accuracy"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		Reflect.setField(text_args, "name", "People_Property_Center_property_num_6");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Miss"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		Reflect.setField(text_args, "name", "People_Property_Center_property_num_7");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Crit"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
		Reflect.setField(text_args, "name", "People_Property_Center_property_num_8");
		Reflect.setField(text_args, "num", Reflect.field(_v, "Ignore"));
		BroadcastMessage("set_TextMesh_gameobject", text_args);
	}

	public virtual void Main()
	{
	}
}
