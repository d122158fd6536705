using System;
using haxe.lang;

/// <summary>
/// Gems (node "GemPanel"): the line-up's heroes, the equipment each wears, the gems inlaid in a piece
/// (up to four, one of a property) and the gem bag; a bag gem clicked goes into the piece chosen, an
/// inlaid one clicked comes out; in selling mode bag gems are marked and sold for copper. The server
/// keeps the gems and the equipment; the gem table gives each gem's property, level and picture;
/// destiny (HxTianMing) raises the properties shown.
/// Refining (node "GemSuccinct") rolls a gem's value anew, for copper or for gold (then it never
/// drops), with one of five talismans (the locks) that lets the best of more rolls count.
/// </summary>
public class HxGem : haxe.lang.HxObject
{
	public static HxGem m_instance;

	/// <summary>The level destiny opens at.</summary>
	public const int DESTINY_LEVEL = 20;

	/// <summary>The server's last gems reply: {gems, equips, capacity, level, purse}.</summary>
	public object state;

	/// <summary>The hero chosen (1-based in the line-up) and its piece of equipment (0-based in what it wears).</summary>
	int heroIndex = 1;
	int equipIndex;
	bool open, showing;

	/// <summary>Selling mode and the gems marked (ids).</summary>
	bool selling;
	global::Array<object> marks = new global::Array<object>();

	global::Array rows, equipRows;

	/// <summary>The refining window: open, the gem chosen (id, -1 none), the talisman chosen (1 none, 2 to 6).</summary>
	bool washOpen;
	int washGem = -1;
	int fu = 1;

	public HxGem()
	{
	}

	public static HxGem instance()
	{
		if (HxGem.m_instance == null)
		{
			HxGem.m_instance = new HxGem();
		}
		return HxGem.m_instance;
	}

	static int num(object o, string key)
	{
		return Runtime.toInt(Reflect.field(o, key));
	}

	/// <summary>A gem's row of the gem table.</summary>
	public virtual object gemRow(object sampleId)
	{
		if (this.rows == null)
		{
			this.rows = HxDataManager.instance().read("gem", null, null);
		}
		return this.rows.__get(HxArraySort.GetArrayIndex(this.rows, sampleId, "id"));
	}

	object equipRow(object id)
	{
		if (this.equipRows == null)
		{
			this.equipRows = HxDataManager.instance().read("equip", null, null);
		}
		return this.equipRows.__get(HxArraySort.GetArrayIndex(this.equipRows, id, "id"));
	}

	/// <summary>A piece's picture (the equip table keeps it as JSON text).</summary>
	object equipPoint(object id)
	{
		object p = Reflect.field(this.equipRow(id), "goodPoint");
		return p is string ? global::haxe.Json.parse((string)p) : p;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "GemPanel", things, param);
	}

	/// <summary>A reply's content (its purse taken), or null (its message tipped) when it failed; for the rune, destiny and soul modules too.</summary>
	public static object content(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return null;
		}
		object c = Reflect.field(v, "content");
		HxRoleUser.instance().refreshPurse(Reflect.field(c, "purse"));
		return c;
	}

	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_GemInlaid, HxWinIds.WIN_GemInlaid);
	}

	public virtual void WashOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_GemWash, HxWinIds.WIN_GemWash);
	}

	public virtual void UICreated(object mark)
	{
		if (num(mark, "Param") == HxWinIds.WIN_GemWash)
		{
			this.washOpen = true;
			this.washGem = -1;
			this.fu = 1;
			HxMessageManager.send(HxMessageCode.GEM_INIT, "{}");
			return;
		}
		this.open = true;
		this.showing = true;
		this.heroIndex = 1;
		this.equipIndex = 0;
		this.selling = false;
		HxMessageManager.send(HxMessageCode.GEM_INIT, "{}");
	}

	/// <summary>The first reply shows the window; later ones its changes.</summary>
	public virtual void DgemInit(object v)
	{
		object c = content(v);
		if (c == null)
		{
			return;
		}
		this.state = c;
		HxSystemConfigure.instance().refreshUserInfo(default(Null<int>));
		if (this.open)
		{
			this.showAll();
		}
		if (this.showing)
		{
			this.showing = false;
			this.output("HxGemInlaidShowHide", "Show", null);
		}
		if (this.washOpen)
		{
			this.washOut("HxGemWashShowHide", "Show", null);
			this.washShow(false, null);
		}
	}

	public virtual void Drefine(object v)
	{
		object c = content(v);
		if (c != null)
		{
			this.state = c;
			HxSystemConfigure.instance().refreshUserInfo(default(Null<int>));
			this.washShow(true, (global::Array)Reflect.field(c, "values"));
		}
	}

	// ---- refining ----

	void washOut(string from, string things, object param)
	{
		HxMain.output(from, "GemSuccinct", things, param);
	}

	/// <summary>The talismans, the rolls (after a refining, shown turning), the gems and the one chosen.</summary>
	void washShow(bool animation, global::Array values)
	{
		global::Array talismans = (global::Array)Reflect.field(this.state, "talismans");
		global::Array<object> fus = new global::Array<object>();
		for (int i = 0; i < 5; i++)
		{
			fus.push(HxMain.obj("Map", HxMain.obj("X", 64 * i, "Y", 960), "Amount", Runtime.toInt(talismans.__get(i))));
		}
		global::Array<object> rolls = new global::Array<object>();
		for (int i = 0; i < 6; i++)
		{
			rolls.push(values == null ? 0 : Runtime.toInt(values.__get(i)));
		}
		object chosen = this.gem(this.washGem);
		object row = chosen == null ? null : this.gemRow(Reflect.field(chosen, "sampleId"));
		this.washOut("HxGemWashInit", "ValueInit", HxMain.obj("Fu", fus, "Gold", row == null ? 0 : 10 * num(row, "level"), "Animation", animation, "SelectFuIndex", this.fu, "Values", rolls));
		global::Array<object> gems = new global::Array<object>();
		global::Array all = this.gems();
		for (int i = 0; i < all.length; i++)
		{
			gems.push(this.gemOut(all.__get(i)));
		}
		this.washOut("HxGemWashInit", "PackInit", HxMain.obj("Gems", gems, "EmptyUV", HxMain.obj("X", 490, "Y", 772)));
		if (chosen != null)
		{
			DynamicObject g = this.gemOut(chosen);
			this.washOut("HxGemWashInit", "SelectGem", HxMain.obj("Map", Reflect.field(g, "HeadPoint"), "Index", this.washGem, "IsPerfect", Reflect.field(g, "IsPerfect"), "Level", num(row, "level"),
				"ValueMap", Std.@string(Reflect.field(row, "prop")), "Scope", num(row, "value") / 2 + "-" + 2 * num(row, "value"), "Name", Std.@string(Reflect.field(row, "name")),
				"Value", num(chosen, "value"), "Copper", 1000 * num(row, "level")));
		}
	}

	public virtual void washEvent(object things, object param)
	{
		if (Runtime.eq(things, "Hide") || Runtime.eq(things, "GemPack"))
		{
			this.washOpen = false;
			this.washOut("HxGemWashShowHide", "Hide", null);
			if (Runtime.eq(things, "GemPack"))
			{
				this.MenuOpen();
			}
		}
		else if (Runtime.eq(things, "SelectGem"))
		{
			this.washGem = num(param, "Index");
			this.washShow(false, null);
		}
		else if (Runtime.eq(things, "SelectFu"))
		{
			this.fu = num(param, "Index");
			this.washShow(false, null);
		}
		else if (Runtime.eq(things, "TipsFu"))
		{
			HxMessageManager.Notice("Lv." + (num(param, "Index") + 2) + "符: " + (num(param, "Index") + 2) + "次取最佳", default(string));
		}
		else if (Runtime.eq(things, "TipsGem"))
		{
			object g = this.gem(num(param, "Index"));
			if (g != null)
			{
				HxMessageManager.Notice(Std.@string(Reflect.field(this.gemOut(g), "Property")), default(string));
			}
		}
		else if (Runtime.eq(things, "Succinct"))
		{
			if (this.gem(this.washGem) == null)
			{
				HxMessageManager.Notice("请选择宝石", default(string));
				return;
			}
			HxMessageManager.send(HxMessageCode.GEM_REFINE, "{\"gem\":" + this.washGem + ",\"fu\":" + this.fu + ",\"gold\":" + (Runtime.eq(Reflect.field(param, "useGold"), true) ? "true" : "false") + "}");
		}
	}

	/// <summary>Reads the gems anew, and shows them if open (destiny has changed their properties, and the heroes' with them).</summary>
	public virtual void refresh()
	{
		HxMessageManager.send(HxMessageCode.GEM_INIT, "{}");
	}

	public virtual void Dgems(object v)
	{
		object c = content(v);
		if (c != null)
		{
			this.state = c;
			HxSystemConfigure.instance().refreshUserInfo(default(Null<int>));
			this.showAll();
		}
	}

	global::Array gems()
	{
		return (global::Array)Reflect.field(this.state, "gems");
	}

	Hx_Hero_Hero hero()
	{
		global::Array heroes = Hx_Hero_HeroManager.instance().getLineUpHerosAll();
		return (Hx_Hero_Hero)heroes.__get(System.Math.Min(this.heroIndex, heroes.length) - 1);
	}

	/// <summary>The pieces the chosen hero wears.</summary>
	global::Array<object> equips()
	{
		global::Array<object> worn = new global::Array<object>();
		global::Array all = (global::Array)Reflect.field(this.state, "equips");
		for (int i = 0; i < all.length; i++)
		{
			if (Runtime.eq(Reflect.field(all.__get(i), "hero"), this.hero().id))
			{
				worn.push(all.__get(i));
			}
		}
		return worn;
	}

	object gem(int id)
	{
		global::Array all = this.gems();
		for (int i = 0; i < all.length; i++)
		{
			if (num(all.__get(i), "id") == id)
			{
				return all.__get(i);
			}
		}
		return null;
	}

	object point(object row)
	{
		return HxMain.obj("X", num(row, "x"), "Y", num(row, "y"));
	}

	/// <summary>A gem's property bonus: its value, raised by destiny.</summary>
	public static int bonus(object g, int destiny)
	{
		return num(g, "value") * (100 + HxTianMing.GEM_BONUS * destiny) / 100;
	}

	/// <summary>A gem as the panel shows it: picture, property text, level, perfect (refined to its top).</summary>
	DynamicObject gemOut(object g)
	{
		object row = this.gemRow(Reflect.field(g, "sampleId"));
		return HxMain.obj("Index", num(g, "id"), "HeadPoint", this.point(row), "Property", Std.@string(Reflect.field(row, "prop")) + "+" + bonus(g, num(this.state, "destiny")),
			"IsPerfect", num(g, "value") >= 2 * num(row, "value"), "Level", num(row, "level"));
	}

	void showAll()
	{
		global::Array heroes = Hx_Hero_HeroManager.instance().getLineUpHerosAll();
		global::Array<object> info = new global::Array<object>();
		global::Array<object> points = new global::Array<object>();
		for (int i = 0; i < 5; i++)
		{
			Hx_Hero_Hero h = (Hx_Hero_Hero)heroes.__get(i);
			info.push(HxMain.obj("Name", h == null ? "" : h.hmodel.isRole() ? HxRoleUser.getNickName() : h.hmodel.getName()));
			points.push(h == null ? HxMain.obj("X", 1945, "Y", 1945) : h.hmodel.getPoint(default(Null<bool>)));
		}
		this.output("HxGemInlaid", "Hero", HxMain.obj("Info", info, "ImagePoint", points, "SelectedIndex", this.heroIndex, "DestinyOpen", num(this.state, "level") >= HxGem.DESTINY_LEVEL));
		global::Array<object> equips = this.equips();
		global::Array<object> shown = new global::Array<object>();
		for (int i = 0; i < equips.length && i < 6; i++)
		{
			shown.push(HxMain.obj("Level", num(equips[i], "level"), "Index", i, "HeadPoint", this.equipPoint(Reflect.field(equips[i], "id"))));
		}
		this.output("HxGemInlaid", "Equip", HxMain.obj("Equip", shown));
		object piece = equips[this.equipIndex];
		global::Array<object> inlaid = new global::Array<object>();
		global::Array<object> bag = new global::Array<object>();
		global::Array all = this.gems();
		for (int i = 0; i < all.length; i++)
		{
			object g = all.__get(i);
			DynamicObject one = this.gemOut(g);
			if (Reflect.field(g, "equip") == null)
			{
				Reflect.setField(one, "SellStatus", HxGem.find(this.marks, num(g, "id")) >= 0);
				bag.push(one);
			}
			else if (piece != null && Runtime.eq(Reflect.field(g, "equip"), Reflect.field(piece, "uid")))
			{
				Reflect.setField(one, "Loc", num(g, "loc"));
				inlaid.push(one);
			}
		}
		this.output("HxGemInlaid", "GemEquip", HxMain.obj("Gems", inlaid));
		this.output("HxGemInlaid", "GemPack", HxMain.obj("Gems", bag, "CurPage", 1, "EmptyUV", HxMain.obj("X", 490, "Y", 772), "Capacity", num(this.state, "capacity")));
	}

	static int find(global::Array a, object x)
	{
		for (int i = 0; i < a.length; i++)
		{
			if (Runtime.eq(a.__get(i), x))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>A bag gem: in selling mode marked or unmarked; else into the piece chosen.</summary>
	void bagGem(int id)
	{
		if (this.selling)
		{
			int at = HxGem.find(this.marks, id);
			global::Array<object> rest = new global::Array<object>();
			foreach (object m in this.marks)
			{
				if (!Runtime.eq(m, id))
				{
					rest.push(m);
				}
			}
			if (at < 0)
			{
				rest.push(id);
			}
			this.marks = rest;
			this.output("HxGemSell", "SellSelect", HxMain.obj("Index", id, "Selected", at < 0));
			return;
		}
		object piece = this.equips()[this.equipIndex];
		if (piece == null)
		{
			HxMessageManager.Notice("请先选择装备", default(string));
			return;
		}
		HxMessageManager.send(HxMessageCode.GEM_INLAY, "{\"gem\":" + id + ",\"equip\":\"" + Std.@string(Reflect.field(piece, "uid")) + "\"}");
	}

	/// <summary>The sell button: selling mode on; pressed again, the marked gems are sold and the mode ends.</summary>
	void sellButton()
	{
		this.selling = !this.selling;
		if (this.selling)
		{
			this.marks = new global::Array<object>();
			this.output("HxGemSell", "Show", null);
			return;
		}
		this.output("HxGemSell", "Hide", null);
		if (this.marks.length > 0)
		{
			string ids = "";
			for (int i = 0; i < this.marks.length; i++)
			{
				ids += (i > 0 ? "," : "") + Std.@string(this.marks[i]);
			}
			this.marks = new global::Array<object>();
			HxMessageManager.send(HxMessageCode.GEM_SELL, "{\"gems\":[" + ids + "]}");
		}
	}

	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		object param = Reflect.field(v, "EventParam");
		if (Runtime.eq(Reflect.field(v, "EventNode"), "GemSuccinct"))
		{
			this.washEvent(things, param);
		}
		else if (Runtime.eq(things, "Succinct"))
		{
			this.open = false;
			this.output("HxGemInlaidShowHide", "Hide", null);
			this.WashOpen();
		}
		else if (Runtime.eq(things, "Hide"))
		{
			this.open = false;
			this.output("HxGemInlaidShowHide", "Hide", null);
		}
		else if (Runtime.eq(things, "HeroClick"))
		{
			this.heroIndex = System.Math.Max(1, Runtime.toInt(param));
			this.equipIndex = 0;
			this.showAll();
		}
		else if (Runtime.eq(things, "EquipClick"))
		{
			this.equipIndex = Runtime.toInt(param);
			this.showAll();
		}
		else if (Runtime.eq(things, "RightClick") || Runtime.eq(things, "Wear"))
		{
			this.bagGem(num(param, "Index"));
		}
		else if (Runtime.eq(things, "CenterClick") || Runtime.eq(things, "TakeOff"))
		{
			HxMessageManager.send(HxMessageCode.GEM_TAKEOUT, "{\"gem\":" + num(param, "Index") + "}");
		}
		else if (Runtime.eq(things, "SellBtn"))
		{
			this.sellButton();
		}
		else if (Runtime.eq(things, "CheckEquipInfo"))
		{
			object piece = this.equips()[this.equipIndex];
			if (piece != null)
			{
				HxMessageManager.Notice(Std.@string(Reflect.field(this.equipRow(Reflect.field(piece, "id")), "name")) + " Lv." + num(piece, "level"), default(string));
			}
		}
		else
		{
			HxMessageManager.print("HxGem: no action for " + Std.@string(Reflect.field(v, "EventFrom")) + "/" + Std.@string(things));
		}
	}
}
