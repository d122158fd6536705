/*
 * Turns the gift frame to page 2 and asks the server for the pack list; Dpacks stores the packs,
 * applies any rewards in the reply, then opens the window or, when it is already open, sends it a
 * fresh Init. UICreated and Dpacks both build the screen rows through list(). The isOpen flag, set
 * when the window opens and cleared on Hide, decides whether a reply refreshes the window or opens
 * it.
 */
using System;
using haxe.lang;

/// <summary>
/// The paid packages (tab 2 of the gift frame: first charge, gold and golden-lotus packs): each can
/// be taken once the role's paid total reaches its need; until then its button goes to recharge.
/// </summary>
public class HxRechargePackage : haxe.lang.HxObject
{
	public static HxRechargePackage m_instance;

	public HxMain root;

	public bool isOpen;

	public global::Array packs = new global::Array<object>();

	public HxRechargePackage()
	{
	}

	public static HxRechargePackage instance()
	{
		// A new instance is built whenever HxMain.root changes, so a new root starts with no packs
		// and isOpen false.
		if (HxRechargePackage.m_instance == null || HxRechargePackage.m_instance.root != HxMain.root)
		{
			HxRechargePackage.m_instance = new HxRechargePackage();
			HxRechargePackage.m_instance.root = HxMain.root;
		}
		return HxRechargePackage.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "RechargePackage", things, param);
	}

	public virtual void MenuOpen()
	{
		HxGiftCommon.instance().page(2);
		// The window is not opened here: Dpacks opens it once the list arrives.
		HxMessageManager.send(HxMessageCode.PACK_LIST, null);
	}

	/// <summary>{packs} (and, after a take, rewardsResult).</summary>
	public virtual void Dpacks(object v)
	{
		if (!HxMessageManager.ok(v, true))
		{
			return;
		}
		object content = Reflect.field(v, "content");
		this.packs = (global::Array)Reflect.field(content, "packs");
		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Reflect.field(content, "rewardsResult"));
		// Deal runs on every accepted reply with no mark, so any rewards it lists are applied and
		// shown as a tip.
		result.Deal(default(Null<int>));
		if (this.isOpen)
		{
			this.output("HxRechargePackage_Init", "Init", this.list());
		}
		else if (HxGiftCommon.instance().current == 2)
		{
			this.isOpen = true;
			HxCreate.open(this, HxWinIds.WIN_RechargePackage);
		}
	}

	public virtual void UICreated(object mark)
	{
		this.output("HxRechargePackage_Init", "Init", this.list());
		this.output("HxRechargePackageShowClose", "Show", null);
	}

	/// <summary>[{Type, Id, State, Reward:[{Count, Type, X, Y, SampleId, Index}]}], by type.</summary>
	global::Array<object> list()
	{
		global::Array<object> list = new global::Array<object>();
		foreach (object pack in this.packs)
		{
			global::Array<object> rewards = new global::Array<object>();
			// Index counts the rewards within one pack and starts again at 0 for the next pack.
			int index = 0;
			foreach (object e in (global::Array)Reflect.field(pack, "rewards"))
			{
				object item = HxDataManager.instance().getItemSO(Std.@string(Reflect.field(e, "code")));
				// goodPoint is JSON text; when the item has no data, its reward gets X and Y of 0.
				object point = item == null ? null : haxe.Json.parse(Std.@string(Reflect.field(item, "goodPoint")));
				DynamicObject reward = new DynamicObject();
				Reflect.setField(reward, "Count", Runtime.toInt(Reflect.field(e, "amount")));
				Reflect.setField(reward, "Type", Std.@string(Reflect.field(e, "type")));
				Reflect.setField(reward, "X", point == null ? 0 : Runtime.toInt(Reflect.field(point, "X")));
				Reflect.setField(reward, "Y", point == null ? 0 : Runtime.toInt(Reflect.field(point, "Y")));
				Reflect.setField(reward, "SampleId", Std.@string(Reflect.field(e, "code")));
				Reflect.setField(reward, "Index", index++);
				rewards.push(reward);
			}
			DynamicObject one = new DynamicObject();
			Reflect.setField(one, "Type", Runtime.toInt(Reflect.field(pack, "type")));
			Reflect.setField(one, "Id", Std.@string(Reflect.field(pack, "id")));
			Reflect.setField(one, "State", Std.@string(Reflect.field(pack, "state")));
			Reflect.setField(one, "Reward", rewards);
			list.push(one);
		}
		return list;
	}

	/// <summary>
	/// UIRechargePackage: ClickButton {Mark 1 take | 0 charge, Id}; Explain (a reward: its name as a
	/// tip); Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		object param = Reflect.field(v, "EventParam");
		// Mark is compared with Runtime.eq; a Mark other than 1 or 0 falls through to the Explain
		// and Hide checks, which do not match ClickButton.
		if (Runtime.eq(things, "ClickButton") && Runtime.eq(Reflect.field(param, "Mark"), 1))
		{
			// The id is JSON-stringified, so its quotes are added and escaped: Id abc gives
			// {"id":"abc"}.
			HxMessageManager.send(HxMessageCode.PACK_TAKE, "{\"id\":" + haxe.Json.stringify(Std.@string(Reflect.field(param, "Id"))) + "}");
		}
		else if (Runtime.eq(things, "ClickButton") && Runtime.eq(Reflect.field(param, "Mark"), 0))
		{
			HxRecharge.instance().MenuOpen();
		}
		else if (Runtime.eq(things, "Explain"))
		{
			HxMessageManager.Notice(HxLimitActivity.rewardName(Std.@string(Reflect.field(param, "SampleId"))), default(string));
		}
		else if (Runtime.eq(things, "Hide"))
		{
			// With isOpen cleared, a later Dpacks opens the window again only while the gift frame
			// is on page 2.
			this.isOpen = false;
			this.output("HxRechargePackageShowClose", "Hide", null);
			HxGiftCommon.instance().closed(2);
		}
	}
}
