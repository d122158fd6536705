using UnityEngine;
using System;
using System.Collections;
using haxe.lang;
using Boo.Lang.Runtime;

/// <summary>
/// Lays out the market's items (scene version) in pages of twelve, two columns by six rows, from
/// StartPoint, and fills each from an item {ItemId, point{X,Y}, Level, IteamName, IteamNameColor,
/// IteamPrice}: its picture and buy button (Market_Buy_Btn) carry the ItemId.
/// </summary>
[Serializable]
public class Market_cut_set : MonoBehaviour
{
	public ArrayList AllItems = null;
	public Transform Market_Item = null;
	public Transform StartPoint = null;
	[NonSerialized]
	private static float V_length = 2.027227f;
	[NonSerialized]
	private static float H_length = 0.892574f;
	[NonSerialized]
	private static float page_length = 6.226563f;
	[NonSerialized]
	private static int page_has_num = 12;
	/// <summary>
	/// Sprite rows of the level tag: levels 1-5 and 6-10 share five rows in two columns.
	/// </summary>
	[NonSerialized]
	private static int[] arry_float = { 279, 302, 325, 346, 368 };

	/// <summary>
	/// Replaces the item list with ItemsNums new copies of Market_Item; item 13 is on page 2, left
	/// column, first row.
	/// </summary>
	public virtual void Create_all_Ietm(int ItemsNums)
	{
		if (AllItems != null)
		{
			for (int i = 0; i < AllItems.Count; i++)
			{
				UnityEngine.Object.Destroy(((Transform)AllItems[i]).gameObject);
			}
		}
		AllItems = new ArrayList();
		for (int i = 0; i < ItemsNums; i++)
		{
			Vector3 item_position = StartPoint.position;
			item_position.x += (i / page_has_num) * page_length + (i % page_has_num % 2) * V_length;
			item_position.y -= (i % page_has_num / 2) * H_length;
			Transform item_transform = UnityEngine.Object.Instantiate(Market_Item, item_position, Quaternion.identity) as Transform;
			item_transform.parent = transform;
			item_transform.gameObject.name = "Market_cut_item" + i;
			AllItems.Add(item_transform);
		}
	}

	/// <summary>
	/// Shows the first ItemsNums items (z 2) and parks the rest behind (z 50); none is made or
	/// destroyed, so a category longer than the list shows only what exists.
	/// </summary>
	public virtual void Create_Ietm(int ItemsNums)
	{
		for (int i = 0; i < AllItems.Count; i++)
		{
			Transform item_transform = (Transform)AllItems[i];
			Vector3 tmp = item_transform.localPosition;
			tmp.z = i < ItemsNums ? 2 : 50;
			item_transform.localPosition = tmp;
		}
	}

	public virtual void Set_Item_Data(int num, DynamicObject item)
	{
		if (num >= AllItems.Count)
		{
			return;
		}
		Transform item_transform = (Transform)AllItems[num];
		GameObject item_pic = item_transform.FindChild("Market_Item_pic").gameObject;
		((Market_Buy_Btn)item_pic.GetComponent("Market_Buy_Btn")).ItemId = Reflect.field(item, "ItemId");
		((Market_Buy_Btn)item_transform.FindChild("Market_buy_btn").GetComponent("Market_Buy_Btn")).ItemId = Reflect.field(item, "ItemId");
		The_2D_Tile_Sprite_MeshUV pic = (The_2D_Tile_Sprite_MeshUV)item_pic.GetComponent("The_2D_Tile_Sprite_MeshUV");
		pic.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(item, "point"), "X"));
		pic.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(item, "point"), "Y"));
		pic.set_mesh_uv();
		((TextMesh)item_transform.FindChild("Market_item_name_text").GetComponent(typeof(TextMesh))).text = ColorFont.getColorTextByQuality((string)Reflect.field(item, "IteamNameColor"), (string)Reflect.field(item, "IteamName"));
		((TextMesh)item_transform.FindChild("Market_item_price_text").GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(Reflect.field(item, "IteamPrice"), string.Empty);
		GameObject level_tag = item_transform.FindChild("Market_item_level_tag").gameObject;
		if (RuntimeServices.ToBool(Reflect.field(item, "Level")))
		{
			type_tag(level_tag, RuntimeServices.UnboxInt32(Reflect.field(item, "Level")));
			set_gameobject_show_hide(level_tag, 1.133718f);
		}
		else
		{
			set_gameobject_show_hide(level_tag, -20f);
		}
	}

	/// <summary>
	/// Only local y changes.
	/// </summary>
	public virtual void set_gameobject_show_hide(GameObject obj, float _p)
	{
		Vector3 temp_bg = obj.transform.localPosition;
		temp_bg.y = _p;
		obj.transform.localPosition = temp_bg;
	}

	/// <summary>
	/// Levels 1-5 use column 441, 6-10 column 477; any other level a fixed fallback cell.
	/// </summary>
	public virtual void type_tag(GameObject obj, int t)
	{
		The_2D_Tile_Sprite_MeshUV iconMeshUV = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		if (t >= 1 && t <= 10)
		{
			iconMeshUV.SpriteX = t > 5 ? 477 : 441;
			iconMeshUV.SpriteY = arry_float[(t - 1) % 5];
		}
		else
		{
			iconMeshUV.SpriteX = 477;
			iconMeshUV.SpriteY = 258;
		}
		iconMeshUV.set_mesh_uv();
	}
}
