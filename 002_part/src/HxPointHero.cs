using haxe.lang;

/// <summary>
/// The point-hero stage (node "PointHero", window V_CheckHero, the activity hub's tab 7): five heroes drawn, some drawn again
/// for gold, the reward of the hand they make (the pointhero table's seven tiers), as the server
/// keeps them.
/// </summary>
public class HxPointHero : haxe.lang.HxObject
{
	public static HxPointHero m_instance;

	/// <summary>
	/// The menu asked for the window: the next state opens it.
	/// </summary>
	bool opening;

	public static HxPointHero instance()
	{
		if (HxPointHero.m_instance == null)
		{
			HxPointHero.m_instance = new HxPointHero();
		}

		return HxPointHero.m_instance;
	}

	/// <summary>
	/// Menu/UIPointHero: asks the server for the stage; the window opens on the reply.
	/// </summary>
	public virtual void MenuOpen()
	{
		this.opening = true;
		HxActivityCommon.instance().page(7);
		HxMessageManager.post(HxMessageCode.POINT_INFO, null);
	}

	object state;

	/// <summary>
	/// The stage {type, residue, costGold, balls, tier (, purse)}: the window opens, or shows it.
	/// </summary>
	public virtual void Dstate(object v)
	{
		if (!HxGatherHero.succeeded(v))
		{
			return;
		}
		this.state = Reflect.field(v, "content");
		if (Reflect.field(this.state, "purse") != null)
		{
			HxRoleUser.instance().refreshPurse(Reflect.field(this.state, "purse"));
		}
		if (!this.opening)
		{
			this.output("HxCheckHero_Init", "Init", this.init());
			return;
		}
		this.opening = false;
		HxCreate.open(this, HxWinIds.WIN_PointHero);
	}

	void output(string from, string thing, object param)
	{
		HxMain.output(from, "PointHero", thing, param);
	}

	/// <summary>
	/// The reward tiers [{RewardName, RewardDesc, RewardCopper, RewardGeste}], the stage, Show.
	/// </summary>
	public virtual void UICreated(object mark)
	{
		global::Array<object> tiers = new global::Array<object>();
		foreach (object row in HxDataManager.instance().read("pointhero", null, null))
		{
			tiers.push(HxPointHero.reward(row));
		}
		this.output("HxCheckHero_RewardInit", "RewardInit", tiers);
		this.output("HxCheckHero_Init", "Init", this.init());
		this.output("HxCheckHeroShowCloseWin", "Show", null);
		HxActivityCommon.instance().select();
	}

	static DynamicObject reward(object row)
	{
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "RewardName", Std.@string(Reflect.field(row, "name")));
		Reflect.setField(o, "RewardDesc", Std.@string(Reflect.field(row, "desc")));
		Reflect.setField(o, "RewardCopper", Reflect.field(row, "copper"));
		Reflect.setField(o, "RewardGeste", Reflect.field(row, "geste"));
		return o;
	}

	/// <summary>
	/// {Type, Residue, CostGold, HeroArr (the heroes' heads), RewardIndex and its Reward* fields}.
	/// </summary>
	object init()
	{
		int tier = Runtime.toInt(Reflect.field(this.state, "tier"));
		DynamicObject o = HxPointHero.reward(HxDataManager.instance().read("pointhero", "id", new global::Array<object>(new object[] { tier })).__get(0));
		global::Array<object> heads = new global::Array<object>();
		foreach (object id in (global::Array) Reflect.field(this.state, "balls"))
		{
			heads.push(HxGatherHeroControl.instance().getHeroProtoAttr(Hx_Hero_HeroManager.instance().getProto(Std.@string(id))) is DynamicObject card ? Reflect.field(card, "HeadPoint") : null);
		}
		Reflect.setField(o, "Type", Runtime.toInt(Reflect.field(this.state, "type")));
		Reflect.setField(o, "Residue", Runtime.toInt(Reflect.field(this.state, "residue")));
		Reflect.setField(o, "CostGold", Runtime.toInt(Reflect.field(this.state, "costGold")));
		Reflect.setField(o, "HeroArr", heads);
		Reflect.setField(o, "RewardIndex", tier);
		return o;
	}

	public virtual void event_in(object v)
	{
		switch (Std.@string(Reflect.field(v, "EventThingsName")))
		{
			case "StartPoint":
				HxMessageManager.post(HxMessageCode.POINT_START, null);
				break;
			case "ChangeHero":
				HxMessageManager.post(HxMessageCode.POINT_CHANGE, "{\"flags\":\"" + Std.@string(Reflect.field(v, "EventParam")) + "\"}");
				break;
			case "ReceiveReward":
				HxMessageManager.post(HxMessageCode.POINT_REWARD, null);
				break;
			case "Hide":
				this.output("HxCheckHeroShowCloseWin", "Hide", null);
				HxActivityCommon.instance().closed(7);
				break;
		}
	}
}
