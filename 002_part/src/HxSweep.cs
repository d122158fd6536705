using System;
using haxe.lang;

/// <summary>
/// The sweep window (node "Sweep"): the stages passed, listed by what they drop of the kind on show
/// (the seven tabs), swept once or ten times for stamina (SWEEP), its cooling and the ending of it for
/// gold (SWEEP_COOL, after the tip "UISystemTip"), its results into purse and bag.
/// </summary>
public class HxSweep : haxe.lang.HxObject
{
	public static HxSweep m_instance;

	/// <summary>The tabs, in the order of the screen's type numbers (typeInt 1..6, then 903).</summary>
	static readonly string[] Tabs = { "Weapons", "Clothes", "Ornaments", "Belt", "Boots", "Cloak", "StoneStars" };

	/// <summary>The equipment part (or "Stone" for star stones) each tab lists.</summary>
	static readonly string[] Parts = { "Weapon", "Clothes", "Ornament", "Belt", "Boots", "Cloak", "Stone" };

	/// <summary>The stamina one sweep costs.</summary>
	public const int STAMINA = 6;

	/// <summary>The main menu's number for the window; the screen counts its cooling down only while it is in front.</summary>
	public const int MENU_ID = 10;

	public string tab = "StoneStars";

	/// <summary>The last list: {stages:[{stageId, difficulty}], stamina, maxStamina, coolTime}.</summary>
	public object list;

	bool opening;

	public static HxSweep instance()
	{
		if (HxSweep.m_instance == null)
		{
			HxSweep.m_instance = new HxSweep();
		}

		return HxSweep.m_instance;
	}

	static void output(string from, string things, object param)
	{
		HxMain.output(from, "Sweep", things, param);
	}

	/// <summary>Menu/UIMenuSweep: the window opens on the star stones.</summary>
	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_Sweep);
	}

	public virtual void UICreated(object mark)
	{
		Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), HxSweep.MENU_ID);
		this.tab = "StoneStars";
		this.opening = true;
		HxMessageManager.send(HxMessageCode.SWEEP_LIST, "{}");
	}

	/// <summary>
	/// The stages whose drops are of the tab's kind, one row per drop, as the window lists them.
	/// </summary>
	public virtual global::Array<object> rows(string tab)
	{
		string part = Parts[System.Array.IndexOf(Tabs, tab)];
		global::Array<object> result = new global::Array<object>();
		global::Array stages = (global::Array) Reflect.field(this.list, "stages");
		for (int i = 0; i < stages.length; i++)
		{
			string stageId = Runtime.toString(Reflect.field(stages[i], "stageId"));
			HxTollgate gate = new HxTollgate(stageId, HxDataManager.instance().getStageSO(stageId), 0);
			foreach (object reward in HxDataManager.instance().read("reward", "id", gate.getRewardArr()))
			{
				int exp = 0;
				foreach (object drop in (global::Array) global::haxe.Json.parse(Runtime.toString(Reflect.field(reward, "fixed"))))
				{
					exp += Runtime.toString(Reflect.field(drop, "code")) == "exp" ? Runtime.toInt(Reflect.field(drop, "amount")) : 0;
				}

				foreach (object drop in (global::Array) global::haxe.Json.parse(Runtime.toString(Reflect.field(reward, "fixed"))))
				{
					string code = Runtime.toString(Reflect.field(drop, "code"));
					object item = HxDataManager.instance().getItemSO(code) ?? HxDataManager.instance().read("equip", "id", new global::Array<object>(new object[] { code })).__get(0);
					string kind = code.StartsWith("it:huobansp") ? "Stone" : Runtime.toString(Reflect.field(item, "part"));
					if (item == null || kind != part)
					{
						continue;
					}

					DynamicObject row = new DynamicObject();
					Reflect.setField(row, "difficulty", Reflect.field(stages[i], "difficulty"));
					Reflect.setField(row, "node", stageId);
					Reflect.setField(row, "manualNums", HxSweep.STAMINA);
					Reflect.setField(row, "id", code);
					Reflect.setField(row, "icon", global::haxe.Json.parse(Runtime.toString(Reflect.field(item, "goodPoint"))));
					Reflect.setField(row, "itemName", Reflect.field(item, "name"));
					Reflect.setField(row, "nameColor", HxConstant.getEColorbyIndex(Runtime.toInt(Reflect.field(item, "quality"))));
					Reflect.setField(row, "probability", "100%");
					Reflect.setField(row, "bloodNums", 0);
					Reflect.setField(row, "costTimes", 1);
					Reflect.setField(row, "sp", false);
					Reflect.setField(row, "address", gate.getName());
					Reflect.setField(row, "addressColor", "Green");
					Reflect.setField(row, "exp", Std.@string(exp));
					Reflect.setField(row, "level", Std.@string(gate.index()));
					result.push(row);
				}
			}
		}

		return result;
	}

	public virtual void DsweepList(object v)
	{
		HxLoading.Release(HxLoading.Common, new Null<bool>(false, true));
		if (!Runtime.eq(Reflect.field(v, "code"), 0))
		{
			return;
		}

		this.list = Reflect.field(v, "content");
		if (!this.opening)
		{
			HxSweep.output("HxSweepInfo", this.tab, this.rows(this.tab));
			return;
		}

		this.opening = false;
		DynamicObject init = new DynamicObject();
		Reflect.setField(init, "SweepList", this.rows(this.tab));
		Reflect.setField(init, "manual", Reflect.field(this.list, "stamina"));
		Reflect.setField(init, "maxManual", Reflect.field(this.list, "maxStamina"));
		Reflect.setField(init, "coolTime", Runtime.toDouble(Reflect.field(this.list, "coolTime")));
		Reflect.setField(init, "typeInt", 903);
		HxSweep.output("HxSweepInfo", "Init", init);
		HxSweep.output("HxSweepShowClose", "Show", null);
	}

	/// <summary>
	/// {rewardsResult, stamina, coolTime}; -1 not passed, -2 too little stamina, -3 cooling: the
	/// server's tip.
	/// </summary>
	public virtual void Dsweep(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		object content = Reflect.field(v, "content");

		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Reflect.field(content, "rewardsResult"));
		string contents = "";
		foreach (object e in result.rewards)
		{
			object item = HxDataManager.instance().getItemSO(Runtime.toString(Reflect.field(e, "code")));
			contents += ( item == null ? Std.@string(Reflect.field(e, "code")) : Std.@string(Reflect.field(item, "name")) ) + " x" + Std.@string(Reflect.field(e, "amount")) + "\n";
		}

		result.Deal(new Null<int>(2, true));
		HxRoleUser.instance().sendCodeRefreshPurse();
		Reflect.setField(this.list, "coolTime", Reflect.field(content, "coolTime"));
		DynamicObject shown = new DynamicObject();
		Reflect.setField(shown, "contents", contents);
		Reflect.setField(shown, "coolTime", Runtime.toDouble(Reflect.field(content, "coolTime")));
		Reflect.setField(shown, "manual", Reflect.field(content, "stamina"));
		HxSweep.output("HxSweepInfo", "ResultInit", shown);
	}

	public virtual void DsweepCool(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			HxSweep.output("HxSystemTipShow", "Hide", null);
			return;
		}

		HxRoleUser.instance().refreshPurse(Reflect.field(Reflect.field(v, "content"), "purse"));
		Reflect.setField(this.list, "coolTime", 0);
		HxSweep.output("HxSystemTipShow", "SweepCool", null);
		HxSweep.output("HxSystemTipShow", "Hide", null);
	}

	/// <summary>
	/// UISweep: a tab, Sweep/SweepTen {difficulty, node, manual}, SweepCool (the tip with the price:
	/// a gold a minute left), CheckInfo (the drop's tooltip), Hide; UISystemTip: Sure, Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		string from = Runtime.toString(Reflect.field(v, "EventFrom"));
		string things = Runtime.toString(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		if (from == "UISystemTip")
		{
			if (things == "Sure")
			{
				HxMessageManager.send(HxMessageCode.SWEEP_COOL, "{}");
			}
			else
			{
				HxSweep.output("HxSystemTipShow", "Hide", null);
			}

			return;
		}

		if (System.Array.IndexOf(Tabs, things) >= 0)
		{
			this.tab = things;
			HxMessageManager.send(HxMessageCode.SWEEP_LIST, "{}");
			return;
		}

		switch (things)
		{
			case "Sweep":
			case "SweepTen":
				HxMessageManager.send(HxMessageCode.SWEEP, "{\"stageId\":\"" + Runtime.toString(Reflect.field(param, "node")) + "\",\"difficulty\":\"" + Std.@string(Reflect.field(param, "difficulty")) + "\",\"times\":" + ( things == "Sweep" ? 1 : 10 ) + "}");
				break;
			case "SweepCool":
				HxSweep.output("HxSweepInfo", "SystemTipInit", (int) System.Math.Ceiling(Runtime.toDouble(Reflect.field(this.list, "coolTime")) / 60000));
				break;
			case "CheckInfo":
				HxDes.CreateTips(Hx_Goods_GoodsParser.GetGoods(Runtime.toString(param)), default(Null<int>), null);
				break;
			case "Hide":
				Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), Und3WindowId.Get_WIN_old_id());
				HxSweep.output("HxSweepShowClose", "Hide", null);
				break;
		}
	}
}
