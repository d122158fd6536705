using System;
using haxe.lang;

/// <summary>
/// The money tree: shaking it for copper, once or ten times; the day's first shake is free, the
/// others cost gold, which a system tip asks about first. It shows the shakes left today.
/// </summary>
public class HxMoneyTree : HxModule<HxMoneyTree>
{
	/// <summary>The server's last tree: {left, free, cost, each, purse}.</summary>
	public object info;

	/// <summary>The shakes the open system tip asks about (0 when none).</summary>
	int asking;
	bool open;

	public HxMoneyTree()
	{
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "MoneyTree", things, param);
	}

	/// <summary>The tree is tab 3 of the activity hub, which opens with it.</summary>
	public virtual void MenuOpen()
	{
		HxActivityCommon.instance().open(this, this.open, 3, HxWinIds.WIN_MoneyTree);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		HxActivityCommon.instance().shown("HxMoneyTreeShowClose", "MoneyTree", "Show", HxMessageCode.MONEYTREE_INFO);
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom")), things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (from == "UIMoneyTree" && (things == "HandMoney" || things == "HandMoneyTen"))
		{
			this.shake(things == "HandMoney" ? 1 : 10);
		}
		else if (from == "UIMoneyTree" && things == "Hide")
		{
			if (this.open)
			{
				this.open = false;
				this.output("HxMoneyTreeShowClose", "Hide", null);
			}
			HxActivityCommon.instance().closed(3);
		}
		else if (from == "UISystemTip" && things == "Sure" && this.asking > 0)
		{
			this.output("HxSystemTipShowClose", "Hide", null);
			HxMessageManager.send(HxMessageCode.MONEYTREE_SHAKE, HxMoneyTree.times(this.asking));
			this.asking = 0;
		}
		else if (from == "UISystemTip" && things == "Hide")
		{
			this.asking = 0;
			this.output("HxSystemTipShowClose", "Hide", null);
		}
	}

	static DynamicObject times(int n)
	{
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "times", n);
		return o;
	}

	/// <summary>Shakes left are checked first; shakes that cost gold are asked about.</summary>
	void shake(int n)
	{
		if (this.info == null)
		{
			return;
		}
		if (Runtime.toInt(Reflect.field(this.info, "left")) < n)
		{
			HxMessageManager.Notice("今日摇钱次数不足", default(string));
			return;
		}
		int paid = n - (Runtime.eq(Reflect.field(this.info, "free"), true) ? 1 : 0);
		if (paid == 0)
		{
			HxMessageManager.send(HxMessageCode.MONEYTREE_SHAKE, HxMoneyTree.times(n));
			return;
		}
		this.asking = n;
		DynamicObject tip = new DynamicObject();
		Reflect.setField(tip, "TipString", "<s:0.042><c:ffffff>是否花费" + paid * Runtime.toInt(Reflect.field(this.info, "cost")) + "钻石摇钱" + n + "次?");
		this.output("HxSystemTipShowClose", "SystemTipShow", tip);
	}

	object take(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return null;
		}
		this.info = Reflect.field(v, "content");
		HxRoleUser.instance().refreshPurse(Reflect.field(this.info, "purse"));
		return this.info;
	}

	public virtual void Dinfo(object v)
	{
		if (this.take(v) != null)
		{
			this.show();
		}
	}

	void show()
	{
		if (this.open)
		{
			DynamicObject init = new DynamicObject();
			Reflect.setField(init, "Num", Runtime.toInt(Reflect.field(this.info, "left")));
			Reflect.setField(init, "Contents", "<s:0.042><c:ffffff>每次摇钱获得" + Std.@string(Reflect.field(this.info, "each")) + "贝里<n>每天第一次免费,之后每次" +
				Std.@string(Reflect.field(this.info, "cost")) + "钻石");
			this.output("HxMoneyTreeInfo", "Init", init);
		}
	}

	public virtual void Dshake(object v)
	{
		if (this.take(v) != null)
		{
			this.show();
			this.output("HxMoneyTreeInfo", "HangSuccess", null);
			HxMessageManager.Notice("获得" + Std.@string(Reflect.field(this.info, "gained")) + "贝里", default(string));
		}
	}
}
