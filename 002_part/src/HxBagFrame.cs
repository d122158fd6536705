using System;
using haxe.lang;

/// <summary>
/// The bag window (nodes "Bag", "BagFrame", "BagReel", "DesInstruct"): its goods pages by category,
/// an item's tip, selling, using and combining items, wearing and taking off equipment on the
/// line-up's heroes, and the reel that combines an equipment into the next. The server keeps the
/// goods (HxBagControl's stacks) and the equipment; the equip table gives each piece's part,
/// picture and property.
/// </summary>
public class HxBagFrame : haxe.lang.HxObject
{
	public static HxBagFrame m_instance;

	/// <summary>The hero's equipment slots, in the order the property panel shows them.</summary>
	public static readonly string[] Parts = { "Weapon", "Cloak", "Clothes", "Ornaments", "Belt", "Shoes" };

	static readonly string[] PartNames = { "武器", "披风", "衣服", "饰品", "腰带", "鞋子" };

	/// <summary>The properties an equipment adds, as getAttributes names them, and their names.</summary>
	static readonly string[] Attrs = { "Attack", "Armor", "Hp", "Speed", "Crit", "Miss" };

	static readonly string[] AttrNames = { "攻击", "防御", "生命", "速度", "暴击", "闪避" };

	public const int Cells = 48;

	/// <summary>The server's last bag reply: {bag, equips, purse, cooling, maxLevel}.</summary>
	public object state;

	public bool open;

	/// <summary>The category shown, the line-up hero selected (1-based), the goods on the pages.</summary>
	string head = "All";
	int hero = 1;
	global::Array<object> goods = new global::Array<object>();

	/// <summary>Sell mode and the goods marked for sale (item ids and equipment uids).</summary>
	bool selling;
	global::Array<object> marked = new global::Array<object>();

	/// <summary>The equipment in the reel, and the reply that should close a pop-up.</summary>
	string reelUid;
	string closing;

	global::Array equipRows;

	public HxBagFrame()
	{
	}

	public static HxBagFrame instance()
	{
		if (HxBagFrame.m_instance == null)
		{
			HxBagFrame.m_instance = new HxBagFrame();
		}
		return HxBagFrame.m_instance;
	}

	public static int num(object o, string key)
	{
		return Runtime.toInt(Reflect.field(o, key) ?? 0);
	}

	/// <summary>A flag sent as a bool (or "true").</summary>
	public static bool truthy(object o)
	{
		return Runtime.eq(o, true) || Std.@string(o) == "true";
	}

	/// <summary>A field's text; "" where it is missing (Std.string would give "null").</summary>
	static string str(object o, string key)
	{
		return Std.@string(Reflect.field(o, key) ?? "");
	}

	/// <summary>A JSON-text column as an object.</summary>
	public static object parsed(object row, string key)
	{
		object v = Reflect.field(row, key);
		return v is string ? global::haxe.Json.parse((string)v) : v;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Bag", things, param);
	}

	// ---- static data ----

	/// <summary>A row of the equip table.</summary>
	public virtual object equipRow(string id)
	{
		if (this.equipRows == null)
		{
			this.equipRows = HxDataManager.instance().read("equip", null, null);
		}
		return this.equipRows.__get(HxArraySort.GetArrayIndex(this.equipRows, id, "id"));
	}

	static int attrIndex(object row)
	{
		return System.Math.Max(0, System.Array.IndexOf(Attrs, str(row, "attr")));
	}

	/// <summary>What a piece adds to its property: its value, and its growth for each strengthen level and five for each deify level.</summary>
	public virtual int bonus(object equip)
	{
		object row = this.equipRow(str(equip, "id"));
		return num(row, "value") + num(row, "grow") * (num(equip, "level") + 5 * num(equip, "deify"));
	}

	public virtual string property(object equip)
	{
		return AttrNames[attrIndex(this.equipRow(str(equip, "id")))] + " +" + this.bonus(equip);
	}

	public static string partName(object row)
	{
		return PartNames[System.Math.Max(0, System.Array.IndexOf(Parts, str(row, "part")))];
	}

	// ---- the state the server sent ----

	public virtual global::Array equips()
	{
		return (Reflect.field(this.state, "equips") as global::Array) ?? new global::Array<object>();
	}

	public virtual object equip(string uid)
	{
		global::Array all = this.equips();
		return all.__get(HxArraySort.GetArrayIndex(all, uid, "uid"));
	}

	/// <summary>A reply carrying the bag: kept, given to the role's stacks and purse, and shown.</summary>
	public virtual void take(object c)
	{
		this.state = c;
		HxBagControl.instance().setGoods(Reflect.field(c, "bag"));
		HxRoleUser.instance().refreshPurse(Reflect.field(c, "purse"));
		if (this.open)
		{
			this.refresh();
		}
	}

	public virtual global::Array lineup()
	{
		return Hx_Hero_HeroManager.instance().getLineUpHerosAll();
	}

	Hx_Hero_Hero selectedHero()
	{
		global::Array heroes = this.lineup();
		return (Hx_Hero_Hero)heroes.__get(System.Math.Max(0, System.Math.Min(heroes.length - 1, this.hero - 1)));
	}

	/// <summary>The pieces a hero wears, by slot (null where none).</summary>
	public virtual object[] worn(global::Array equips, string heroId)
	{
		object[] slots = new object[Parts.Length];
		for (int i = 0; i < equips.length; i++)
		{
			object e = equips.__get(i);
			int part = System.Array.IndexOf(Parts, str(this.equipRow(str(e, "id")), "part"));
			if (str(e, "hero") == heroId && part >= 0)
			{
				slots[part] = e;
			}
		}
		return slots;
	}

	/// <summary>A hero of the role's: its properties with the role's gems, runes and destiny.</summary>
	public virtual object attributes(Hx_Hero_HeroModel model, object[] slots)
	{
		return this.attributes(model, slots, Reflect.field(HxGem.instance().state, "gems") as global::Array, Reflect.field(HxTattoo.instance().state, "runes") as global::Array, num(HxGem.instance().state, "destiny"));
	}

	/// <summary>
	/// A hero's properties: its own (Hx_Hero_HeroModel.getOwnAttributes) with the equipment it wears, the
	/// gems inlaid there (raised by destiny) and its runes; FightPower = Hp/10 + the other seven.
	/// </summary>
	public virtual object attributes(Hx_Hero_HeroModel model, object[] slots, global::Array gems, global::Array runes, int destiny)
	{
		object a = model.getOwnAttributes();
		gems = gems ?? new global::Array<object>();
		runes = runes ?? new global::Array<object>();
		foreach (object e in slots)
		{
			if (e != null)
			{
				add(a, Attrs[attrIndex(this.equipRow(str(e, "id")))], this.bonus(e));
				for (int i = 0; i < gems.length; i++)
				{
					if (str(gems.__get(i), "equip") == str(e, "uid"))
					{
						add(a, str(HxGem.instance().gemRow(Reflect.field(gems.__get(i), "sampleId")), "prop"), HxGem.bonus(gems.__get(i), destiny));
					}
				}
			}
		}
		for (int i = 0; i < runes.length; i++)
		{
			if (str(runes.__get(i), "hero") == model.id)
			{
				add(a, str(HxTattoo.instance().rune(Reflect.field(runes.__get(i), "sampleId")), "prop"), HxTattoo.instance().bonus(runes.__get(i)));
			}
		}
		Reflect.setField(a, "FightPower", num(a, "Hp") / 10 + num(a, "Attack") + num(a, "Armor") + num(a, "Speed") + num(a, "Accuracy") + num(a, "Crit") + num(a, "Miss") + num(a, "Ignore"));
		return a;
	}

	/// <summary>Adds to a property (the rune and gem tables call Hp "Health").</summary>
	static void add(object a, string key, int n)
	{
		key = key == "Health" ? "Hp" : key;
		Reflect.setField(a, key, num(a, key) + n);
	}

	/// <summary>The reel's goods [{id, num}] of an equipment, and whether the role holds them all.</summary>
	bool canReel(object equip)
	{
		object row = this.equipRow(str(equip, "id"));
		global::Array need = parsed(row, "reel") as global::Array;
		if (str(row, "reelTo") == "" || need == null)
		{
			return false;
		}
		for (int i = 0; i < need.length; i++)
		{
			if (HxBagControl.instance().getAmount(str(need.__get(i), "id")) < num(need.__get(i), "num"))
			{
				return false;
			}
		}
		return true;
	}

	static object point(object row)
	{
		object p = parsed(row, "goodPoint");
		return HxMain.obj("X", num(p, "X"), "Y", num(p, "Y"));
	}

	static object emptyUV()
	{
		return HxMain.obj("X", 0, "Y", 0);
	}

	// ---- the window ----

	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_Bag, HxWinIds.WIN_Bag);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		this.head = "All";
		this.hero = 1;
		this.selling = false;
		this.marked = new global::Array<object>();
		global::Array menus = HxDataManager.instance().getMenuConfig();
		int tattooLevel = num(menus.__get(HxArraySort.GetArrayIndex(menus, 14, "id")), "level");
		HxMain.output("HxBagFrameShowClose", "Bag", "Show", HxMain.obj("TattooState", HxRoleUser.instance().getLevel() >= tattooLevel));
		HxMessageManager.send(HxMessageCode.BAG_INFO, null);
		this.showHero();
	}

	public virtual void Dbag(object v)
	{
		object c = HxMessageManager.content(v);
		if (c == null)
		{
			return;
		}
		if (this.closing != null)
		{
			HxMain.output(this.closing, "Bag", "Hide", null);
			this.closing = null;
		}
		this.take(c);
	}

	/// <summary>The goods of the category shown: the equipment no hero wears, then the item stacks.</summary>
	void collect()
	{
		this.goods = new global::Array<object>();
		global::Array all = this.equips();
		for (int i = 0; i < all.length; i++)
		{
			object e = all.__get(i);
			object row = this.equipRow(str(e, "id"));
			if (Reflect.field(e, "hero") == null && (this.head == "All" || this.head == str(row, "part")))
			{
				this.goods.push(HxMain.obj("Kind", "Equip", "Id", str(e, "uid"), "Row", row, "Record", e));
			}
		}
		global::Array stacks = HxBagControl.instance().getGoodsList();
		for (int i = 0; i < stacks.length; i++)
		{
			Hx_Goods_Goods g = (Hx_Goods_Goods)stacks.__get(i);
			string type = Reflect.field(g.proto, "use") != null ? "Consume" : "Materia";
			if (this.head == "All" || this.head == type)
			{
				this.goods.push(HxMain.obj("Kind", "Tool", "Id", g.protoId, "Row", g.proto, "Good", g));
			}
		}
	}

	/// <summary>Status, the pages and the selected hero's equipment.</summary>
	public virtual void refresh()
	{
		this.collect();
		HxMain.output("HxBagFrameAccept", "Bag", "Status", HxMain.obj("BagContainer", this.goods.length + "/" + Cells));
		global::Array<object> list = new global::Array<object>();
		for (int i = 0; i < this.goods.length; i++)
		{
			object g = this.goods.__get(i);
			object e = Reflect.field(g, "Record");
			DynamicObject property = e != null
				? HxMain.obj("Combine", this.canReel(e) ? 1 : 0, "EquipLevel", num(e, "level"), "IsDeify", num(e, "deify") > 0)
				: HxMain.obj("Combine", Reflect.field(Reflect.field(g, "Row"), "combine") != null && HxBagControl.instance().getAmount(str(g, "Id")) >= num(Reflect.field(g, "Row"), "combineNum") ? 1 : 0);
			list.push(HxMain.obj("HeadPoint", point(Reflect.field(g, "Row")), "Num", e != null ? 0 : ((Hx_Goods_Goods)Reflect.field(g, "Good")).getAmount(), "Property", property,
				"Identity", HxMain.obj("Id", str(g, "Id"), "Index", i), "SellStatus", HxArraySort.GetArrayIndex(this.marked, str(g, "Id"), null) >= 0));
		}
		HxMain.output("HxBagFrameAccept", "Bag", "GoodsInit", HxMain.obj("Goods", list, "EmptyUV", emptyUV(), "Head", this.head, "Sell", this.selling));
		this.showEquip();
	}

	/// <summary>The line-up's heads and the selected hero's model.</summary>
	void showHero()
	{
		global::Array heroes = this.lineup();
		global::Array<object> info = new global::Array<object>();
		for (int i = 0; i < 5; i++)
		{
			Hx_Hero_Hero h = (Hx_Hero_Hero)heroes.__get(i);
			object head = h == null ? emptyUV() : h.hmodel.getPoint(default(Null<bool>));
			info.push(HxMain.obj("IsUnlock", h != null, "IsBlank", false, "HeadMapX", num(head, "X"), "HeadMapY", num(head, "Y")));
		}
		Hx_Hero_Hero hero = this.selectedHero();
		HxMain.output("HxBagFrameAccept", "Bag", "SelectInit", HxMain.obj("SelectedIndex", this.hero, "Info", info, "ShowHero", hero != null,
			"ModeName", hero == null ? null : hero.hmodel.getModel(), "ShowWing", false, "WingId", 0));
	}

	void showEquip()
	{
		Hx_Hero_Hero hero = this.selectedHero();
		if (hero == null)
		{
			return;
		}
		object[] slots = this.worn(this.equips(), hero.id);
		global::Array<object> list = new global::Array<object>();
		foreach (object e in slots)
		{
			list.push(e == null ? HxMain.obj("HeadPoint", null, "Id", "") : HxMain.obj("HeadPoint", point(this.equipRow(str(e, "id"))), "Combine", this.canReel(e) ? 1 : 0,
				"Level", num(e, "level"), "IsDeify", num(e, "deify") > 0, "Id", str(e, "uid")));
		}
		object a = this.attributes(hero.hmodel, slots);
		HxMain.output("HxBagFrameAccept", "Bag", "EquipInit", HxMain.obj("Equip", list, "EmptyUV", emptyUV(),
			"Color", HxConstant.getEColorbyIndex(hero.getQuality()), "Name", hero.hmodel.getName(), "Speed", num(a, "Speed"), "Attack", num(a, "Attack"),
			"Crit", num(a, "Crit"), "Health", num(a, "Hp"), "Miss", num(a, "Miss"), "Armor", num(a, "Armor"), "Ignore", num(a, "Ignore"), "Accuracy", num(a, "Accuracy")));
	}

	/// <summary>The tip of a good on the pages (side "Right") or of a worn piece (side "Left").</summary>
	void tip(string id, int index, string side)
	{
		object e = this.equip(id);
		DynamicObject param;
		if (e != null)
		{
			object row = this.equipRow(str(e, "id"));
			param = HxMain.obj("Type", "Equip", "Combine", str(row, "reelTo") != "", "Use", false, "Wear", side == "Right", "UnWear", side == "Left",
				"Tips", HxMain.obj("Desc", "<s:0.042><c:ffffff>" + partName(row) + "  Lv." + num(row, "level") + "<n>" + this.property(e) + "<n>" + str(row, "desc"),
					"Quality", HxConstant.getEColorbyIndex(num(row, "quality")), "Name", str(row, "name") + " +" + num(e, "level"), "SellPrice", num(row, "sellPrice") + num(e, "spent")));
		}
		else
		{
			Hx_Goods_Goods g = HxBagControl.instance().getGoodByProtoId(id);
			param = HxMain.obj("Type", "Tool", "Combine", Reflect.field(g.proto, "combine") != null, "Use", Reflect.field(g.proto, "use") != null, "Wear", false, "UnWear", false,
				"Tips", HxMain.obj("Desc", "<s:0.042><c:ffffff>" + g.getDes() + "<n>" + g.getDes_from_where(), "Quality", HxConstant.getEColorbyIndex(g.getQuality()),
					"Name", g.getName(), "SellPrice", g.getSellPrice()));
		}
		Reflect.setField(param, "Side", side);
		Reflect.setField(param, "Identity", HxMain.obj("Id", id, "Index", index));
		HxMain.output("HxDesInstructAccept", "DesInstruct", "Operate", param);
	}

	/// <summary>The pop-up to use an item or to combine it ("Use" or "Prop").</summary>
	void pop(string type, string id, int index)
	{
		Hx_Goods_Goods g = HxBagControl.instance().getGoodByProtoId(id);
		DynamicObject param = HxMain.obj("Type", type, "Index", index, "ItemId", HxMain.obj("Id", id), "ItemName", g.getName(), "ItemColor", HxConstant.getEColorbyIndex(g.getQuality()),
			"OwnNums", g.getAmount(), "Point", point(g.proto), "ItemUserInfor", g.getDes(), "Sp", false);
		if (type == "Prop")
		{
			Hx_Goods_Goods to = HxBagControl.instance().getGoodByProtoId(str(g.proto, "combine"));
			int need = System.Math.Max(1, num(g.proto, "combineNum"));
			Reflect.setField(param, "NeedNums", need);
			Reflect.setField(param, "ItemNameAfter", to.getName());
			Reflect.setField(param, "ItemAfterColor", HxConstant.getEColorbyIndex(to.getQuality()));
			Reflect.setField(param, "ItemNameNumsAfter", g.getAmount() / need);
			Reflect.setField(param, "PointAfter", point(to.proto));
		}
		HxMain.output("HxBagPopFrameShowClose", "Bag", "Show", null);
		HxMain.output("HxBagPopFrameContentInit", "Bag", "ContentInit", param);
	}

	/// <summary>The reel of an equipment: its goods (held/needed), the piece, what it becomes, and the gold that keeps its level.</summary>
	void reel(string uid)
	{
		object e = this.equip(uid);
		object row = this.equipRow(str(e, "id"));
		if (str(row, "reelTo") == "")
		{
			HxMessageManager.Notice("该装备不能合成", default(string));
			return;
		}
		this.reelUid = uid;
		global::Array need = (global::Array)parsed(row, "reel");
		global::Array<object> condition = new global::Array<object>();
		for (int i = 0; i < 3; i++)
		{
			object n = need.__get(i);
			condition.push(n == null ? HxMain.obj("Map", emptyUV(), "Amount", 0, "Index", -1, "NeedNum", 0)
				: HxMain.obj("Map", point(HxBagControl.instance().getGoodByProtoId(str(n, "id")).proto), "Amount", HxBagControl.instance().getAmount(str(n, "id")), "Index", i, "NeedNum", num(n, "num")));
		}
		global::Array<object> pieces = new global::Array<object>();
		pieces.push(HxMain.obj("Map", point(row), "Amount", 1, "Index", 0, "Level", num(e, "level")));
		pieces.push(HxMain.obj("Map", point(this.equipRow(str(row, "reelTo"))), "Amount", 1, "Index", 1, "Level", num(e, "level")));
		pieces.push(HxMain.obj("Map", emptyUV(), "Amount", 0, "Index", -1));
		HxMain.output("HxBagReelAccept", "BagReel", "Init", HxMain.obj("GoldNum", num(row, "reelGold"), "Condition", condition, "Reel", pieces));
		HxMain.output("HxBagReelAccept", "BagReel", "Show", null);
	}

	/// <summary>The tip of a reel slot: the piece (0), what it becomes (1), or a good it needs (3 to 5 as 0 to 2).</summary>
	void reelTip(int index, bool good)
	{
		object row = this.equipRow(str(this.equip(this.reelUid), "id"));
		object item = good ? HxBagControl.instance().getGoodByProtoId(str(((global::Array)parsed(row, "reel")).__get(index), "id")).proto : index == 1 ? this.equipRow(str(row, "reelTo")) : row;
		HxMessageManager.Notice(str(item, "name") + (good ? " " + HxBagControl.instance().getAmount(str(item, "id")) : "") + "  " + str(item, "desc"), default(string));
	}

	void wear(string uid)
	{
		Hx_Hero_Hero hero = this.selectedHero();
		if (this.equip(uid) != null && Reflect.field(this.equip(uid), "hero") == null && hero != null)
		{
			HxMessageManager.send(HxMessageCode.EQUIP_WEAR, HxMain.obj("uid", uid, "heroId", hero.id));
		}
	}

	void unwear(string uid)
	{
		if (this.equip(uid) != null)
		{
			HxMessageManager.send(HxMessageCode.EQUIP_UNWEAR, HxMain.obj("uid", uid));
		}
	}

	/// <summary>Selling: the goods marked go (whole stacks); nothing marked leaves sell mode.</summary>
	void sell()
	{
		global::Array<object> items = new global::Array<object>();
		global::Array<object> uids = new global::Array<object>();
		for (int i = 0; i < this.marked.length; i++)
		{
			string id = Std.@string(this.marked.__get(i));
			if (this.equip(id) != null)
			{
				uids.push(id);
			}
			else
			{
				items.push(HxMain.obj("id", id, "num", HxBagControl.instance().getAmount(id)));
			}
		}
		this.selling = false;
		this.marked = new global::Array<object>();
		HxMain.output("HxSell", "Bag", "Hide", null);
		if (items.length + uids.length > 0)
		{
			HxMessageManager.send(HxMessageCode.BAG_SELL, HxMain.obj("items", items, "uids", uids));
		}
	}

	void mark(object p)
	{
		string id = str(p, "Id");
		int at = HxArraySort.GetArrayIndex(this.marked, id, null);
		global::Array<object> rest = new global::Array<object>();
		for (int i = 0; i < this.marked.length; i++)
		{
			if (i != at)
			{
				rest.push(this.marked.__get(i));
			}
		}
		if (at < 0)
		{
			rest.push(id);
		}
		this.marked = rest;
		HxMain.output("HxSell", "Bag", "Select", HxMain.obj("Index", num(p, "Index"), "SellStatus", at < 0, "SellNum", this.marked.length));
	}

	public virtual void event_in(object v)
	{
		string from = str(v, "EventFrom");
		string things = str(v, "EventThingsName");
		object p = Reflect.field(v, "EventParam");
		// The rune bag's tip buttons share the node.
		if (HxTattoo.instance().bagOpen && Runtime.eq(Reflect.field(v, "EventNode"), "DesInstruct"))
		{
			HxTattoo.instance().event_in(v);
			return;
		}
		switch (from + "/" + things)
		{
			case "UIBagFrameHide/Hide":
				this.open = false;
				HxMain.output("HxBagFrameShowClose", "Bag", "Hide", null);
				break;
			case "UIBagTattoo/Center_Click":
				// The rune bag takes the bag's place.
				this.open = false;
				HxMain.output("HxBagFrameShowClose", "Bag", "Hide", null);
				HxTattoo.instance().BagOpen(p);
				break;
			case "Sell/Sell_Click":
				if (HxBagFrame.truthy(p))
				{
					this.selling = true;
					this.marked = new global::Array<object>();
					HxMain.output("HxSell", "Bag", "Show", null);
				}
				else
				{
					this.sell();
				}
				break;
			case "UIBagFrameRight/Right_Click":
				if (this.selling)
				{
					this.mark(p);
				}
				else
				{
					this.tip(str(p, "Id"), num(p, "Index"), "Right");
				}
				break;
			case "UIBagFrameRight/Right_Drag":
				this.wear(str(p, "Id"));
				break;
			case "UIBagFrameCenter/Center_Click":
				this.tip(str(p, "Id"), num(p, "Index"), "Left");
				break;
			case "UIBagFrameCenter/Center_Drag":
			case "UIDesInstruct/UnWear":
				this.unwear(str(p, "Id"));
				break;
			case "UIDesInstruct/Wear":
				this.wear(str(p, "Id"));
				break;
			case "UIDesInstruct/Use":
				this.pop("Use", str(p, "Id"), num(p, "Index"));
				break;
			case "UIDesInstruct/Combine":
				if (this.equip(str(p, "Id")) != null)
				{
					this.reel(str(p, "Id"));
				}
				else
				{
					this.pop("Prop", str(p, "Id"), num(p, "Index"));
				}
				break;
			case "UIDesInstruct/Strengthen":
				HxStrengthen.instance().open(Std.@string(p));
				break;
			case "UIUse/Use":
				this.closing = "HxBagPopFrameShowClose";
				HxMessageManager.send(HxMessageCode.BAG_USE, HxMain.obj("id", str(p, "Id"), "num", num(p, "Nums")));
				break;
			case "UIBagCombine/Combine":
				this.closing = "HxBagPopFrameShowClose";
				HxMessageManager.send(HxMessageCode.BAG_COMBINE, HxMain.obj("id", str(p, "ItemId"), "num", num(p, "Nums")));
				break;
			case "UIBagpopPropCombineShowHide/Hide":
				HxMain.output("HxBagPopFrameShowClose", "Bag", "Hide", null);
				break;
			case "UIBag_Reel/Hide":
				HxMain.output("HxBagReelAccept", "BagReel", "Hide", null);
				break;
			case "UIBag_Reel/Combine":
				this.closing = "HxBagReelAccept";
				HxMessageManager.send(HxMessageCode.EQUIP_REEL, HxMain.obj("uid", this.reelUid, "gold", HxBagFrame.truthy(p)));
				break;
			case "UIBag_Reel/Watch":
				this.reelTip(Runtime.toInt(p), false);
				break;
			case "UIBag_Reel/SelectScroll":
				this.reelTip(Runtime.toInt(p), true);
				break;
			default:
				if (things == "Left_click" && str(v, "EventNode") == "BagFrame")
				{
					this.hero = Runtime.toInt(p);
					this.showHero();
					this.showEquip();
				}
				else if (from == "UIBagHead")
				{
					this.head = things;
					this.refresh();
				}
				break;
		}
	}
}
