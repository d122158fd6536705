/*
 * Runs the group-buy tab of the activity hub: MenuOpen selects tab 6 and asks the server for the
 * offers, and every reply goes through DgroupBuy, which keeps it in info, settles purse and
 * rewards, and either refills the open window or opens it. Once the window exists, UICreated fills
 * it from info; fill builds the rank, the player's amounts and the hero list, using hero for each
 * offer. event_in sends the page's refund, join and buy requests, keeping curPage, and Hide marks
 * the window closed so the next reply opens it again.
 */
using System;
using haxe.lang;

/// <summary>
/// Group buy (tab 6 of the activity hub): heroes offered at a price that falls with each buyer the
/// server counts; a player joins an offer, then buys its hero; who paid more than the last buyer
/// takes the difference back. Also the buyers' ranking.
/// </summary>
public class HxGroupBuy : haxe.lang.HxObject
{
	public static HxGroupBuy m_instance;

	public HxMain root;

	public bool isOpen;

	/// <summary>The server's last answer, and the page of offers on show.</summary>
	public object info;
	/// <summary>
	/// Starts at 1 and is set from the page's own CurPage on each join or buy, so a refilled list
	/// shows the page the player was on.
	/// </summary>
	public int curPage = 1;

	public HxGroupBuy()
	{
	}

	public static HxGroupBuy instance()
	{
		if (HxGroupBuy.m_instance == null || HxGroupBuy.m_instance.root != HxMain.root)
		{
			HxGroupBuy.m_instance = new HxGroupBuy();
			HxGroupBuy.m_instance.root = HxMain.root;
		}
		return HxGroupBuy.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "GroupBuy", things, param);
	}

	public virtual void MenuOpen()
	{
		// The tab is selected before asking for data; the window itself opens only when the reply
		// arrives in DgroupBuy.
		HxActivityCommon.instance().page(6);
		HxMessageManager.send(HxMessageCode.GROUPBUY_INFO, null);
	}

	/// <summary>
	/// Every group-buy reply: {offers, cur, acc, rank, purse, rewardsResult}.
	/// </summary>
	public virtual void DgroupBuy(object v)
	{
		if (!HxMessageManager.ok(v, true))
		{
			return;
		}
		this.info = Reflect.field(v, "content");
		HxRoleUser.instance().refreshPurse(Reflect.field(this.info, "purse"));
		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Reflect.field(this.info, "rewardsResult"));
		// The rewards of each reply are dealt with before the window is touched, whether it is
		// open or not.
		result.Deal(default(Null<int>));
		// isOpen decides between refreshing and opening: it is set before HxCreate.open so a later
		// reply refills instead of opening a second window, and cleared only by Hide.
		if (this.isOpen)
		{
			this.fill();
			return;
		}
		this.isOpen = true;
		HxCreate.open(this, HxWinIds.WIN_GroupBuy);
	}

	public virtual void UICreated(object mark)
	{
		this.fill();
		this.output("HxGroupBuyShowClose", "Show", null);
		// The hub marks its tab only once the window is built and shown.
		HxActivityCommon.instance().select();
	}

	void fill()
	{
		global::Array<object> rank = new global::Array<object>();
		foreach (object one in (global::Array)Reflect.field(this.info, "rank"))
		{
			DynamicObject row = new DynamicObject();
			Reflect.setField(row, "Name", Std.@string(Reflect.field(one, "name")));
			Reflect.setField(row, "Reward", Runtime.toInt(Reflect.field(one, "reward")));
			rank.push(row);
		}
		this.output("HxGroupBuyInit", "RankInit", rank);
		DynamicObject player = new DynamicObject();
		// The player's two amounts come straight from the reply's cur and acc fields.
		Reflect.setField(player, "CurGold", Runtime.toInt(Reflect.field(this.info, "cur")));
		Reflect.setField(player, "AccGold", Runtime.toInt(Reflect.field(this.info, "acc")));
		this.output("HxGroupBuyInit", "PlayerInit", player);
		global::Array<object> heroes = new global::Array<object>();
		foreach (object offer in (global::Array)Reflect.field(this.info, "offers"))
		{
			heroes.push(this.hero(offer));
		}
		DynamicObject list = new DynamicObject();
		Reflect.setField(list, "CurPage", this.curPage);
		Reflect.setField(list, "HeroList", heroes);
		this.output("HxGroupBuyInit", "HeroInit", list);
	}

	/// <summary>An offer as the list shows it, with its hero's picture, name, skill and aptitudes.</summary>
	DynamicObject hero(object offer)
	{
		// The offer's id picks the hero row and the row's skillId picks the skill row; each read
		// takes the first match only.
		object proto = HxDataManager.instance().read("hero", "id", new global::Array<object>(new object[] { Reflect.field(offer, "id") })).__get(0);
		object skill = HxDataManager.instance().read("skill", "id", new global::Array<object>(new object[] { Reflect.field(proto, "skillId") })).__get(0);
		// headPoint is stored as JSON text and parsed into the X and Y the list places the picture
		// by.
		object head = haxe.Json.parse(Std.@string(Reflect.field(proto, "headPoint")));
		DynamicObject point = new DynamicObject();
		Reflect.setField(point, "X", (float)Runtime.toDouble(Reflect.field(head, "X")));
		Reflect.setField(point, "Y", (float)Runtime.toDouble(Reflect.field(head, "Y")));
		global::Array joined = (global::Array)Reflect.field(offer, "joined");
		string names = "";
		foreach (object name in joined)
		{
			// Buyers are joined with commas and no leading one: ["A", "B"] gives "A,B", and an
			// empty list gives "".
			names = names + (names == "" ? "" : ",") + Std.@string(name);
		}
		DynamicObject item = new DynamicObject();
		Reflect.setField(item, "SampleId", Std.@string(Reflect.field(offer, "id")));
		Reflect.setField(item, "HeadPoint", point);
		Reflect.setField(item, "Quality", HxConstant.getEColorbyIndex(Runtime.toInt(Reflect.field(proto, "quality"))));
		Reflect.setField(item, "HeroName", Std.@string(Reflect.field(proto, "name")));
		Reflect.setField(item, "GesteBuy", Runtime.toInt(Reflect.field(offer, "price")));
		Reflect.setField(item, "BuyStatus", Runtime.toInt(Reflect.field(offer, "status")));
		Reflect.setField(item, "Career", Std.@string(Reflect.field(proto, "career")));
		// A hero whose skill row is missing shows an empty skill name.
		Reflect.setField(item, "SkillName", skill == null ? "" : Std.@string(Reflect.field(skill, "name")));
		Reflect.setField(item, "LifeQuality", Runtime.toInt(Reflect.field(proto, "hpMulti")));
		Reflect.setField(item, "AttackQuality", Runtime.toInt(Reflect.field(proto, "attackMulti")));
		Reflect.setField(item, "DefenseQuality", Runtime.toInt(Reflect.field(proto, "armorMulti")));
		Reflect.setField(item, "SpeedQuality", Runtime.toInt(Reflect.field(proto, "speedMulti")));
		Reflect.setField(item, "RoleList", names);
		// Buyers so far against the count the offer needs: three joined with activate 5 reads
		// "3/5".
		Reflect.setField(item, "Progress", joined.length + "/" + Std.@string(Reflect.field(offer, "activate")));
		// The gather fields are always sent as off and empty.
		Reflect.setField(item, "IsGather", false);
		Reflect.setField(item, "GatherAttr", "");
		Reflect.setField(item, "GatheredAttr", "");
		return item;
	}

	/// <summary>
	/// UIGroupBuy: Receive takes the refund; Active and Buy ({SampleId, CurPage}) join an offer and
	/// buy its hero; Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		object param = Reflect.field(v, "EventParam");
		if (Runtime.eq(things, "Receive"))
		{
			HxMessageManager.send(HxMessageCode.GROUPBUY_RECEIVE, null);
		}
		else if (Runtime.eq(things, "Active") || Runtime.eq(things, "Buy"))
		{
			// A page number of 0 or below is kept as 1.
			this.curPage = System.Math.Max(1, Runtime.toInt(Reflect.field(param, "CurPage")));
			// Both join and buy send only the offer's id as text; the event name picks the message
			// code.
			HxMessageManager.send(Runtime.eq(things, "Buy") ? HxMessageCode.GROUPBUY_BUY : HxMessageCode.GROUPBUY_ACTIVE, HxMain.obj("id", Std.@string(Reflect.field(param, "SampleId"))));
		}
		else if (Runtime.eq(things, "Hide"))
		{
			// Cleared before hiding, so the next reply opens the window anew rather than filling a
			// hidden one.
			this.isOpen = false;
			this.output("HxGroupBuyShowClose", "Hide", null);
			HxActivityCommon.instance().closed(6);
		}
	}
}
