using haxe.lang;

/// <summary>
/// The chapter's clearing rewards (Menu/UIGameLevelsReward, then node "GameLevels" from
/// UIGameLevelsReward): one a difficulty, claimable once every stage of the chapter is passed on it
/// (LEVELS_REWARD_INFO), taken with LEVELS_REWARD_TAKE; an equipment and maybe a hero, whose
/// unlock the screen then shows.
/// </summary>
public class HxGameLevelsReward : haxe.lang.HxObject
{
	public static HxGameLevelsReward m_instance;

	/// <summary>The last list: {chapter, rewards:[{difficulty, current, total, state, reward}]}.</summary>
	public object list;

	/// <summary>The entries shown, with their reward's codes (equip, hero).</summary>
	public global::Array<object> entries = new global::Array<object>();

	public static HxGameLevelsReward instance()
	{
		if (HxGameLevelsReward.m_instance == null)
		{
			HxGameLevelsReward.m_instance = new HxGameLevelsReward();
		}

		return HxGameLevelsReward.m_instance;
	}

	static void output(string from, string things, object param)
	{
		HxMain.output(from, "GameLevels", things, param);
	}

	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_GameLevelsReward);
	}

	public virtual void UICreated(object mark)
	{
		HxMessageManager.send(HxMessageCode.LEVELS_REWARD_INFO, "{}");
	}

	static object point(object row, string key)
	{
		return row == null ? null : global::haxe.Json.parse(Runtime.toString(Reflect.field(row, key)));
	}

	/// <summary>
	/// A row as the screen reads it: progress, state, the equipment's icon and the hero's (Head,
	/// and Coordinate, Occupation, HeroName, Quality for its unlock panel; Geste its price to gather).
	/// </summary>
	object entry(object row)
	{
		DynamicObject e = new DynamicObject();
		Reflect.setField(e, "CurrentGate", Runtime.toInt(Reflect.field(row, "current")));
		Reflect.setField(e, "TotalGate", Runtime.toInt(Reflect.field(row, "total")));
		Reflect.setField(e, "Receive", Runtime.toInt(Reflect.field(row, "state")));
		object reward = HxDataManager.instance().read("reward", "id", new global::Array<object>(new object[] { Reflect.field(row, "reward") })).__get(0);
		foreach (object drop in (global::Array) global::haxe.Json.parse(reward == null ? "[]" : Runtime.toString(Reflect.field(reward, "fixed"))))
		{
			string code = Runtime.toString(Reflect.field(drop, "code"));
			object equip = HxDataManager.instance().read("equip", "id", new global::Array<object>(new object[] { code })).__get(0);
			object hero = Runtime.eq(Reflect.field(drop, "type"), HxRewardType.TYPE_HERO) ? HxDataManager.instance().read("hero", "id", new global::Array<object>(new object[] { code })).__get(0) : null;
			if (equip != null)
			{
				Reflect.setField(e, "EquipId", code);
				Reflect.setField(e, "Equip", HxGameLevelsReward.point(equip, "goodPoint"));
			}
			else if (hero != null)
			{
				Reflect.setField(e, "Head", HxGameLevelsReward.point(hero, "headPoint"));
				Reflect.setField(e, "Coordinate", HxGameLevelsReward.point(hero, "headPoint"));
				Reflect.setField(e, "HeroName", Reflect.field(hero, "name"));
				Reflect.setField(e, "Occupation", Std.@string(Reflect.field(hero, "career")));
				Reflect.setField(e, "Quality", Std.@string(Reflect.field(hero, "quality")));
				Reflect.setField(e, "Geste", Std.@string(Reflect.field(hero, "buyGeste") ?? 0));
			}
		}

		return e;
	}

	public virtual void Dinfo(object v)
	{
		HxLoading.Release(HxLoading.Common, new Null<bool>(false, true));
		if (!Runtime.eq(Reflect.field(v, "code"), 0))
		{
			return;
		}

		this.list = Reflect.field(v, "content");
		this.entries = new global::Array<object>();
		foreach (object row in (global::Array) Reflect.field(this.list, "rewards"))
		{
			this.entries.push(this.entry(row));
		}

		HxGameLevelsReward.output("HxGameLevelsRewardt_Init", "Init", this.entries);
		HxGameLevelsReward.output("HxGameLevelsRewardShowClose", "Show", null);
	}

	/// <summary>
	/// {rewardsResult}: applied; with a hero the window closes and its unlock shows; without, the
	/// screen closes itself (ReciveReward false). A refusal gives the server's tip.
	/// </summary>
	public virtual void Dtake(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		object content = Reflect.field(v, "content");

		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Reflect.field(content, "rewardsResult"));
		result.Deal(default(Null<int>));
		HxRoleUser.instance().sendCodeRefreshPurse();
		bool hero = false;
		foreach (object e in result.rewards)
		{
			hero = hero || Runtime.eq(Reflect.field(e, "type"), HxRewardType.TYPE_HERO);
		}

		if (hero)
		{
			HxGameLevelsReward.output("HxGameLevelsRewardShowClose", "Hide", null);
		}

		HxGameLevelsReward.output("HxGameLevelsRewardt_Init", "ReciveReward", hero);
	}

	/// <summary>Receive, Equip (its tooltip), Hero (the gathering window) by the row's index; Hide.</summary>
	public virtual void event_in(object v)
	{
		string things = Runtime.toString(Reflect.field(v, "EventThingsName"));
		int index = Runtime.toInt(Reflect.field(v, "EventParam"));
		object row = things == "Hide" || index >= this.entries.length ? null : this.entries[index];
		switch (things)
		{
			case "Receive":
				HxMessageManager.send(HxMessageCode.LEVELS_REWARD_TAKE, "{\"chapter\":\"" + Std.@string(Reflect.field(this.list, "chapter")) + "\",\"difficulty\":" + ( index + 1 ) + "}");
				break;
			case "Equip":
				if (Reflect.field(row, "EquipId") != null)
				{
					HxDes.CreateTips(Hx_Goods_GoodsParser.GetGoods(Runtime.toString(Reflect.field(row, "EquipId"))), default(Null<int>), null);
				}
				break;
			case "Hero":
				if (Reflect.field(row, "HeroName") != null)
				{
					HxGameLevelsReward.output("HxGameLevelsRewardShowClose", "Hide", null);
					HxGatherHero.instance().MenuOpen();
				}
				break;
			case "Hide":
				HxGameLevelsReward.output("HxGameLevelsRewardShowClose", "Hide", null);
				break;
		}
	}
}
