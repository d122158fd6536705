/*
 * Drives one card in the discount list. It keeps the card's goods id and its position in the list.
 * Set_Item_Data fills the card's picture, texts, timer and effect node from one goods entry. The
 * Set_Refresh_Content and Refresh_time broadcasts on Msger carry whole arrays, and each card reads
 * only the entry at its own index. Clicks on the picture or the buy button post main_on_event
 * carrying the stored id.
 */
using System;
using UnityEngine;

[Serializable]
public class M_DiscountStoreItem : MonoBehaviour
{
	public V_DiscountStore Viewer;
	
	public NotificationCenter Msger;
	
	public System.Collections.ArrayList AllItems;
	
	/// <summary>
	/// Set by Set_Item_Data and sent as EventParam on either button click.
	/// </summary>
	private object ItemId;
	
	/// <summary>
	/// Set by Set_Item_Data. It selects which entry of a broadcast array belongs to this card.
	/// </summary>
	private int index;
	
	private object ItemNums;
	
	public virtual void  Start()
	{
		AddEventListeners();
	}
	
	public virtual void  AddEventListeners()
	{
		Msger.AddObserver(this, "Set_Refresh_Content");
		Msger.AddObserver(this, "Refresh_time");
		this.Viewer.HashMap["itemPic"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["buyBtn"].Button.AddObserver(this, "on_release");
	}
	
	public virtual void  on_release(Notification e)
	{
		haxe.lang.DynamicObject send_obj = new haxe.lang.DynamicObject();
		Reflect.setField(send_obj, "EventType", "click");
		// The buy button asks for the buy page and the picture asks for tips. Both send the same
		// id.
		if (e.data == this.Viewer.HashMap["buyBtn"].GameObj)
		{
			Reflect.setField(send_obj, "EventNode", "DiscountShop");
			Reflect.setField(send_obj, "EventFrom", "UIDiscountShop");
			Reflect.setField(send_obj, "EventThingsName", "buyPage");
			Reflect.setField(send_obj, "EventParam", this.ItemId);
		}
		
		if (e.data == this.Viewer.HashMap["itemPic"].GameObj)
		{
			Reflect.setField(send_obj, "EventNode", "DiscountShop");
			Reflect.setField(send_obj, "EventFrom", "UIDiscountShop");
			Reflect.setField(send_obj, "EventThingsName", "showTips");
			Reflect.setField(send_obj, "EventParam", this.ItemId);
		}
		
		// The post happens after both checks, so a click that matches neither button still sends
		// an object with only EventType set.
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", send_obj);
	}
	
	public virtual void  Set_Item_Data(int num, haxe.lang.DynamicObject e)
	{
		index = num;
		UnityEngine.GameObject buybtn = Viewer.HashMap["buyBtn"].GameObj;
		UnityEngine.GameObject pic = Viewer.HashMap["itemPic"].GameObj;
		UnityEngine.GameObject timeText = Viewer.HashMap["timeText"].GameObj;
		UnityEngine.GameObject nameText = Viewer.HashMap["nameText"].GameObj;
		UnityEngine.GameObject numText = Viewer.HashMap["numText"].GameObj;
		UnityEngine.GameObject priceText = Viewer.HashMap["priceText"].GameObj;
		UnityEngine.GameObject disPriceText = Viewer.HashMap["discountText"].GameObj;
		UnityEngine.GameObject effectShowNode = Viewer.HashMap["effectShow"].GameObj;
		// An "isshow" of 1 places the effect node at y = 0. Any other value moves it to y = -20.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e, "isshow"), 1))
		{
			UnityEngine.Vector3 tempVector = effectShowNode.transform.localPosition;
			tempVector.y = 0;
			effectShowNode.transform.localPosition = tempVector;
		}
		else
		{
			UnityEngine.Vector3 tempVector = effectShowNode.transform.localPosition;
			tempVector.y = -20;
			effectShowNode.transform.localPosition = tempVector;
		}
		
		ItemId = Reflect.field(e, "id");
		pic_position_set(pic, (haxe.lang.DynamicObject) Reflect.field(e, "point"));
		set_gameobject_text_contents(nameText, (System.String) Reflect.field(e, "name"), (System.String) Reflect.field(e, "nameColor"));
		set_gameobject_text_contents(priceText, Reflect.field(e, "oldprice") + "", "");
		set_gameobject_text_contents(disPriceText, Reflect.field(e, "newprice") + "", "");
		set_gameobject_text_contents(numText, Reflect.field(e, "num") + "", "");
		System.String time = null;
		// A "lefttime" of -1 shows a fixed label with no number. Any other value is appended after
		// the prefix as it is.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e, "lefttime"), -1))
			time = "倒计时：永久";
		else time = "倒计时：" + Reflect.field(e, "lefttime");
		Viewer.HashMap["timeText"].text.text = time;
	}
	
	public virtual void  set_gameobject_text_contents(UnityEngine.GameObject obj, System.String text_s, System.String color)
	{
		TextMesh _set_text = null;
		_set_text = (TextMesh) obj.GetComponent(typeof(TextMesh));
		_set_text.text = text_s;
	}
	
	public virtual void  pic_position_set(UnityEngine.GameObject obj, haxe.lang.DynamicObject p)
	{
		The_2D_Tile_Sprite_MeshUV uv_set = (The_2D_Tile_Sprite_MeshUV) obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		uv_set.SpriteX = System.Convert.ToSingle(Reflect.field(p, "X"));
		uv_set.SpriteY = System.Convert.ToSingle(Reflect.field(p, "Y"));
		uv_set.set_mesh_uv();
	}
	
	public virtual void  Set_Refresh_Content(Notification e)
	{
		object data = e.data;
		System.Double __temp_set0 = HxArray.getLength((Array) data);
		// The loop runs over the whole array but acts only when i equals index. If index is past
		// the end, the card keeps its old data.
		for (int i = 0; i < __temp_set0; i++)
		{
			if (index == i)
			{
				Set_Item_Data(i, (haxe.lang.DynamicObject) HxArray.getChildByIndex((Array) data, i));
			}
		}
	}
	
	public virtual void  Refresh_time(Notification e)
	{
		object TNm = e.data;
		System.Double __temp_set1 = HxArray.getLength((Array) TNm);
		for (int i2 = 0; i2 < __temp_set1; i2++)
		{
			if (index == i2)
			{
				// The refreshed timer text is wrapped in a fixed colour by ColorFont, whereas
				// Set_Item_Data writes it without colour.
				Viewer.HashMap["timeText"].text.text = ColorFont.getColorText("#692f0b", "倒计时：" + HxArray.getChildByIndex((Array) TNm, i2));
			}
		}
	}
}
