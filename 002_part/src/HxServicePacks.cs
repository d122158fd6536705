using System;
using haxe.lang;

/// <summary>
/// The open-server packs (tab 0 of the activity hub): the celebration gift of the first days and
/// the VIP gifts, and the gifts of registration days 2, 3, 7, 21 and 28, each taken once it is
/// reached.
/// </summary>
public class HxServicePacks : haxe.lang.HxObject
{
	public static HxServicePacks m_instance;

	public HxMain root;

	public bool isOpen;

	/// <summary>The tab on show (CelebrateOpen, RegisteTwo, ...) and its packs as the server sent them.</summary>
	public string tab = "CelebrateOpen";
	public global::Array entries = new global::Array<object>();

	public HxServicePacks()
	{
	}

	public static HxServicePacks instance()
	{
		if (HxServicePacks.m_instance == null || HxServicePacks.m_instance.root != HxMain.root)
		{
			HxServicePacks.m_instance = new HxServicePacks();
			HxServicePacks.m_instance.root = HxMain.root;
		}
		return HxServicePacks.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "ServicePacks", things, param);
	}

	public virtual void MenuOpen()
	{
		if (this.isOpen)
		{
			return;
		}
		HxActivityCommon.instance().page(0);
		this.isOpen = true;
		this.tab = "CelebrateOpen";
		HxCreate.open(this, HxWinIds.WIN_ServicePacks);
	}

	public virtual void UICreated(object mark)
	{
		this.output("HxServicePacksShowClose", "Show", null);
		HxActivityCommon.instance().select();
		HxMessageManager.send(HxMessageCode.SERVICEPACK_TAB, HxMain.obj("tab", this.tab));
	}

	/// <summary>{tab, entries} (and, after a take, rewardsResult).</summary>
	public virtual void Dpacks(object v)
	{
		if (!HxMessageManager.ok(v, true))
		{
			return;
		}
		object content = Reflect.field(v, "content");
		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Reflect.field(content, "rewardsResult"));
		result.Deal(default(Null<int>));
		this.tab = Std.@string(Reflect.field(content, "tab"));
		this.entries = (global::Array)Reflect.field(content, "entries");
		if (this.isOpen)
		{
			this.output("HxServicePacksInfo", this.tab, this.list());
		}
	}

	/// <summary>
	/// [{Name, Contents, ContentText, Type, Data}]: a single pack's Data is {State, Id, Current,
	/// Total}; the VIP packs make one entry whose Data is their rows [{Id, Request, Award, State}].
	/// </summary>
	global::Array<object> list()
	{
		global::Array<object> list = new global::Array<object>();
		global::Array<object> vip = new global::Array<object>();
		foreach (object pack in this.entries)
		{
			if (Runtime.eq(Reflect.field(pack, "kind"), "vip"))
			{
				DynamicObject row = new DynamicObject();
				Reflect.setField(row, "Id", Reflect.field(pack, "id"));
				Reflect.setField(row, "Request", "VIP" + Std.@string(Reflect.field(pack, "need")));
				Reflect.setField(row, "Award", HxLimitActivity.rewardText(Reflect.field(pack, "rewards")));
				Reflect.setField(row, "State", Std.@string(Reflect.field(pack, "state")));
				vip.push(row);
				continue;
			}
			DynamicObject data = new DynamicObject();
			Reflect.setField(data, "State", Std.@string(Reflect.field(pack, "state")));
			Reflect.setField(data, "Id", Reflect.field(pack, "id"));
			Reflect.setField(data, "Current", 0);
			Reflect.setField(data, "Total", 0);
			list.push(entry(Std.@string(Reflect.field(pack, "name")), HxLimitActivity.rewardText(Reflect.field(pack, "rewards")), "", data));
		}
		if (vip.length > 0)
		{
			list.push(entry("VIP", "VIP", "vip", vip));
		}
		return list;
	}

	static DynamicObject entry(string name, string text, string type, object data)
	{
		DynamicObject one = new DynamicObject();
		Reflect.setField(one, "Name", name);
		Reflect.setField(one, "Contents", "<s:0.042><c:ffffff>" + name);
		Reflect.setField(one, "ContentText", "<s:0.042><c:ffff00>" + text);
		Reflect.setField(one, "Type", type);
		Reflect.setField(one, "Data", data);
		return one;
	}

	/// <summary>
	/// UIServicePacks: a tab's name shows it; GainReward (an id) takes it; CheckInfo/CheckVIPInfo (an
	/// id) tells its rewards; GainCardReward (a card code: none is valid); Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		switch (things)
		{
			case "CelebrateOpen":
			case "RegisteTwo":
			case "RegisteThree":
			case "RegisteSeven":
			case "RegisteTwentyFirst":
			case "RegisteTwentyEighth":
				HxMessageManager.send(HxMessageCode.SERVICEPACK_TAB, HxMain.obj("tab", things));
				break;
			case "GainReward":
				HxMessageManager.send(HxMessageCode.SERVICEPACK_TAKE, HxMain.obj("id", Std.@string(param)));
				break;
			case "GainCardReward":
				HxToy.instance().errorCodeHandle(-8);
				break;
			case "CheckInfo":
			case "CheckVIPInfo":
				int index = HxArraySort.GetArrayIndex(this.entries, param, "id");
				if (index >= 0)
				{
					this.output("HxServicePacksInfo", "CheckInfo", "<s:0.042><c:ffffff>" + HxLimitActivity.rewardText(Reflect.field(this.entries.__get(index), "rewards")));
				}
				break;
			case "Hide":
				this.isOpen = false;
				this.output("HxServicePacksShowClose", "Hide", null);
				HxActivityCommon.instance().closed(0);
				break;
		}
	}
}
