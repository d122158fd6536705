using System;
using haxe.lang;

/// <summary>
/// Magic strength (node "Loyalty"): its level, raised by spending magic stones, each level adding to
/// the magic effect. The server keeps the level, its experience and the stones.
/// </summary>
public class HxLoyalty : haxe.lang.HxObject
{
	public static HxLoyalty m_instance;

	/// <summary>Percent of magic effect a level adds.</summary>
	public const int EffectPerLevel = 2;

	public HxLoyalty()
	{
	}

	public static HxLoyalty instance()
	{
		if (HxLoyalty.m_instance == null)
		{
			HxLoyalty.m_instance = new HxLoyalty();
		}
		return HxLoyalty.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Loyalty", things, param);
	}

	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_Loyalty);
	}

	public virtual void UICreated(object mark)
	{
		this.output("HxLoyaltyShowClose", "Show", null);
		HxMessageManager.send(HxMessageCode.LOYALTY_INFO, "{}");
	}

	/// <summary>The magic strength {level, exp, next, stones}, as the window shows it.</summary>
	public virtual void Dmagic(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		object c = Reflect.field(v, "content");
		int level = Runtime.toInt(Reflect.field(c, "level"));
		int stones = Runtime.toInt(Reflect.field(c, "stones"));
		HxBagControl.instance().getGoodByProtoId("it:monengshi").amount = stones;
		DynamicObject info = new DynamicObject();
		Reflect.setField(info, "DXLv", level);
		Reflect.setField(info, "CurDXExp", Runtime.toInt(Reflect.field(c, "exp")));
		Reflect.setField(info, "MaxDXExp", Runtime.toInt(Reflect.field(c, "next")));
		Reflect.setField(info, "CurDXLv", level * EffectPerLevel + "%");
		Reflect.setField(info, "NxtDXLv", (level + 1) * EffectPerLevel + "%");
		Reflect.setField(info, "CurLDNum", stones);
		this.output("HxLoyalty_Init", "Init", info);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (things == "Upgrade")
		{
			HxMessageManager.send(HxMessageCode.LOYALTY_UPGRADE, "{\"num\":" + Runtime.toInt(Reflect.field(v, "EventParam")) + "}");
		}
		else if (things == "Hide")
		{
			this.output("HxLoyaltyShowClose", "Hide", null);
		}
		else if (things == "CheckInfo")
		{
			HxDes.CreateTips(HxBagControl.instance().getGoodByProtoId("it:monengshi"), default(Null<int>), default(string));
		}
	}
}
