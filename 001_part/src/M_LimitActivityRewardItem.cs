/*
 * A single reward row. SetInfo fills its text and icon from a reward record and works out which
 * action its button performs, and on_release carries out that action. A release on the bitmap
 * posts "RightBmpItemSelected" with a one-based index, which opens the reward tip. A release on
 * the button either asks to receive the reward by RewardId or opens the recharge menu, depending
 * on the IsSend and IsRecharge flags set by SetInfo. Both actions are posted as "main_on_event"
 * objects built by sendMessage.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class M_LimitActivityRewardItem : MonoBehaviour
{
	public V_LimitActivityRewardItem Viewer;
	public NotificationCenter Msger;
	private int index;
	private bool IsRecharge;
	private bool IsSend;
	private string RewardId;
	private Slip slipBack;

	public M_LimitActivityRewardItem()
	{
		// IsSend starts true until SetInfo replaces it from the record's state.
		IsSend = true;
	}

	public virtual void Start()
	{
		M_LimitActivityRewardItem mm = this;
		this.init();
		this.AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		this.Viewer.BmpBtn.AddObserver(this, "on_release");
		this.Viewer.Btn.AddObserver(this, "on_release");
	}

	private void init()
	{
	}

	private void on_release(Notification e)
	{
		M_LimitActivityRewardItem mm = this;
		// Every release is ignored while slipBack reports sliding, so SetInfo must already have
		// set slipBack.
		if (!this.slipBack.back_is_sliping())
		{
			GameObject viewerGame = ((Component)this.Viewer.BmpBtn).gameObject;
			object arg = e.data;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(viewerGame, arg))
			{
				// Raises the click layer to 2 before asking for the tip; the panel's info button
				// later sets it back to 1.
				ClickLayer.NowClickLayer = 2;
				this.Msger.PostNotification(this, "RightBmpItemSelected", this.index + 1);
				return;
			}
			GameObject viewerGame2 = ((Component)this.Viewer.Btn).gameObject;
			object arg2 = e.data;
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(viewerGame2, arg2))
			{
				return;
			}
			// IsSend is checked before IsRecharge, and after SetInfo at most one of the two is
			// true.
			if (this.IsSend)
			{
				mm.sendMessage(this.RewardId, "UILimitActivity", "LimitActivity", "Receive");
				return;
			}
			if (this.IsRecharge)
			{
				mm.sendMessage(null, "UIRecharge", "Menu", "Show");
			}
		}
	}

	public virtual void SetPosition(Vector3 _pos)
	{
		((Component)this.Viewer).transform.position = _pos;
	}

	public virtual void SetInfo(DynamicObject rewardcontentData, int _index, Slip _slipBack)
	{
		this.index = _index;
		this.slipBack = _slipBack;
		// Concatenating with an empty string turns the intro field into text.
		string text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(rewardcontentData, "intro"), string.Empty);
		DynamicObject dynamicObject;
		if ((dynamicObject = (Reflect.field(rewardcontentData, "point") as DynamicObject)) == null)
		{
			dynamicObject = (DynamicObject)RuntimeServices.Coerce(Reflect.field(rewardcontentData, "point"), typeof(DynamicObject));
		}
		DynamicObject dynamicObject2 = dynamicObject;
		this.Viewer.GetRewardContentText.or_text = text;
		this.Viewer.GetRewardContentText.fomat_text();
		// A record without a "point" object leaves the icon sprite as it was.
		if (dynamicObject2 != null)
		{
			this.Viewer.BmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "X"));
			this.Viewer.BmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject2, "Y"));
			this.Viewer.BmpSpriteMeshUV.set_mesh_uv();
		}
		bool isSend;
		isSend = false;
		// configId is kept as a string and later sent as the Receive parameter.
		this.RewardId = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(rewardcontentData, "configId"), string.Empty);
		// eventType 34 or 33 marks the row as recharge and gives it a different sprite and label
		// from all other types.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(rewardcontentData, "eventType"), 34) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(rewardcontentData, "eventType"), 33))
		{
			this.IsRecharge = true;
			this.Viewer.BtnBmpSpriteMeshUV.SpriteX = 838;
			this.Viewer.BtnBmpSpriteMeshUV.SpriteY = 70;
			this.IsRecharge = true;
			this.Viewer.BtnText.text = ColorFont.getColorText("#ffffff", "马上充值");
			this.Viewer.BtnBgText.text = ColorFont.getColorText("#401003", "马上充值");
		}
		else
		{
			this.IsRecharge = false;
			this.IsRecharge = false;
			this.Viewer.BtnText.text = ColorFont.getColorText("#ffff03", "领  取");
			this.Viewer.BtnBgText.text = ColorFont.getColorText("#401003", "领  取");
		}
		// "IN_PROGRESS" keeps IsRecharge and gives IsSend = false, so an in-progress non-recharge
		// row does nothing on a button release. Any other state sets IsSend = true and clears
		// IsRecharge.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(rewardcontentData, "state"), "IN_PROGRESS"))
		{
			if (this.IsRecharge)
			{
				this.Viewer.BtnBmpSpriteMeshUV.SpriteX = 838;
				this.Viewer.BtnBmpSpriteMeshUV.SpriteY = 70;
			}
			else
			{
				this.Viewer.BtnBmpSpriteMeshUV.SpriteX = 838;
				this.Viewer.BtnBmpSpriteMeshUV.SpriteY = 280;
				this.Viewer.BtnText.text = ColorFont.getColorText("#ffffff", "领  取");
				this.Viewer.BtnBgText.text = ColorFont.getColorText("#401003", "领  取");
			}
			isSend = false;
		}
		else
		{
			isSend = true;
			this.IsRecharge = false;
			this.Viewer.BtnText.text = ColorFont.getColorText("#ffff03", "领  取");
			this.Viewer.BtnBgText.text = ColorFont.getColorText("#401003", "领  取");
			this.Viewer.BtnBmpSpriteMeshUV.SpriteX = 838;
			this.Viewer.BtnBmpSpriteMeshUV.SpriteY = 214;
		}
		this.Viewer.BtnBmpSpriteMeshUV.set_mesh_uv();
		this.IsSend = isSend;
	}

	/// <summary>
	/// Builds the same event shape as M_Loyalty uses (EventType "click", node, origin, action name,
	/// parameter) and posts it as "main_on_event" on the default center.
	/// </summary>
	private void sendMessage(System.Object _param, string _form, string _node, string _thingsName)
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", _node);
		Reflect.setField(dynamicObject, "EventFrom", _form);
		Reflect.setField(dynamicObject, "EventThingsName", _thingsName);
		Reflect.setField(dynamicObject, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}
}
