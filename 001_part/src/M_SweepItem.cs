/*
 * Shows one entry of a sweep list: it writes the entry's icon, name, address, exp and level into
 * viewer parts, and reports a tap as that entry's index. SweepitemInit fills the entry from data
 * it is given. The shared Msger can also refill it: an "initItemList" notification stores the full
 * list in AllItem, and a later "initItemContent" notification picks this entry's element by index.
 * Each field is read by name from a dynamic object and coerced to the expected type before use.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class M_SweepItem : MonoBehaviour
{
	public V_Sweep Viewer;

	public NotificationCenter Msger;

	/// <summary>
	/// The data last passed to SweepitemInit; initItemContent does not update it.
	/// </summary>
	private haxe.lang.DynamicObject param;

	/// <summary>
	/// This entry's position in the list; it is sent with "setSelectNum" and used to pick this
	/// entry's element in initItemContent.
	/// </summary>
	private int index;

	public ArrayList AllItem;

	/// <summary>
	/// Observers are added to Msger before the button listener, so both list notifications reach
	/// this entry from its first frame.
	/// </summary>
	public virtual void Start()
	{
		this.Msger.AddObserver(this, "initItemList");
		this.Msger.AddObserver(this, "initItemContent");
		this.AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		this.Viewer.HashMap["BtnBox"].Button.AddObserver(this, "on_release");
	}

	/// <summary>
	/// parentObj is not used; content is drawn at once from para.
	/// </summary>
	public virtual void SweepitemInit(haxe.lang.DynamicObject para, int inx, GameObject parentObj)
	{
		M_SweepItem m_SweepItem = this;
		this.index = inx;
		this.param = para;
		m_SweepItem.setItemContent(this.param);
	}

	/// <summary>
	/// Posts this entry's index so the listener on Msger knows which entry was tapped.
	/// </summary>
	public virtual void on_release(Notification e)
	{
		this.Msger.PostNotification(this, "setSelectNum", this.index);
	}

	/// <summary>
	/// Each field is read from the dynamic object, coerced when it is not already the target type,
	/// then handed to a setter. The "icon" object must carry X and Y for pic_position_set.
	/// </summary>
	private void setItemContent(haxe.lang.DynamicObject par)
	{
		haxe.lang.DynamicObject item = par;
		M_SweepItem iconOwner = this;
		GameObject gameObject = this.Viewer.HashMap["ItemPic"].GameObj;
		object icon = Reflect.field(item, "icon");
		if (icon is haxe.lang.DynamicObject)
		{
		}
		else
		{
			icon = RuntimeServices.Coerce(icon, typeof(haxe.lang.DynamicObject));
		}
		iconOwner.pic_position_set(gameObject, (haxe.lang.DynamicObject)icon);
		M_SweepItem nameOwner = this;
		TextMesh nameMesh = this.Viewer.HashMap["ItemName"].text;
		object itemName = Reflect.field(item, "itemName");
		if (itemName is string)
		{
		}
		else
		{
			itemName = RuntimeServices.Coerce(itemName, typeof(string));
		}
		string nameText = (string)itemName;
		object nameColor = Reflect.field(item, "nameColor");
		if (nameColor is string)
		{
		}
		else
		{
			nameColor = RuntimeServices.Coerce(nameColor, typeof(string));
		}
		nameOwner.set_gameobject_text_contents(nameMesh, nameText, (string)nameColor);
		M_SweepItem addressOwner = this;
		TextMesh addressMesh = this.Viewer.HashMap["Address"].text;
		object address = Reflect.field(item, "address");
		if (address is string)
		{
		}
		else
		{
			address = RuntimeServices.Coerce(address, typeof(string));
		}
		string addressText = (string)address;
		object addressColor = Reflect.field(item, "addressColor");
		if (addressColor is string)
		{
		}
		else
		{
			addressColor = RuntimeServices.Coerce(addressColor, typeof(string));
		}
		addressOwner.set_gameobject_text_contents(addressMesh, addressText, (string)addressColor);
		M_SweepItem expOwner = this;
		TextMesh expMesh = this.Viewer.HashMap["Exp"].text;
		object exp = Reflect.field(item, "exp");
		if (exp is string)
		{
		}
		else
		{
			exp = RuntimeServices.Coerce(exp, typeof(string));
		}
		// Exp and level get an empty colour, so set_gameobject_text_contents writes their text
		// with no colour markup.
		expOwner.set_gameobject_text_contents(expMesh, (string)exp, string.Empty);
		M_SweepItem levelOwner = this;
		TextMesh levelMesh = this.Viewer.HashMap["Leveltext"].text;
		object level = Reflect.field(item, "level");
		if (level is string)
		{
		}
		else
		{
			level = RuntimeServices.Coerce(level, typeof(string));
		}
		levelOwner.set_gameobject_text_contents(levelMesh, (string)level, string.Empty);
		Transform transform = this.Viewer.HashMap["PicTag"].GameObj.transform;
		Vector3 localPosition;
		// A truthy "sp" moves the PicTag object to local z 9; any other value, including a missing
		// field, moves it to z -30. Only z changes; x and y are kept.
		if (RuntimeServices.ToBool(Reflect.field(item, "sp")))
		{
			int depth = 9;
			localPosition = ((Component)transform).transform.localPosition;
			float z;
			localPosition.z = (z = depth);
			Vector3 newPosition;
			((Component)transform).transform.localPosition = (newPosition = localPosition);
		}
		else
		{
			int depth = -30;
			localPosition = ((Component)transform).transform.localPosition;
			float z;
			localPosition.z = (z = depth);
			Vector3 newPosition;
			((Component)transform).transform.localPosition = (newPosition = localPosition);
		}
	}

	public virtual void set_gameobject_text_contents(TextMesh TextMesh_p, string text_s, string color)
	{
		// An empty colour means plain text; any other value is passed as the quality name to
		// ColorFont.getColorTextByQuality.
		if (color == string.Empty)
		{
			TextMesh_p.text = text_s;
		}
		else
		{
			TextMesh_p.text = ColorFont.getColorTextByQuality(color, text_s);
		}
	}

	/// <summary>
	/// Sets the tile sprite's SpriteX and SpriteY from p's X and Y, then calls set_mesh_uv so the
	/// mesh uses the new coordinates.
	/// </summary>
	public virtual void pic_position_set(GameObject GameObj, haxe.lang.DynamicObject p)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)(object)GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		the_2D_Tile_Sprite_MeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(p, "X"));
		the_2D_Tile_Sprite_MeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(p, "Y"));
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
	}

	public virtual void initItemList(Notification e)
	{
		M_SweepItem m_SweepItem = this;
		object data = e.data;
		if (data is ArrayList)
		{
		}
		else
		{
			data = RuntimeServices.Coerce(data, typeof(ArrayList));
		}
		m_SweepItem.AllItem = (ArrayList)data;
	}

	public virtual void initItemContent(Notification e)
	{
		object data = e.data;
		// AllItem must already be set by an "initItemList" notification, or reading Count fails.
		// Example: index 2 with 3 stored items passes the check, and element 2 of e.data is used.
		if (this.index <= this.AllItem.Count)
		{
			object list = data;
			if (list is Array)
			{
			}
			else
			{
				list = RuntimeServices.Coerce(list, typeof(Array));
			}
			object child = HxArray.getChildByIndex((Array)list, this.index);
			// Elements with no icon are skipped, so the entry keeps its earlier content.
			if (!RuntimeServices.EqualityOperator(Reflect.field(child, "icon"), null))
			{
				M_SweepItem m_SweepItem = this;
				object childObject = child;
				if (childObject is haxe.lang.DynamicObject)
				{
				}
				else
				{
					childObject = RuntimeServices.Coerce(childObject, typeof(haxe.lang.DynamicObject));
				}
				m_SweepItem.setItemContent((haxe.lang.DynamicObject)childObject);
			}
		}
	}
}
