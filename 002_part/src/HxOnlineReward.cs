using System;
using haxe.lang;

/// <summary>
/// Online rewards (the main menu's online button): rewards for the minutes online today and for
/// the days logged in, from the server; a reached one is taken.
/// </summary>
public class HxOnlineReward : haxe.lang.HxObject
{
	public static HxOnlineReward m_instance;

	public HxMain root;

	public bool isOpen;

	public object info;

	/// <summary>The seconds to the next online reward (-1: none left today), counted down while the window shows.</summary>
	int next = -1;

	public HxOnlineReward()
	{
	}

	public static HxOnlineReward instance()
	{
		if (HxOnlineReward.m_instance == null || HxOnlineReward.m_instance.root != HxMain.root)
		{
			HxOnlineReward.m_instance = new HxOnlineReward();
			HxOnlineReward.m_instance.root = HxMain.root;
		}
		return HxOnlineReward.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "OnlineReward", things, param);
	}

	public virtual void MenuOpen()
	{
		HxMessageManager.send(HxMessageCode.ONLINE_INFO, null);
	}

	/// <summary>{days, online, gifts} (and, after a take, rewardsResult).</summary>
	public virtual void Donline(object v)
	{
		if (!HxMessageManager.ok(v, true))
		{
			return;
		}
		this.info = Reflect.field(v, "content");
		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Reflect.field(this.info, "rewardsResult"));
		result.Deal(default(Null<int>));
		if (this.isOpen)
		{
			this.init();
			return;
		}
		this.isOpen = true;
		HxCreate.open(this, HxWinIds.WIN_OnlineReward);
	}

	public virtual void UICreated(object mark)
	{
		this.init();
		this.output("HxOnlineRewardShowClose", "Show", null);
		HxTimer.Register(this);
	}

	/// <summary>Each second while open: the time left; at zero the server is asked again, and the reward shows as to take.</summary>
	public virtual void TimeRunning(int seconds)
	{
		if (!this.isOpen)
		{
			HxTimer.Release(this);
			return;
		}
		if (this.next > 0 && --this.next == 0)
		{
			HxMessageManager.send(HxMessageCode.ONLINE_INFO, null);
		}
		this.output("HxOnlineRewardInfo", "refreshTime", this.next < 0 ? "" : HxDate.time_to_string_format(this.next * 1000.0, "HH:mm:ss"));
	}

	/// <summary>
	/// {OnlineDays, OnlineGift (by minutes online), FirstOnlineGift (by days)}, then the time to the
	/// next online reward, which the menu shows too (zero while a reached one waits, none once the day's are taken).
	/// </summary>
	void init()
	{
		global::Array<object> online = new global::Array<object>();
		global::Array<object> days = new global::Array<object>();
		int onlineSeconds = Runtime.toInt(Reflect.field(this.info, "online"));
		this.next = -1;
		bool due = false, left = false;
		foreach (object gift in (global::Array)Reflect.field(this.info, "gifts"))
		{
			bool byDays = Runtime.eq(Reflect.field(gift, "kind"), "days");
			int need = Runtime.toInt(Reflect.field(gift, "need"));
			DynamicObject row = new DynamicObject();
			Reflect.setField(row, "CompleteCondition", byDays ? "Day " + need : need + " min");
			Reflect.setField(row, "RewardDes", HxLimitActivity.rewardText(Reflect.field(gift, "rewards")));
			Reflect.setField(row, "Id", Reflect.field(gift, "id"));
			Reflect.setField(row, "State", Std.@string(Reflect.field(gift, "state")));
			(byDays ? days : online).push(row);
			if (!byDays && need * 60 > onlineSeconds && this.next < 0)
			{
				this.next = need * 60 - onlineSeconds;
			}
			due = due || !byDays && Runtime.eq(Reflect.field(gift, "state"), "COMPLETED");
			left = left || !byDays && !Runtime.eq(Reflect.field(gift, "state"), "TAKEN");
		}
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "OnlineDays", Runtime.toInt(Reflect.field(this.info, "days")));
		Reflect.setField(param, "OnlineGift", online);
		Reflect.setField(param, "FirstOnlineGift", days);
		this.output("HxOnlineRewardInfo", "Init", param);
		this.output("HxOnlineRewardInfo", "refreshTime", this.next < 0 ? "" : HxDate.time_to_string_format(this.next * 1000.0, "HH:mm:ss"));
		HxMainMenu.instance().onlineLeft(!left ? -1 : due ? 0 : this.next);
	}

	/// <summary>UIOnlineReward: GainReward (its id) takes it; Hide.</summary>
	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		if (Runtime.eq(things, "GainReward"))
		{
			HxMessageManager.send(HxMessageCode.ONLINE_TAKE, "{\"id\":" + haxe.Json.stringify(Std.@string(Reflect.field(v, "EventParam"))) + "}");
		}
		else if (Runtime.eq(things, "Hide"))
		{
			this.isOpen = false;
			this.output("HxOnlineRewardShowClose", "Hide", null);
		}
	}
}
