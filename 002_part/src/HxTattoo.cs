using System;
using haxe.lang;

/// <summary>
/// Runes (tattoos): the wheel that turns for them (node "Tattoo") and the rune bag (nodes "TattooPack"
/// and "DesInstruct"): the line-up's heroes each wear runes in eight slots; unworn runes can be turned
/// into rune power (up to three at once, in the turning pop) that upgrades worn runes. The server keeps
/// the wheels, the role's runes, rune points and power. The rune shop (node "TattooShop") sells the
/// runes of quality 2 and up for gold (tag GOLD_POINT) and those of quality 1 for rune points
/// (COPPER_POINT). The rune table gives each rune's name, quality, property and picture.
/// </summary>
public class HxTattoo : haxe.lang.HxObject
{
	public static HxTattoo m_instance;

	/// <summary>The wheels, cheapest first, as the wheel screen names them.</summary>
	public static readonly string[] Wheels = { "PUTONG", "JINGZHI", "ZHUOYUE", "CHUANSHUO", "NITIAN", "YAOTIAN" };

	/// <summary>The server's last runes reply: {wheel, open, points, vip, cost, slots, runes, purse}.</summary>
	public object state;

	/// <summary>The runes the last turn gave, shown when the wheel stops; the wheels open before it.</summary>
	global::Array pending;
	int openBefore;

	global::Array rows;

	/// <summary>Which windows are open; the bag's hero (1-based in the line-up) and where the bag was opened from (14: the wheel).</summary>
	bool turnOpen;
	public bool bagOpen;
	int heroIndex = 1;
	object bagFrom;

	/// <summary>The bag's runes (unworn, in the server's order); in turning mode, the ones picked.</summary>
	global::Array<object> bag = new global::Array<object>();
	bool turning;
	global::Array<object> picks = new global::Array<object>();

	/// <summary>The shop's tag and the runes on sale there (rows of the rune table).</summary>
	bool shopOpen;
	string tag = "GOLD_POINT";
	global::Array<object> sale = new global::Array<object>();

	/// <summary>The picture of an empty slot.</summary>
	static readonly object EmptyUV = HxMain.obj("X", 490f, "Y", 772f);

	public HxTattoo()
	{
	}

	public static HxTattoo instance()
	{
		if (HxTattoo.m_instance == null)
		{
			HxTattoo.m_instance = new HxTattoo();
		}
		return HxTattoo.m_instance;
	}

	/// <summary>A rune's row of the rune table.</summary>
	public virtual object rune(object sampleId)
	{
		if (this.rows == null)
		{
			this.rows = HxDataManager.instance().read("tattoo", null, null);
		}
		return this.rows.__get(HxArraySort.GetArrayIndex(this.rows, sampleId, "id"));
	}

	static int find(global::Array a, object x)
	{
		for (int i = 0; i < a.length; i++)
		{
			if (a.__get(i) == x)
			{
				return i;
			}
		}
		return -1;
	}

	static int num(object o, string key)
	{
		return Runtime.toInt(Reflect.field(o, key));
	}

	void output(string from, string things, object param, string node = "Tattoo")
	{
		HxMain.output(from, node, things, param);
	}

	void bagOut(string from, string things, object param)
	{
		this.output(from, things, param, "TattooPack");
	}

	/// <summary>Opens the wheel window; the window's UICreated gets its id back.</summary>
	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_TattooTurntable, HxWinIds.WIN_TattooTurntable);
	}

	/// <summary>Opens the bag; from 14 (the wheel) its closing goes back to the wheel.</summary>
	public virtual void BagOpen(object from)
	{
		this.bagFrom = from;
		HxCreate.open(this, HxWinIds.WIN_TattooBag, HxWinIds.WIN_TattooBag);
	}

	public virtual void ShopOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_TattooShop, HxWinIds.WIN_TattooShop);
	}

	public virtual void UICreated(object mark)
	{
		if (num(mark, "Param") == HxWinIds.WIN_TattooShop)
		{
			this.shopOpen = true;
			this.tag = "GOLD_POINT";
			this.output("HxTattooShop_Show_Hide", "Show", null, "TattooShop");
		}
		else if (num(mark, "Param") == HxWinIds.WIN_TattooTurntable)
		{
			this.turnOpen = true;
			this.output("HxTattooTurnShowClose", "Show", null);
		}
		else if (num(mark, "Param") == HxWinIds.WIN_TattooBag)
		{
			this.bagOpen = true;
			this.heroIndex = 1;
			this.turning = false;
			this.bagOut("HxTattooFrameShowClose", "Show", this.bagFrom);
			this.bagOut("HxTattooFrameAccept", "SelectInit", HxPeopleProperty.getHerosSample(new Null<int>(1, true), Hx_Hero_HeroManager.instance().getLineUpHerosAll(), null));
		}
		HxMessageManager.send(HxMessageCode.TATTOO_INIT, "{}");
	}

	public virtual void DruneInit(object v)
	{
		object c = HxGem.content(v);
		if (c != null)
		{
			this.state = c;
			HxSystemConfigure.instance().refreshUserInfo(default(Null<int>));
			if (this.turnOpen)
			{
				this.turnInit();
			}
			this.bagShow();
			this.shopShow();
		}
	}

	/// <summary>A wear or take-off: the bag and the hero show the change.</summary>
	public virtual void Dbag(object v)
	{
		object c = HxGem.content(v);
		if (c != null)
		{
			this.state = c;
			HxSystemConfigure.instance().refreshUserInfo(default(Null<int>));
			this.bagShow();
		}
	}

	/// <summary>Runes turned into power: the turning pop closes, turning mode ends.</summary>
	public virtual void Dconvert(object v)
	{
		this.Dbag(v);
		this.output("HxTattooActivate", "Hide", null, "TattooPack");
		this.turnMode(false);
	}

	public virtual void Dupgrade(object v)
	{
		this.Dbag(v);
		this.bagOut("HxTattooUpgradeShowClose", "Hide", null);
	}

	public virtual void Dbuy(object v)
	{
		object c = HxGem.content(v);
		if (c != null)
		{
			this.state = c;
			this.output("HxTattooShopInfo", "Hide", null, "TattooShop");
			this.shopShow();
			if (this.turnOpen)
			{
				this.output("HxTattooTurnAccept", "RefreshOwns", this.owns());
			}
		}
	}

	// ---- the shop ----

	bool gold()
	{
		return this.tag == "GOLD_POINT";
	}

	/// <summary>The price of a rune of the tag shown.</summary>
	int price(object row)
	{
		return num(row, this.gold() ? "gold" : "points");
	}

	/// <summary>The tag's runes, each with its price, and what the role has to pay with.</summary>
	void shopShow()
	{
		if (!this.shopOpen || this.state == null)
		{
			return;
		}
		if (this.rows == null)
		{
			this.rune(null);
		}
		this.sale = new global::Array<object>();
		global::Array<object> list = new global::Array<object>();
		for (int i = 0; i < this.rows.length; i++)
		{
			object row = this.rows.__get(i);
			if (this.gold() ? num(row, "quality") >= 2 : num(row, "quality") == 1)
			{
				list.push(HxMain.obj("Index", this.sale.length, "Level", "Lv.1", "Map", map(row), "Name", Std.@string(Reflect.field(row, "name")), "Points", Std.@string(this.price(row)), "Quality", quality(row)));
				this.sale.push(row);
			}
		}
		this.output("HxTattooShop", "Init", HxMain.obj("CurTag", this.tag, "List", list, "Length", 12, "Points", this.gold() ? HxRoleUser.instance().getgold() : num(this.state, "points")), "TattooShop");
	}

	void shopEvent(object from, object things, object param)
	{
		if (Runtime.eq(from, "UITattooShop") && Runtime.eq(things, "Hide"))
		{
			this.shopOpen = false;
			this.output("HxTattooShop_Show_Hide", "Hide", null, "TattooShop");
		}
		else if (Runtime.eq(from, "UITattooShop") && Runtime.eq(things, "Tag"))
		{
			this.tag = Std.@string(param);
			this.shopShow();
		}
		else if (Runtime.eq(from, "UITattooShop") && (Runtime.eq(things, "Tips") || Runtime.eq(things, "Buy")))
		{
			object row = this.sale.__get(Runtime.toInt(param));
			if (row == null)
			{
				return;
			}
			if (Runtime.eq(things, "Tips"))
			{
				HxMessageManager.Notice(Std.@string(Reflect.field(row, "name")) + " " + Std.@string(Reflect.field(row, "prop")) + "+" + num(row, "value"), default(string));
				return;
			}
			this.output("HxTattooShopInfo", "Init", HxMain.obj("Max", 10, "Index", Runtime.toInt(param), "Id", Reflect.field(row, "id"), "Map", map(row), "Quality", quality(row), "Name", Std.@string(Reflect.field(row, "name")),
				"NeedActivate", false, "Point", this.price(row), "Type", this.gold() ? "日耀积分" : "月耀积分"), "TattooShop");
			this.output("HxTattooShopInfo", "Show", null, "TattooShop");
		}
		else if (Runtime.eq(from, "UITattooShopInfo") && Runtime.eq(things, "Hide"))
		{
			this.output("HxTattooShopInfo", "Hide", null, "TattooShop");
		}
		else if (Runtime.eq(from, "UITattooShopInfo") && Runtime.eq(things, "Sure"))
		{
			HxMessageManager.send(HxMessageCode.TATTOO_BUY, "{\"id\":\"" + Std.@string(Reflect.field(param, "Shop_ID")) + "\",\"num\":" + num(param, "Shop_NUM") + ",\"tag\":\"" + this.tag + "\"}");
		}
		else
		{
			HxMessageManager.print("HxTattoo: no action for " + Std.@string(from) + "/" + Std.@string(things));
		}
	}

	// ---- the bag ----

	Hx_Hero_Hero hero()
	{
		global::Array heroes = Hx_Hero_HeroManager.instance().getLineUpHerosAll();
		return (Hx_Hero_Hero)heroes.__get(System.Math.Min(this.heroIndex, heroes.length) - 1);
	}

	global::Array runes()
	{
		return (global::Array)Reflect.field(this.state, "runes");
	}

	/// <summary>The rune worn in the hero's slot, or null.</summary>
	object worn(int slot)
	{
		global::Array all = this.runes();
		for (int i = 0; i < all.length; i++)
		{
			object r = all.__get(i);
			if (Runtime.eq(Reflect.field(r, "hero"), this.hero().id) && num(r, "slot") == slot)
			{
				return r;
			}
		}
		return null;
	}

	static object map(object row)
	{
		return HxMain.obj("X", (float)num(row, "x"), "Y", (float)num(row, "y"));
	}

	static string quality(object row)
	{
		return HxConstant.getEColorbyIndex(num(row, "quality"));
	}

	/// <summary>A rune's property bonus: its value a level.</summary>
	public virtual int bonus(object rune)
	{
		return num(this.rune(Reflect.field(rune, "sampleId")), "value") * num(rune, "level");
	}

	bool upgradable(object rune)
	{
		return num(rune, "level") < 10 && num(this.state, "power") >= 20 * num(rune, "level");
	}

	object tips(object rune)
	{
		object row = this.rune(Reflect.field(rune, "sampleId"));
		return HxMain.obj("Desc", "Lv." + num(rune, "level") + " " + Std.@string(Reflect.field(row, "prop")) + "+" + this.bonus(rune), "Color", quality(row), "name", Std.@string(Reflect.field(row, "name")));
	}

	/// <summary>The hero's properties (with its runes, equipment and gems), its eight slots, the rune power and the bag.</summary>
	void bagShow()
	{
		if (!this.bagOpen || this.state == null)
		{
			return;
		}
		Hx_Hero_Hero h = this.hero();
		object attrs = h.hmodel.getAttributes(default(Null<bool>));
		DynamicObject p = HxMain.obj("NickName", h.hmodel.isRole() ? HxRoleUser.getNickName() : h.hmodel.getName(), "Level", h.hmodel.getLevel(), "Color", HxConstant.getEColorbyIndex(h.hmodel.getQuality()), "EmptyUV", EmptyUV);
		foreach (string key in new string[] { "Health", "Attack", "Armor", "Speed", "Accuracy", "Miss", "Crit", "Ignore" })
		{
			Reflect.setField(p, key, num(attrs, key == "Health" ? "Hp" : key));
		}
		global::Array<object> slots = new global::Array<object>();
		for (int i = 0; i < 8; i++)
		{
			object r = this.worn(i);
			if (r == null)
			{
				slots.push(HxMain.obj("SampleId", null, "Lock", i >= num(this.state, "heroSlots")));
				continue;
			}
			object row = this.rune(Reflect.field(r, "sampleId"));
			slots.push(HxMain.obj("Id", Std.@string(Reflect.field(r, "id")), "SampleId", Reflect.field(r, "sampleId"), "Map", map(row), "Level", Std.@string(num(r, "level")), "Lock", false, "Arrow", this.upgradable(r)));
		}
		Reflect.setField(p, "Tattoos", slots);
		this.bagOut("HxTattooFrameAccept", "TattooInit", p);
		this.bagOut("HxTattooFrameAccept", "ExpPool", num(this.state, "power"));
		this.bag = new global::Array<object>();
		global::Array all = this.runes();
		for (int i = 0; i < all.length; i++)
		{
			if (Reflect.field(all.__get(i), "hero") == null)
			{
				this.bag.push(all.__get(i));
			}
		}
		global::Array<object> items = new global::Array<object>();
		for (int i = 0; i < this.bag.length; i++)
		{
			object r = this.bag[i];
			object row = this.rune(Reflect.field(r, "sampleId"));
			items.push(HxMain.obj("Id", Std.@string(Reflect.field(r, "id")), "Index", i, "SampleId", Reflect.field(r, "sampleId"), "Level", Std.@string(num(r, "level")), "Map", map(row),
				"Name", Std.@string(Reflect.field(row, "name")), "Num", 1, "Quality", quality(row), "Activate", false, "TurnStatus", find(this.picks, r) >= 0, "WearAble", true));
		}
		this.bagOut("HxTattooFrameAccept", "TattooAllInit", HxMain.obj("Tattoos", items, "EmptyUV", EmptyUV));
	}

	/// <summary>Turning mode on (the bag's runes are marked as they are picked) or off.</summary>
	void turnMode(bool on)
	{
		this.turning = on;
		this.picks = new global::Array<object>();
		this.output("HxChange", on ? "Show" : "Hide", null, "TattooPack");
	}

	/// <summary>The turning button: turning mode on; with runes picked, the pop that turns them; with none, off.</summary>
	void changeExp()
	{
		if (!this.turning)
		{
			this.turnMode(true);
		}
		else if (this.picks.length == 0)
		{
			this.turnMode(false);
		}
		else
		{
			global::Array<object> data = new global::Array<object>();
			int power = 0;
			for (int i = 0; i < this.picks.length; i++)
			{
				object r = this.picks[i];
				object row = this.rune(Reflect.field(r, "sampleId"));
				power += num(row, "exp") * num(r, "level");
				data.push(HxMain.obj("Map", map(row), "Quality", quality(row), "Level", num(r, "level"), "Name", Std.@string(Reflect.field(row, "name")), "Index", find(this.bag, r)));
			}
			for (int i = 0; i < data.length; i++)
			{
				Reflect.setField(data[i], "Des", "转化后获得" + power + "符力");
			}
			this.output("HxTattooCombinePop", "Create", null, "TattooPack");
			// The pop is built on the first request and observes from its Start: its data comes a frame later.
			HxMain.root.event_out_asyn(HxMain.evt("HxTattooActivate", "TattooPack", "Init", HxMain.obj("Data", data)));
			HxMain.root.event_out_asyn(HxMain.evt("HxTattooActivate", "TattooPack", "Show", null));
		}
	}

	/// <summary>A bag rune clicked: in turning mode it is picked or unpicked (three at most); else its tip, to wear it.</summary>
	void rightClick(int index)
	{
		object r = this.bag.__get(index);
		if (r == null)
		{
			return;
		}
		if (!this.turning)
		{
			this.output("HxDesInstructAccept", "Operate", HxMain.obj("Identity", HxMain.obj("Id", Reflect.field(r, "sampleId"), "Index", index), "Wear", true, "UnWear", false, "Tips", this.tips(r)), "TattooPack");
			return;
		}
		if (find(this.picks, r) >= 0)
		{
			global::Array<object> rest = new global::Array<object>();
			foreach (object x in this.picks)
			{
				if (x != r)
				{
					rest.push(x);
				}
			}
			this.picks = rest;
		}
		else if (this.picks.length < 3)
		{
			this.picks.push(r);
		}
		else
		{
			HxMessageManager.Notice("最多选择3个符文", default(string));
			return;
		}
		this.output("HxChange", "Select", HxMain.obj("Index", index, "TurnStatus", find(this.picks, r) >= 0, "ChangeNum", this.picks.length), "TattooPack");
	}

	void wear(int index)
	{
		object r = this.bag.__get(index);
		if (r != null)
		{
			HxMessageManager.send(HxMessageCode.TATTOO_WEAR, "{\"rune\":" + num(r, "id") + ",\"hero\":\"" + this.hero().id + "\"}");
		}
	}

	void takeOff(int slot)
	{
		object r = this.worn(slot);
		if (r != null)
		{
			HxMessageManager.send(HxMessageCode.TATTOO_TAKEOFF, "{\"rune\":" + num(r, "id") + "}");
		}
	}

	/// <summary>Events of the bag (node TattooPack; the equipment bag's rune button opens it) and of its tips (node DesInstruct).</summary>
	void bagEvent(object from, object things, object param)
	{
		if (this.state == null && !Runtime.eq(from, "UIBagTattoo"))
		{
			return;
		}
		if (Runtime.eq(from, "UITattooFrame") && Runtime.eq(things, "Hide"))
		{
			this.bagOpen = false;
			this.bagOut("HxTattooFrameShowClose", "Hide", null);
		}
		else if (Runtime.eq(from, "UIBagTattoo"))
		{
			this.BagOpen(param);
		}
		else if (Runtime.eq(from, "UITattooFrame") && Runtime.eq(things, "WearEquip"))
		{
			// The equipment bag takes the rune bag's place.
			this.bagOpen = false;
			this.bagOut("HxTattooFrameShowClose", "Hide", null);
			HxMain.root.event_in(HxMain.evt("UIMenuBagFrame", "Menu", "Show", null));
		}
		else if (Runtime.eq(from, "UITattooFrame") && Runtime.eq(things, "ChangeExp"))
		{
			this.changeExp();
		}
		else if (Runtime.eq(from, "UITattooFrame") && Runtime.eq(things, "Upgrade"))
		{
			object r = this.worn(num(param, "Index"));
			object row = r == null ? null : this.rune(Reflect.field(r, "sampleId"));
			if (row != null)
			{
				this.bagOut("HxTattooFrameAccept", "UpgradeInit", HxMain.obj("Desc", Std.@string(Reflect.field(this.tips(r), "Desc")) + " -> Lv." + (num(r, "level") + 1) + " (" + 20 * num(r, "level") + "符力)",
					"Map", map(row), "Name", Std.@string(Reflect.field(row, "name")), "LV", "Lv." + num(r, "level"), "SampleId", Reflect.field(r, "sampleId"), "Index", num(param, "Index")));
			}
		}
		else if (Runtime.eq(from, "UIUpgrade") && Runtime.eq(things, "Upgrade"))
		{
			object r = this.worn(num(param, "Index"));
			if (r != null)
			{
				HxMessageManager.send(HxMessageCode.TATTOO_UPGRADE, "{\"rune\":" + num(r, "id") + "}");
			}
		}
		else if (Runtime.eq(from, "UIUpgrade") && Runtime.eq(things, "Hide"))
		{
			this.bagOut("HxTattooUpgradeShowClose", "Hide", null);
		}
		else if (Runtime.eq(from, "UITattooFramePeople") && Runtime.eq(things, "Left_click"))
		{
			this.heroIndex = Runtime.toInt(param);
			this.bagOut("HxTattooFrameAccept", "SelectInit", HxPeopleProperty.getHerosSample(new Null<int>(this.heroIndex, true), Hx_Hero_HeroManager.instance().getLineUpHerosAll(), null));
			this.bagShow();
		}
		else if (Runtime.eq(from, "UITattooFrameRight") && Runtime.eq(things, "Right_Click"))
		{
			this.rightClick(num(param, "Index"));
		}
		else if ((Runtime.eq(from, "UITattooFrameRight") && Runtime.eq(things, "Right_Drag")) || (Runtime.eq(from, "UIDesInstruct") && Runtime.eq(things, "Wear")))
		{
			this.wear(num(param, "Index"));
		}
		else if (Runtime.eq(from, "UITattooFrameCenter") && Runtime.eq(things, "Center_Click"))
		{
			object r = this.worn(num(param, "Index"));
			if (r != null)
			{
				this.output("HxDesInstructAccept", "Operate", HxMain.obj("Identity", HxMain.obj("Id", Reflect.field(r, "sampleId"), "Index", num(param, "Index")), "Wear", false, "UnWear", true, "Tips", this.tips(r)), "TattooPack");
			}
		}
		else if ((Runtime.eq(from, "UITattooFrameCenter") && Runtime.eq(things, "Center_Drag")) || (Runtime.eq(from, "UIDesInstruct") && Runtime.eq(things, "UnWear")))
		{
			this.takeOff(num(param, "Index"));
		}
		else if (Runtime.eq(from, "UITattooActivate") && Runtime.eq(things, "Activate"))
		{
			string ids = "";
			for (int i = 0; i < this.picks.length; i++)
			{
				ids += (i > 0 ? "," : "") + num(this.picks[i], "id");
			}
			HxMessageManager.send(HxMessageCode.TATTOO_CONVERT, "{\"runes\":[" + ids + "]}");
		}
		else if (Runtime.eq(from, "UITattooActivate") && Runtime.eq(things, "Hide"))
		{
			this.output("HxTattooActivate", "Hide", null, "TattooPack");
			this.turnMode(false);
		}
		else if (Runtime.eq(from, "UITattooActivate") && Runtime.eq(things, "Tips"))
		{
			object r = this.bag.__get(num(param, "Index"));
			if (r != null)
			{
				HxMessageManager.Notice(Std.@string(Reflect.field(this.tips(r), "Desc")), default(string));
			}
		}
		else
		{
			HxMessageManager.print("HxTattoo: no action for " + Std.@string(from) + "/" + Std.@string(things));
		}
	}

	object owns()
	{
		HxRoleUser user = HxRoleUser.instance();
		return HxMain.obj("Gold", user.getgold(), "Copper", user.getcopper(), "Points", Std.@string(num(this.state, "points")));
	}

	/// <summary>The wheel turned now: its slots, its cost, the wheels beside it that are open.</summary>
	void turnInit()
	{
		int wheel = num(this.state, "wheel");
		global::Array<object> tattoos = new global::Array<object>();
		global::Array slots = (global::Array)Reflect.field(this.state, "slots");
		for (int i = 0; i < slots.length; i++)
		{
			object row = this.rune(slots.__get(i));
			tattoos.push(HxMain.obj("Map", HxMain.obj("X", num(row, "x"), "Y", num(row, "y")), "SampleId", slots.__get(i), "Index", i));
		}
		this.output("HxTattooTurnAccept", "TattooInit", HxMain.obj("Type", Wheels[wheel], "RouletteTips", "每次转动获得" + (wheel + 1) + "积分", "Own", this.owns(),
			"Take", num(this.state, "cost") + "贝里", "LeftBtn", wheel > 0, "RightBtn", wheel < num(this.state, "open"), "Tattoo", tattoos));
	}

	/// <summary>A turn: the runes go into the bag; the wheel runs to the last one's slot.</summary>
	public virtual void Dturn(object v)
	{
		object c = HxGem.content(v);
		if (c == null)
		{
			return;
		}
		this.openBefore = num(this.state, "open");
		this.state = Reflect.field(c, "runes");
		this.pending = (global::Array)Reflect.field(c, "gained");
		global::Array slots = (global::Array)Reflect.field(c, "slots");
		this.output("HxTattooTurnAccept", "RefreshOwns", this.owns());
		this.output("HxTattooTurnAccept", "TattooStart", HxMain.obj("Index", slots.__get(slots.length - 1), "Type", slots.length == 1 ? "One" : "Many"));
		if (num(this.state, "vip") < 1)
		{
			this.output("HxTattooTurnAccept", "IsVIP", null);
		}
	}

	/// <summary>The wheel has stopped (or the player stops it): several runes show in the get pop; a newly open wheel shows its button.</summary>
	void turnEnd()
	{
		if (this.pending == null)
		{
			return;
		}
		if (this.pending.length > 1)
		{
			string desc = "";
			for (int i = 0; i < this.pending.length; i++)
			{
				desc += (i > 0 ? "," : "") + Std.@string(Reflect.field(this.rune(Reflect.field(this.pending.__get(i), "sampleId")), "name"));
			}
			this.output("HxTattooTurnAccept", "TattooGet", HxMain.obj("Type", "Many", "Desc", desc));
			this.output("HxTattooGetShowClose", "Show", null);
		}
		this.pending = null;
		if (num(this.state, "open") > this.openBefore)
		{
			this.turnInit();
		}
	}

	public virtual void event_in(object v)
	{
		object from = Reflect.field(v, "EventFrom");
		object things = Reflect.field(v, "EventThingsName");
		object param = Reflect.field(v, "EventParam");
		object node = Reflect.field(v, "EventNode");
		if (Runtime.eq(node, "TattooPack") || Runtime.eq(node, "DesInstruct"))
		{
			this.bagEvent(from, things, param);
		}
		else if (Runtime.eq(node, "TattooShop"))
		{
			this.shopEvent(from, things, param);
		}
		else if (Runtime.eq(from, "UITattooTurn"))
		{
			if (Runtime.eq(things, "Hide"))
			{
				this.turnOpen = false;
				this.output("HxTattooTurnShowClose", "Hide", null);
			}
			else if (Runtime.eq(things, "WearTattoo"))
			{
				this.BagOpen(param);
			}
			else if (Runtime.eq(things, "TattooShop"))
			{
				this.ShopOpen();
			}
			else if (Runtime.eq(things, "TurnTattoo"))
			{
				HxMessageManager.send(HxMessageCode.TATTOO_TURN, "{\"times\":" + Runtime.toInt(param) + "}");
			}
			else if (Runtime.eq(things, "LeftBtn") || Runtime.eq(things, "RightBtn"))
			{
				HxMessageManager.send(HxMessageCode.TATTOO_INIT, "{\"wheel\":" + (num(this.state, "wheel") + (Runtime.eq(things, "LeftBtn") ? -1 : 1)) + "}");
			}
			else if (Runtime.eq(things, "TattooClick"))
			{
				object row = this.rune(Reflect.field(param, "SampleId"));
				HxMessageManager.Notice(Std.@string(Reflect.field(row, "name")) + " " + Std.@string(Reflect.field(row, "prop")) + "+" + num(row, "value"), default(string));
			}
			else if (Runtime.eq(things, "TattooEnd") || Runtime.eq(things, "TurnNow"))
			{
				this.turnEnd();
			}
			else
			{
				HxMessageManager.print("HxTattoo: no action for UITattooTurn/" + Std.@string(things));
			}
		}
		else if (Runtime.eq(from, "UITattooGet") && Runtime.eq(things, "Hide"))
		{
			this.output("HxTattooGetShowClose", "Hide", null);
		}
		else
		{
			HxMessageManager.print("HxTattoo: no action for " + Std.@string(from) + "/" + Std.@string(things));
		}
	}
}
