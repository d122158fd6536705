using System;
using haxe.lang;

/// <summary>
/// The VIP page (tab 3 of the gift frame): the role's VIP level from what it has paid, and what the
/// next level needs; its charge buttons go to the recharge page.
/// </summary>
public class HxVip : HxModule<HxVip>
{
	public bool isOpen;

	public object info;

	public HxVip()
	{
	}

	void output(string things, object param)
	{
		HxMain.output("HxVip", "Vip", things, param);
	}

	public virtual void MenuOpen()
	{
		HxGiftCommon.instance().page(3);
		HxMessageManager.send(HxMessageCode.VIP_INFO, null);
	}

	/// <summary>{vip, paid, next}.</summary>
	public virtual void DvipInfo(object v)
	{
		HxLoading.Release(HxLoading.Common, new Null<bool>(false, true));
		if (!Runtime.eq(Reflect.field(v, "code"), 0) || HxGiftCommon.instance().current != 3)
		{
			return;
		}
		this.info = Reflect.field(v, "content");
		HxRoleUser.instance().vip = Runtime.toInt(Reflect.field(this.info, "vip"));
		if (this.isOpen)
		{
			this.init();
			return;
		}
		this.isOpen = true;
		HxCreate.open(this, HxWinIds.WIN_Vip);
	}

	public virtual void UICreated(object mark)
	{
		this.init();
		this.output("Show", null);
	}

	void init()
	{
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "VipLevel", Runtime.toInt(Reflect.field(this.info, "vip")));
		Reflect.setField(param, "Current", Runtime.toInt(Reflect.field(this.info, "paid")));
		Reflect.setField(param, "NextLevel", Runtime.toInt(Reflect.field(this.info, "next")));
		this.output("Init", param);
	}

	/// <summary>
	/// UIVip: Show (the top bar's VIP, the frame's tab) opens it; Charge goes to the recharge page;
	/// Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		if (Runtime.eq(things, "Show"))
		{
			this.MenuOpen();
		}
		else if (Runtime.eq(things, "Charge"))
		{
			HxRecharge.instance().MenuOpen();
		}
		else if (Runtime.eq(things, "Hide"))
		{
			this.isOpen = false;
			this.output("Hide", null);
			HxGiftCommon.instance().closed(3);
		}
	}
}
