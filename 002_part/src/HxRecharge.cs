using System;
using haxe.lang;

/// <summary>
/// The recharge page (tab 4 of the gift frame): a diamond amount chosen (type 1-9) goes back to the
/// page, which orders it from the platform server and asks the platform to pay it.
/// </summary>
public class HxRecharge : HxModule<HxRecharge>
{
	public HxRecharge()
	{
	}

	void output(string things, object param)
	{
		HxMain.output("HxRecharge_Accept", "Recharge", things, param);
	}

	public virtual void MenuOpen()
	{
		HxGiftCommon.instance().page(4);
		HxCreate.open(this, HxWinIds.WIN_Recharge);
	}

	public virtual void UICreated(object mark)
	{
		this.output("Show", null);
	}

	/// <summary>
	/// UIRecharge: Recharge (the amount's type, 1-9) has the page order and pay it; Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		if (Runtime.eq(things, "Recharge"))
		{
			int type = Runtime.toInt(Reflect.field(v, "EventParam"));
			if (type >= 1 && type <= 9)
			{
				DynamicObject param = new DynamicObject();
				Reflect.setField(param, "Type", type);
				this.output("Recharge", param);
			}
		}
		else if (Runtime.eq(things, "Hide"))
		{
			this.output("Hide", null);
			HxGiftCommon.instance().closed(4);
		}
	}
}
