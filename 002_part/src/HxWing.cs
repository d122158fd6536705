using System;
using haxe.lang;

/// <summary>
/// Wings (node "Sobriquet", the nickname menu): the wing list shown on the role's figure, feeding a
/// wing experience, and passing one wing's experience on to another. The server keeps the role's wings
/// and its wing experience; the wing table gives each wing's name, picture, model and opening level.
/// The wing window posts no CreatePerfabDone, so its data goes out a frame after it is built.
/// </summary>
public class HxWing : haxe.lang.HxObject
{
	public static HxWing m_instance;

	/// <summary>The server's last wings reply: {wings:[{id, level, exp}], exp, worn}.</summary>
	public object state;

	/// <summary>Whether the window is open; the wings the inherit page passes from and to.</summary>
	bool open;
	string pass, accept;
	bool useGold;

	public HxWing()
	{
	}

	public static HxWing instance()
	{
		if (HxWing.m_instance == null)
		{
			HxWing.m_instance = new HxWing();
		}
		return HxWing.m_instance;
	}

	static int num(object o, string key)
	{
		return Runtime.toInt(Reflect.field(o, key));
	}

	void output(string from, string things, object param)
	{
		HxMain.root.event_out_asyn(HxMain.evt(from, "Sobriquet", things, param));
	}

	/// <summary>Experience a wing needs to pass its level (as the server counts it).</summary>
	static int nextExp(int level)
	{
		return 200 * level;
	}

	/// <summary>The role's wing record of that id, or null when it is not open.</summary>
	object mine(object id)
	{
		global::Array wings = (global::Array)Reflect.field(this.state, "wings");
		return wings.__get(HxArraySort.GetArrayIndex(wings, id, "id"));
	}

	/// <summary>Every wing of the table as the list shows it: state 0 not open, 1 open, 2 worn.</summary>
	global::Array<object> wings()
	{
		global::Array<object> list = new global::Array<object>();
		global::Array rows = HxDataManager.instance().read("wing", null, null);
		for (int i = 0; i < rows.length; i++)
		{
			object row = rows.__get(i);
			object id = Reflect.field(row, "id");
			object w = this.mine(id);
			int level = w == null ? 1 : num(w, "level");
			int attack = num(row, "attack");
			list.push(HxMain.obj("Id", id, "Name", Reflect.field(row, "name"), "Point", haxe.Json.parse(Std.@string(Reflect.field(row, "point"))), "Level", level,
				"Conditions", "Lv." + num(row, "level") + " 开启", "State", w == null ? 0 : Runtime.eq(Reflect.field(this.state, "worn"), id) ? 2 : 1, "module", num(row, "module"),
				"CurrentAttr", "攻击+" + attack * level, "NextAttr", "攻击+" + attack * (level + 1), "Exp", w == null ? 0 : num(w, "exp"), "NextExp", nextExp(level)));
		}
		return list;
	}

	/// <summary>Opens the window and asks for the wings; the window fills in when they come.</summary>
	public virtual void MenuOpen()
	{
		if (!this.open)
		{
			this.open = true;
			this.pass = this.accept = null;
			this.useGold = false;
			HxCreate.open(null, HxWinIds.WIN_Wing);
			this.output("HxWingShowClose", "Show", null);
		}
		HxMessageManager.send(HxMessageCode.WING_LIST, "{}");
	}

	/// <summary>The wings: the worn one goes on the role, the list and the experience are shown.</summary>
	public virtual void DwingList(object v)
	{
		object c = HxMessageManager.content(v);
		if (c != null)
		{
			this.show(c);
		}
	}

	void show(object c)
	{
		this.state = c;
		object worn = Reflect.field(c, "worn");
		HxSobriquet.instance().currentKnightId = worn == null ? null : Std.@string(worn);
		if (!this.open)
		{
			return;
		}
		object sob = HxSobriquet.instance().getCurrentSob(HxSobriquet.instance().currentKnightId);
		this.output("HxWing_wing_disp", "Init", HxMain.obj("Wings", this.wings(), "zhujueType", Hx_Hero_HeroManager.instance().getRoleHero().hmodel.getModel(), "module", sob == null ? 0 : num(sob, "module")));
		this.output("HxWingUpgrade_Init", "Init", num(c, "exp"));
		this.refreshInherit();
	}

	/// <summary>The inherit page: the open wings to drag, the two chosen and what passing costs.</summary>
	void refreshInherit()
	{
		global::Array<object> items = new global::Array<object>();
		global::Array<object> all = this.wings();
		for (int i = 0; i < all.length; i++)
		{
			if (num(all[i], "State") > 0)
			{
				items.push(HxMain.obj("Id", Reflect.field(all[i], "Id"), "Name", Reflect.field(all[i], "Name"), "Point", Reflect.field(all[i], "Point")));
			}
		}
		this.output("HxWing_itemList_init", "Init", items);
		object from = this.pass == null ? null : all[HxArraySort.GetArrayIndex(all, this.pass, "Id")];
		object to = this.accept == null ? null : all[HxArraySort.GetArrayIndex(all, this.accept, "Id")];
		this.output("HxInherit_RefreshInfo", "ShowChange", HxMain.obj("passLev", from == null ? "" : Std.@string(Reflect.field(from, "Level")), "passDes", from == null ? "" : Std.@string(Reflect.field(from, "CurrentAttr")),
			"passName", from == null ? "" : Std.@string(Reflect.field(from, "Name")), "acceptLev", to == null ? "" : Std.@string(Reflect.field(to, "Level")),
			"acceptDes", to == null ? "" : Std.@string(Reflect.field(to, "CurrentAttr")), "acceptName", to == null ? "" : Std.@string(Reflect.field(to, "Name")), "gold", this.useGold ? "50" : "0"));
	}

	/// <summary>All the experience the passing wing holds, of the levels it passed and the one it is in.</summary>
	int passExp()
	{
		object w = this.mine(this.pass);
		int total = num(w, "exp");
		for (int level = 1; level < num(w, "level"); level++)
		{
			total += nextExp(level);
		}
		return this.useGold ? total : total / 2;
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom"));
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		if (from == "UISobriquet" && things == "Hide")
		{
			this.open = false;
			this.output("HxWingShowClose", "Hide", null);
		}
		else if (from == "UISobriquet" && things == "Upgrade" && this.state != null)
		{
			this.output("HxWingUpgrade_Init", "Init", num(this.state, "exp"));
		}
		else if (from == "UISobriquet" && things == "Inherit" && this.state != null)
		{
			this.refreshInherit();
		}
		else if (from == "UIUpgrade" && things == "Upgrade")
		{
			HxMessageManager.send(HxMessageCode.WING_UPGRADE, "{\"id\":\"" + Std.@string(Reflect.field(param, "Id")) + "\",\"exp\":" + Runtime.toInt(Reflect.field(param, "Exp")) + "}");
		}
		else if (from == "UIInherit" && things == "ClickName")
		{
			string id = Std.@string(Reflect.field(param, "Id"));
			if (Runtime.eq(Reflect.field(param, "isInherit"), true))
			{
				this.accept = id;
			}
			else
			{
				this.pass = id;
			}
			this.refreshInherit();
		}
		else if (from == "UIInherit" && things == "ClickGold")
		{
			this.useGold = Runtime.eq(param, 1);
			this.refreshInherit();
		}
		else if (from == "UIInherit" && things == "Inherit")
		{
			if (this.pass == null || this.accept == null || this.pass == this.accept)
			{
				HxMessageManager.Notice("请先选择传承和继承的翅膀", default(string));
				return;
			}
			this.output("HxInherit_RefreshInfo", "Exp", Std.@string(this.passExp()));
		}
		else if (from == "UIInherit" && things == "ComfirmInherit")
		{
			HxMessageManager.send(HxMessageCode.WING_INHERIT, "{\"pass\":\"" + this.pass + "\",\"accept\":\"" + this.accept + "\",\"useGold\":" + (this.useGold ? "true" : "false") + "}");
		}
	}

	/// <summary>A wing fed or passed on: the wings again, and the purse the gold came from.</summary>
	public virtual void DwingChange(object v)
	{
		object c = HxMessageManager.content(v);
		if (c != null)
		{
			HxRoleUser.instance().sendCodeRefreshPurse();
			this.show(c);
		}
	}
}
