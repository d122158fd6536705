using System;
using haxe.lang;

/// <summary>
/// The level gift (the main scene's point gift): when the role's level reaches a gift it has not
/// taken, the gift pops up with its rewards (up to three); Done takes it.
/// </summary>
public class HxPointGift : HxModule<HxPointGift>
{
	public bool isOpen;

	/// <summary>The gift due: {level, rewards}.</summary>
	public object gift;

	public HxPointGift()
	{
	}

	void output(string things, object param)
	{
		HxMain.output("HxPointGift", "GameMenu", things, param);
	}

	/// <summary>The role arrived (or changed): is a gift due?</summary>
	public virtual void check()
	{
		if (!this.isOpen)
		{
			HxMessageManager.send(HxMessageCode.POINTGIFT_INFO, null);
		}
	}

	/// <summary>{gift} (and, after a take, rewardsResult).</summary>
	public virtual void Dgift(object v)
	{
		if (!HxMessageManager.ok(v, true))
		{
			return;
		}
		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Reflect.field(Reflect.field(v, "content"), "rewardsResult"));
		result.Deal(default(Null<int>));
		this.gift = Reflect.field(Reflect.field(v, "content"), "gift");
		// After a take the next gift waits for the next check: the one taken still closes under the window's name.
		if (this.gift != null && !this.isOpen && Reflect.field(Reflect.field(v, "content"), "rewardsResult") == null)
		{
			this.isOpen = true;
			HxCreate.open(this, HxWinIds.WIN_GameGift);
		}
	}

	/// <summary>[{Point, Type 1 currency | 2 item}], then Show.</summary>
	public virtual void UICreated(object mark)
	{
		global::Array<object> list = new global::Array<object>();
		foreach (object e in (global::Array)Reflect.field(this.gift, "rewards"))
		{
			object item = HxDataManager.instance().getItemSO(Std.@string(Reflect.field(e, "code")));
			DynamicObject one = new DynamicObject();
			Reflect.setField(one, "Point", item == null ? (object)haxe.Json.parse("{\"X\":0,\"Y\":0}") : haxe.Json.parse(Std.@string(Reflect.field(item, "goodPoint"))));
			Reflect.setField(one, "Type", item == null ? 1 : 2);
			list.push(one);
		}
		this.output("Init", list);
		this.output("Show", null);
	}

	/// <summary>UIPointGift: ClickPic (1 or 2: the second or third reward) tips it; Done takes the gift.</summary>
	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		if (Runtime.eq(things, "ClickPic") && this.gift != null)
		{
			object e = ((global::Array)Reflect.field(this.gift, "rewards")).__get(Runtime.toInt(Reflect.field(v, "EventParam")));
			object item = e == null ? null : HxDataManager.instance().getItemSO(Std.@string(Reflect.field(e, "code")));
			if (item != null)
			{
				HxMessageManager.Notice(Std.@string(Reflect.field(item, "name")) + "x" + Std.@string(Reflect.field(e, "amount")), default(string));
			}
		}
		else if (Runtime.eq(things, "Done"))
		{
			this.isOpen = false;
			HxMessageManager.send(HxMessageCode.POINTGIFT_TAKE, null);
		}
	}
}
