/*
 * Fills one row of a list of gangs (tong) and turns its apply button into gang events. SetItemInfo
 * copies rank, id, name, camp, level, member count and button status from a DynamicObject into the
 * Viewer labels and caches rank, id and the applied flag. Start registers two string-named
 * observers: the button's click runs on_button_click, which posts a "main_on_event" notification
 * on the default center. A "TongItemBtnChange" notification on Msger updates the applied flag and
 * button text. The cached fields are only meaningful after SetItemInfo has run.
 */
using System;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_TongInitationTongItem : MonoBehaviour
{
	public V_TongInitationTongItem Viewer;

	public NotificationCenter Msger;

	private string tongName;

	/// <summary>
	/// Gang id copied from "GangId" and sent back as the "GangId" event parameter on each click.
	/// </summary>
	private int tongId;

	/// <summary>
	/// Rank from "Rank", shown in the ranking label. It also picks out which item a
	/// TongItemBtnChange broadcast refers to.
	/// </summary>
	private int tongRank;

	/// <summary>
	/// Button state from "BtnStatus" or a later "Status". It picks the button text and the Operate
	/// value sent on click.
	/// </summary>
	private bool hasApplied;

	public M_TongInitationTongItem()
	{
	}

	public virtual void Start()
	{
		M_TongInitationTongItem mTongInitationTongItem = this;
		mTongInitationTongItem.init();
		mTongInitationTongItem.AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		// The observer name must match the method name exactly, because the notification center
		// calls these private handlers by string.
		Viewer.BtnMove.AddObserver(this, "on_button_click");
		Msger.AddObserver(this, "TongItemBtnChange");
	}

	private void init()
	{
	}

	/// <summary>
	/// Msger delivers this to every row listening on it, so only the row whose cached rank equals
	/// the message's "Rank" changes. Two rows sharing a rank would both update.
	/// </summary>
	private void TongItemBtnChange(Notification e)
	{
		M_TongInitationTongItem mTongInitationTongItem = this;
		object data = e.data;
		if (!(data is DynamicObject))
		{
			// Payloads that are not already DynamicObject go through Boo coercion before the cast,
			// so the cast below relies on the coercion succeeding.
			data = global::Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(DynamicObject));
		}
		DynamicObject info = (DynamicObject)data;
		int rank = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(info, "Rank"));
		if (rank == tongRank)
		{
			hasApplied = global::Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(info, "Status"));
			mTongInitationTongItem.setApplyBtnText(hasApplied);
		}
	}

	/// <summary>
	/// The same text is written twice, to the foreground label in one colour and to the background
	/// label in another.
	/// </summary>
	private void setApplyBtnText(bool state)
	{
		if (state)
		{
			Viewer.ApplyBtnText.text = ColorFont.getColorText("#ffff03", "申请加入");
			Viewer.ApplyBtnBgText.text = ColorFont.getColorText("#401003", "申请加入");
		}
		else
		{
			Viewer.ApplyBtnText.text = ColorFont.getColorText("#ffff03", "已经申请");
			Viewer.ApplyBtnBgText.text = ColorFont.getColorText("#401003", "已经申请");
		}
	}

	/// <summary>
	/// Operate is 1 when hasApplied is true and 2 otherwise. The event goes to
	/// NotificationCenter.DefaultCenter(), not to Msger.
	/// </summary>
	private void on_button_click(Notification e)
	{
		DynamicObject eventData = new DynamicObject();
		DynamicObject eventParam = new DynamicObject();
		Reflect.setField(eventData, "EventType", "click");
		Reflect.setField(eventData, "EventNode", "Gang");
		Reflect.setField(eventData, "EventFrom", "UIGangAskIn");
		Reflect.setField(eventData, "EventThingsName", "Apply");
		if (hasApplied)
		{
			Reflect.setField(eventParam, "Operate", 1);
		}
		else
		{
			Reflect.setField(eventParam, "Operate", 2);
		}
		Reflect.setField(eventParam, "GangId", tongId);
		Reflect.setField(eventData, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
	}

	public virtual void SetItemPosition(Vector3 _pos)
	{
		Viewer.transform.localPosition = _pos;
	}

	/// <summary>
	/// Called once per row with the server record. _dragBack is passed on to the button's drag
	/// handling.
	/// </summary>
	public virtual void SetItemInfo(DynamicObject _info, GameObject _dragBack)
	{
		M_TongInitationTongItem mTongInitationTongItem = this;
		tongRank = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_info, "Rank"));
		tongId = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_info, "GangId"));
		M_TongInitationTongItem self = this;
		object gangName = Reflect.field(_info, "GangName");
		if (!(gangName is string))
		{
			gangName = global::Boo.Lang.Runtime.RuntimeServices.Coerce(gangName, typeof(string));
		}
		self.tongName = (string)gangName;
		object masterNameValue = Reflect.field(_info, "MasterName");
		if (!(masterNameValue is string))
		{
			masterNameValue = global::Boo.Lang.Runtime.RuntimeServices.Coerce(masterNameValue, typeof(string));
		}
		string masterName = (string)masterNameValue;
		Viewer.TongRankingText.text = ColorFont.getColorText("#ffffff", tongRank.ToString());
		int campId = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_info, "CampId"));
		// A CampId other than 0, 1 or 2 matches no case, so the camp icon, camp text, name and
		// master labels keep their previous contents.
		switch (campId)
		{
		case 0:
		{
			Vector3 position = Viewer.TongCamp.position;
			// Camp 0 sets the icon's world z to -1100 and clears the camp text. Camp 1 sets local
			// z back to 0, but camp 2 leaves the position as it was.
			position.z = -1100f;
			Viewer.TongCamp.position = position;
			Viewer.TongCampText.text = string.Empty;
			Viewer.TongNameText.text = ColorFont.getColorText("#ffffff", tongName);
			Viewer.TongMasterText.text = ColorFont.getColorText("#ffffff", masterName);
			break;
		}
		case 1:
		{
			Vector3 localPosition = Viewer.TongCamp.localPosition;
			localPosition.z = 0f;
			Viewer.TongCamp.localPosition = localPosition;
			Viewer.TongCampText.text = ColorFont.getColorText("#ffffff", "海军");
			// The cast assumes TongCamp carries a The_2D_Tile_Sprite_MeshUV component. SpriteX and
			// SpriteY are set first, and set_mesh_uv then applies them.
			The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)Viewer.TongCamp.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
			the_2D_Tile_Sprite_MeshUV.SpriteX = 68;
			the_2D_Tile_Sprite_MeshUV.SpriteY = 178;
			the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
			Viewer.TongNameText.text = ColorFont.getColorText("#00c8ff", tongName);
			Viewer.TongMasterText.text = ColorFont.getColorText("#00c8ff", masterName);
			break;
		}
		case 2:
		{
			Viewer.TongCampText.text = ColorFont.getColorText("#ffffff", "海贼");
			The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)Viewer.TongCamp.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
			the_2D_Tile_Sprite_MeshUV.SpriteX = 10;
			the_2D_Tile_Sprite_MeshUV.SpriteY = 178;
			the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
			Viewer.TongNameText.text = ColorFont.getColorText("#00ff00", tongName);
			Viewer.TongMasterText.text = ColorFont.getColorText("#00ff00", masterName);
			break;
		}
		}
		int level = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_info, "Level"));
		Viewer.TongLevelText.text = ColorFont.getColorText("#ffffff", level.ToString());
		// MemberSize is coerced to a string, not unboxed as an int, and is shown as given.
		object memberSizeValue = Reflect.field(_info, "MemberSize");
		if (!(memberSizeValue is string))
		{
			memberSizeValue = global::Boo.Lang.Runtime.RuntimeServices.Coerce(memberSizeValue, typeof(string));
		}
		string memberSize = (string)memberSizeValue;
		Viewer.TongNumText.text = ColorFont.getColorText("#ffffff", memberSize);
		// hasApplied is set before the button text is refreshed, so a later click reports the
		// state this record supplied.
		hasApplied = global::Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(_info, "BtnStatus"));
		Viewer.BtnMove.set_drag_back(_dragBack);
		mTongInitationTongItem.setApplyBtnText(hasApplied);
	}
}
