/*
 * Controls one reward row in the service-pack list. create_item fills the description and award
 * texts from an info object, styles the gain button from its State and decides whether the award
 * text is clickable. Clicks on either button become "main_on_event" notifications carrying the
 * row's Id, unless the list is being dragged at that moment.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_ServicePacks_RewardsItem : MonoBehaviour
{
	private Slip _slip;

	private object itemRewardId;

	private string ContenThingsName;

	public V_ServicePacks_RewardsItem Viewer;

	public NotificationCenter Msger;

	public M_ServicePacks_RewardsItem()
	{
	}

	public virtual void Start()
	{
		init();
	}

	private void init()
	{
		Viewer.HashMap["GainBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["ContentBtn"].Button.AddObserver(this, "on_release");
	}

	/// <summary>
	/// Keeps the drag area so that on_release can ignore touches that end a scroll. Concatenating
	/// with an empty string turns non-string Request and Award values into text.
	/// </summary>
	public virtual void create_item(Slip drag_back_obj, bool isClick, int type, object Info)
	{
		_slip = drag_back_obj;
		itemRewardId = Reflect.field(Info, "Id");
		Viewer.Description_Text.text = RuntimeServices.op_Addition(Reflect.field(Info, "Request"), string.Empty) as string;
		Viewer.HashMap["ContentBtn"].text.text = RuntimeServices.op_Addition(Reflect.field(Info, "Award"), string.Empty) as string;
		Viewer.HashMap["ContentBtn"].text.color = Viewer.Description_Text.color = new Color(1f, 1f, 0f, 1f);
		object obj = Reflect.field(Info, "State");
		// Only IN_PROGRESS and COMPLETED restyle the gain button. Other states leave the button as
		// the previous use of this row left it.
		if (RuntimeServices.EqualityOperator(obj, "IN_PROGRESS"))
		{
			Viewer.HashMap["GainBtn"].Button.MyClickLayer = 0;
			Item_Gain_Button_Statu(Viewer.HashMap["GainBtn"].GameObj, Viewer.HashMap["GainBtn"].text, false);
		}
		else if (RuntimeServices.EqualityOperator(obj, "COMPLETED"))
		{
			Viewer.HashMap["GainBtn"].Button.MyClickLayer = 1;
			Item_Gain_Button_Statu(Viewer.HashMap["GainBtn"].GameObj, Viewer.HashMap["GainBtn"].text, true);
		}
		// Type 0 makes the award text send "CheckVIPInfo", and any other type sends "CheckInfo". A
		// non-clickable row gets click layer 0 and keeps its old event name.
		if (isClick)
		{
			Viewer.HashMap["ContentBtn"].Button.MyClickLayer = 1;
			if (type == 0)
			{
				ContenThingsName = "CheckVIPInfo";
			}
			else
			{
				ContenThingsName = "CheckInfo";
			}
		}
		else
		{
			Viewer.HashMap["ContentBtn"].Button.MyClickLayer = 0;
		}
	}

	private void Item_Gain_Button_Statu(GameObject obj, TextMesh textObj, bool flag)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)(object)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		if (flag)
		{
			the_2D_Tile_Sprite_MeshUV.SpriteY = 70;
		}
		else
		{
			textObj.color = new Color(0.898f, 0.898f, 0.898f, 1f);
			the_2D_Tile_Sprite_MeshUV.SpriteY = 283;
		}
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
	}

	private void on_release(Notification e)
	{
		// A release while the drag area is sliding is treated as a scroll, not a click.
		if ((bool)_slip && _slip.back_is_sliping())
		{
			return;
		}
		object data = e.data;
		// Non-GameObject data is coerced before the cast, so both buttons can be compared by
		// reference.
		if (!(data is GameObject))
		{
			data = RuntimeServices.Coerce(data, typeof(GameObject));
		}
		GameObject gameObject = (GameObject)data;
		GameObject gameObject2 = gameObject;
		if (gameObject2 == Viewer.HashMap["GainBtn"].GameObj)
		{
			sendData("GainReward", itemRewardId);
		}
		else if (gameObject2 == Viewer.HashMap["ContentBtn"].GameObj)
		{
			sendData(ContenThingsName, itemRewardId);
		}
	}

	private void sendData(string EventThingsName, object EventParam = null)
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "ServicePacks");
		Reflect.setField(dynamicObject, "EventFrom", "UIServicePacks");
		Reflect.setField(dynamicObject, "EventThingsName", EventThingsName);
		Reflect.setField(dynamicObject, "EventParam", EventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}
}
