/*
 * Builds a scrollable list of skill items once, from the array in EventParam of the first
 * on_HxSkillExplain_Init notification whose EventThingsName is "Init". Each item is instantiated
 * from SkillExplainItem, stacked EachTipDis apart on y from StartPoint, and filled with its icon,
 * name, target and effect text. The total stacked height then sets the Slip end edge and
 * initialises SlipScrollBar. A separate notification stores a skill name, and set_skill_show_pos
 * later scrolls to the item with that name.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using haxe.lang;
[Serializable]
public class GatherHero_SkillExplain_CreateList : MonoBehaviour
{
	public Transform SkillExplainItem;
	public GameObject SkillListParentObj;
	public GameObject StartPoint;
	public GameObject SlipEndtPoint;
	public GameObject SlipScrollBar;
	private float EachTipDis;
	private bool HasInit;
	/// <summary>
	/// Holds the name of the skill to scroll to; an empty string means no request is pending.
	/// </summary>
	private string SkillWishToShow = string.Empty;
	private int SkillTotalNum;
	private ArrayList SkillArr;
	private Slip _slip;
	
	public GatherHero_SkillExplain_CreateList()
	{
		// Sets the vertical gap between items, which is also the step passed when bringing an item
		// into view.
		EachTipDis = 0.8f;
		SkillArr = new ArrayList();
	}
	
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxSkillExplain_Init");
		NotificationCenter.DefaultCenter().AddObserver(this,"gather_hero_set_skill_wish_to_show");
		_slip = (Slip)transform.GetComponent(typeof(Slip));
	}
	
	public virtual void gather_hero_set_skill_wish_to_show(Notification e)
	{
		object _strName = e.data;
		if (_strName is string)
		{
			
		}
		else
		{
			_strName = RuntimeServices.Coerce(_strName, typeof(string));
		}
		
		string strName = (string)_strName;
		SkillWishToShow = strName;
	}
	
	public virtual void on_HxSkillExplain_Init(Notification e)
	{
		// HasInit is set before the list is built, so every later Init notification is ignored,
		// even one carrying new data.
		if (HasInit)
		{
			return ;
		}
		
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"), "Init"))
		{
			return ;
		}
		
		HasInit = true;
		object Col = Reflect.field(e.data,"EventParam");
		object colArray = Col;
		if (Col is Array)
		{
			
		}
		else
		{
			colArray = RuntimeServices.Coerce(colArray, typeof(Array));
		}
		
		SkillTotalNum = HxArray.getLength((Array)colArray);
		The_2D_Tile_Sprite_MeshUV SkillExplainItem_Head = null;
		DynamicObject icon_pos = new DynamicObject();
		TextWarp col_str = null;
		_slip.reset_page_pos();
		float to_add_dis = 0f;
		Vector3 skillPos = StartPoint.transform.position;
		int i = 0;
		// Example: three skills place items at StartPoint.y, +0.8 and +1.6, and to_add_dis ends at
		// 2.4.
		for (; i < SkillTotalNum; i++)
		{
			object itemArray = Col;
			if (Col is Array)
			{
				
			}
			else
			{
				itemArray = RuntimeServices.Coerce(itemArray, typeof(Array));
			}
			
			object _data = HxArray.getChildByIndex((Array)itemArray, i);
			if (_data is DynamicObject)
			{
				
			}
			else
			{
				_data = RuntimeServices.Coerce(_data, typeof(DynamicObject));
			}
			
			DynamicObject singleData = (DynamicObject)_data;
			// Each entry must provide Map (with X and Y for the icon sprite), Name, Target and
			// Effect. Entry, Map and text values that are not already the expected types are
			// coerced.
			object _map = Reflect.field(singleData,"Map");
			if (_map is DynamicObject)
			{
				
			}
			else
			{
				_map = RuntimeServices.Coerce(_map, typeof(DynamicObject));
			}
			
			icon_pos = (DynamicObject)_map;
			Transform tempSkillExplainItem = (Transform)UnityEngine.Object.Instantiate(SkillExplainItem);
			tempSkillExplainItem.transform.position = skillPos;
			// The parent is assigned after the world position, and Unity keeps that world position
			// when reparenting under SkillListParentObj.
			tempSkillExplainItem.parent = SkillListParentObj.transform;
			SkillExplainItem_Head = (The_2D_Tile_Sprite_MeshUV)tempSkillExplainItem.FindChild("SkillExplainItem_HeroHead").GetComponent("The_2D_Tile_Sprite_MeshUV");
			SkillExplainItem_Head.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(icon_pos,"X"));
			SkillExplainItem_Head.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(icon_pos,"Y"));
			SkillExplainItem_Head.set_mesh_uv();
			object _name = Reflect.field(singleData,"Name");
			if (_name is string)
			{
				
			}
			else
			{
				_name = RuntimeServices.Coerce(_name, typeof(string));
			}
			
			string skillName = (string)_name;
			TextMesh SkillExplainItem_Skill_Name = (TextMesh)tempSkillExplainItem.FindChild("SkillExplainItem_Text_Name").GetComponent(typeof(TextMesh));
			SkillExplainItem_Skill_Name.text = skillName;
			TextMesh SkillExplainItem_Skill_Target = (TextMesh)tempSkillExplainItem.FindChild("SkillExplainItem_Text_Target").GetComponent(typeof(TextMesh));
			object Target = Reflect.field(singleData,"Target");
			if (Target is string)
			{
				
			}
			else
			{
				Target = RuntimeServices.Coerce(Target, typeof(string));
			}
			
			SkillExplainItem_Skill_Target.text = (string)Target;
			col_str = (TextWarp)tempSkillExplainItem.FindChild("SkillExplainItem_Text_Effect").GetComponent("TextWarp");
			TextWarp colstr_effect = col_str;
			object Effect = Reflect.field(singleData,"Effect");
			if (Effect is string)
			{
				
			}
			else
			{
				Effect = RuntimeServices.Coerce(Effect, typeof(string));
			}
			
			// The raw effect text goes into or_text, and fomat_text is called afterwards to lay it
			// out.
			colstr_effect.or_text = (string)Effect;
			col_str.fomat_text();
			skillPos.y += EachTipDis;
			to_add_dis += EachTipDis;
			// Items are stored in creation order so that set_skill_show_pos can index them from 0
			// to SkillTotalNum - 1.
			SkillArr.Add(tempSkillExplainItem);
		}
		
		// The end edge is the stacked height plus a 0.4 margin; with three skills that is 2.4 +
		// 0.4 = 2.8.
		_slip.set_end_edge_pos_dis(new Vector3(0, to_add_dis + 0.4f, 0));
		// Sends the total length, the visible span between StartPoint and SlipEndtPoint, and
		// direction 1 (the y axis). These are the three values that a scroll_bar_init receiver
		// such as GatherHero_Scroll_Bar reads.
		object[] _oData = new object[3];
		_oData[0] = to_add_dis;
		_oData[1] = Mathf.Abs(SlipEndtPoint.transform.position.y - StartPoint.transform.position.y);
		_oData[2] = 1;
		SlipScrollBar.SendMessage("scroll_bar_init",_oData);
		NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","GatherHero_SkillExplain_List_Show_Area");
	}
	
	/// <summary>
	/// Resets the Slip, then asks it to show the first item whose name text equals SkillWishToShow.
	/// The request is cleared only on a match, so an unmatched name stays pending for the next
	/// call. Call this only after the list is built, because it walks SkillArr.
	/// </summary>
	public virtual void set_skill_show_pos()
	{
		_slip.reset_page_pos();
		if (!SkillWishToShow.Equals(string.Empty))
		{
			int i = 0;
			while (i < SkillTotalNum){
				Transform _singleSkill = SkillArr[i] as UnityEngine.Transform;
				Transform singleSkill_name = _singleSkill.Find("SkillExplainItem_Text_Name");
				TextMesh single_col_str = (TextMesh)singleSkill_name.GetComponent(typeof(TextMesh));
				string str_name = single_col_str.text;
				if (str_name.Equals(SkillWishToShow))
				{
					_slip.set_obj_in_slipback_show(_singleSkill.gameObject,EachTipDis);
					SkillWishToShow = string.Empty;
					break;
				}
				i++;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
