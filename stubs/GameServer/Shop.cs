// Stands in for the game server's shops and gifts (market, toy, discounts, group buy, VIP, paid packages, VIP wheel, online and level gifts) and the platform's recharge orders, from the role's state and the static tables (Resources/Data).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Role
	{
		/// <summary>Lottery type -> when its next free draw comes (ms).</summary>
		public Dictionary<string, long> toyNext = new Dictionary<string, long>();
		/// <summary>The normal lottery's free draws left today, and that day.</summary>
		public int toyFreeLeft = -1;
		public long toyDay;
		/// <summary>Recharge orders: order id -> the diamonds it buys; unpaid until a payment marks them (Server.MarkPaid).</summary>
		public Dictionary<string, int> orders = new Dictionary<string, int>();
		/// <summary>The diamonds the role has paid for, in all.</summary>
		public int paid;
		/// <summary>Discount id -> bought on the day in discountDay.</summary>
		public Dictionary<string, int> discountBought = new Dictionary<string, int>();
		public long discountDay;
		/// <summary>Group-buy offer -> the price the role paid (0: joined, not bought); refunds taken so far.</summary>
		public Dictionary<string, int> groupBuys = new Dictionary<string, int>();
		public int groupRefunded;
		/// <summary>The paid packages taken.</summary>
		public HashSet<string> packsTaken = new HashSet<string>();
		/// <summary>The VIP wheel's turns taken on the day in wheelDay.</summary>
		public int wheelTurns;
		public long wheelDay;
		/// <summary>The days the role logged in on; the online rewards taken today (by id, on onlineDay) and the login-day ones ever.</summary>
		public HashSet<long> loginDays = new HashSet<long>();
		public HashSet<string> onlineTaken = new HashSet<string>();
		public long onlineDay;
		/// <summary>The level gifts taken.</summary>
		public HashSet<int> pointGifts = new HashSet<int>();
		/// <summary>The open-server and registration packs taken.</summary>
		public HashSet<string> servicePacks = new HashSet<string>();
	}

	/// <summary>
	/// The platform server (MainCodes): 1002_100 {pf, openid, sessionid, areaId, user_id, nums} -> {orderId, nums, money}, unpaid (MarkPaid).
	/// Game-link codes: 3016_001 {id, num} buys num (1-99) of a market item at its gold price -> {purse, rewardsResult}; -7 not sold, -11 bad number, -3 gold short.
	/// The toy (its requests' codes are the client's TOY_*): 2002_001 the lottery page -> {freenum_T, residuenum_T, pergold_T, tengold_T,
	/// residue_time:{T: seconds to the next free draw}, clear_time_cose} for T normal, medium, advance; 2002_002 {type, num 1|10, confirm} draws
	/// (one is free once T's cool-down is over, and for normal while free draws are left today; else it costs gold, and needs confirm 1: -9)
	/// -> {purse, rewardsResult:[reward + user_hero{headPoint, quality, name}], residuenum_T, nexttime}; 2002_003 the normal free draw,
	/// paying copper to clear its cool-down; 2002_004 the hero fragments -> {list:{user_sp}}; 2002_005 {buy: hero id} calls a hero from its
	/// fragments and copper -> {purse, rewardsResult:{content}, list}; 2002_006 {type: star stone of quality N} the fragments of quality N
	/// -> {list, can_get_num:[per quality], combineSampleId:{srcCount, srcSampleId, money, percentage}}; 2002_007 {type, num, ids} brews num
	/// stones from the fragments named -> {purse, rewardsResult, list}; 2002_008 {num:[counts], ids:[fragment ids], type} sells them -> {purse, list}.
	/// 3016_002 today's discounts -> {goods:[{id, item, oldprice, newprice, num (left today), lefttime (seconds; -1 every day)}]};
	/// 3016_003 {id, num} buys num of one at its new price -> {purse, rewardsResult, goods}; -7 not on sale today, -11 more than are left, -3 gold short.
	/// Group buy (3016_004 the offers, 3016_005 {id} joins one, 3016_006 {id} buys its hero at the price of the moment, 3016_007 takes the refund)
	/// -> {offers:[{id, price, buyers, joined:[nicknames], status 0 not joined|2 joined|1 bought|4 hero owned}], cur, acc, rank:[{name, reward}],
	/// purse, rewardsResult}: an offer's price falls by its step with each buyer in the area, down to its least; who bought earlier gets the
	/// difference back (cur, to take; acc, taken). -7 no such offer, -6 hero owned, -10 not joined, -3 gold short.
	/// 3016_008 the VIP -> {vip, paid, next (the paid total the next level needs; 0 at the top)}: the level is the highest of the vip table
	/// whose need the paid total reaches.
	/// 3016_009 the paid packages -> {packs:[{id, type, need, state COMPLETED (the paid total reaches its need)|IN_PROGRESS|TAKEN, rewards}]};
	/// 3016_010 {id} takes one -> {rewardsResult (currencies too), packs}; -7 no such package, -11 not paid enough, -8 taken.
	/// The VIP wheel: 3016_011 -> {count (free turns left today: one a VIP level), vip, items:[reward + index], logs}; 3016_012 turns it
	/// -> {index, rewardsResult (currencies too), count, vip, items, logs}; -1 no turn left.
	/// Online rewards: 3016_013 -> {days (days logged in), online (seconds since this login), gifts:[{id, kind online|days, need (minutes | days),
	/// state COMPLETED|IN_PROGRESS|TAKEN, rewards}]} (the online ones anew each day); 3016_014 {id} takes one -> the same with rewardsResult;
	/// -11 not reached, -8 taken.
	/// The level gift: 3016_015 -> {gift: the lowest level gift the role's level reaches and it has not taken {level, rewards}, or null};
	/// 3016_016 takes it -> {rewardsResult (currencies too), gift (the next)}; -11 none due.
	/// Open-server packs: 3016_017 {tab} -> {entries:[{id, name, kind ""|vip, need, state, rewards}]}: a "" pack of CelebrateOpen is open for
	/// its need in days from the role's joining, one of the Registe tabs from day need on; a vip one needs that VIP level; state COMPLETED,
	/// IN_PROGRESS, or EXPIRED (taken, or its days past). 3016_018 {id} takes one -> {rewardsResult (currencies too), tab}; -11 not
	/// reached, -8 taken or past.
	/// The diamonds table: 3016_019 -> {count (the role's free turns left today, as the VIP wheel's), cost (gold a turn), items, logs}; 3016_020
	/// turns it, free while count lasts, else for its cost -> {index, rewardsResult (currencies too, and a cost paid as gold -cost), count, cost,
	/// items, logs}; -3 gold short.
	/// Failure codes follow the client's shop notices (HxToy.errorCodeHandle).
	/// </summary>
	public partial class Server
	{
		/// <summary>The platform server's recharge order (MainCodes).</summary>
		public const string RechargeOrderCode = "1002_100";
		public const string DiscountListCode = "3016_002", DiscountBuyCode = "3016_003", GroupBuyInfoCode = "3016_004", GroupBuyActiveCode = "3016_005",
			GroupBuyBuyCode = "3016_006", GroupBuyReceiveCode = "3016_007", VipInfoCode = "3016_008", PackListCode = "3016_009", PackTakeCode = "3016_010",
			WheelInfoCode = "3016_011", WheelTurnCode = "3016_012", OnlineInfoCode = "3016_013", OnlineTakeCode = "3016_014", PointGiftCode = "3016_015",
			PointGiftTakeCode = "3016_016", ServicePackTabCode = "3016_017", ServicePackTakeCode = "3016_018", DiamondInfoCode = "3016_019",
			DiamondTurnCode = "3016_020";
		public const string MarketBuyCode = "3016_001", ToyInitCode = "2002_001", ToyLotteryCode = "2002_002", ToyCleanCode = "2002_003",
			ToyFragmentsCode = "2002_004", ToyCallHeroCode = "2002_005", ToyAlchemyCode = "2002_006", ToyComposeCode = "2002_007", ToySellCode = "2002_008";
		static readonly string[] ToyLotteryTypes = { "normal", "medium", "advance" };
		/// <summary>Fragments a star stone takes; its copper price by quality.</summary>
		const int ToyStoneFragments = 5, ToyStoneCopper = 100;

		/// <summary>Fills GameCodes with the codes above; AddGameLink calls it.</summary>
		void AddShop()
		{
			MainCodes[RechargeOrderCode] = RechargeOrder;
			GameCodes[GroupBuyInfoCode] = (area, data) => WithModel(area, data, role => Ok(GroupBuyInfo(area, role, null)));
			GameCodes[GroupBuyActiveCode] = (area, data) => WithModel(area, data, role => GroupBuy(area, role, Text(data, "id"), false));
			GameCodes[GroupBuyBuyCode] = (area, data) => WithModel(area, data, role => GroupBuy(area, role, Text(data, "id"), true));
			GameCodes[GroupBuyReceiveCode] = (area, data) => WithModel(area, data, role =>
			{
				int refund = GroupRefund(area, role);
				role.gold += refund;
				role.groupRefunded += refund;
				return Ok(GroupBuyInfo(area, role, null));
			});
			GameCodes[PackListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["packs"] = Packs(role) }));
			GameCodes[PackTakeCode] = (area, data) => WithModel(area, data, role => TakePack(role, Text(data, "id")));
			GameCodes[WheelInfoCode] = (area, data) => WithModel(area, data, role => Ok(Wheel(role)));
			GameCodes[WheelTurnCode] = (area, data) => WithModel(area, data, role => TurnWheel(area, role));
			GameCodes[OnlineInfoCode] = (area, data) => WithModel(area, data, role => Ok(OnlineGifts(role)));
			GameCodes[OnlineTakeCode] = (area, data) => WithModel(area, data, role => TakeOnlineGift(role, Text(data, "id")));
			GameCodes[PointGiftCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["gift"] = DueGift(role) }));
			GameCodes[PointGiftTakeCode] = (area, data) => WithModel(area, data, role =>
			{
				JsonObject gift = DueGift(role);
				if (gift == null)
					return Fail(-11, "数量不够");
				role.pointGifts.Add(Num(gift, "level"));
				JsonArray given = Give(role, gift["rewards"] as JsonArray);
				return Ok(new JsonObject { ["rewardsResult"] = given, ["gift"] = DueGift(role) });
			});
			GameCodes[ServicePackTabCode] = (area, data) => WithModel(area, data, role => Ok(ServicePacks(role, Text(data, "tab"))));
			GameCodes[ServicePackTakeCode] = (area, data) => WithModel(area, data, role =>
			{
				JsonObject pack = Row("servicepacks", Text(data, "id"));
				string state = pack == null ? null : ServicePackState(role, pack);
				if (state != "COMPLETED")
					return state == "IN_PROGRESS" ? Fail(-11, "数量不够") : Fail(-8, "兑换失败");
				role.servicePacks.Add(Text(pack, "id"));
				JsonObject tab = ServicePacks(role, Text(pack, "tab"));
				tab["rewardsResult"] = Give(role, Parsed(pack, "rewards") as JsonArray);
				return Ok(tab);
			});
			GameCodes[DiamondInfoCode] = (area, data) => WithModel(area, data, role => Ok(DiamondTable(role)));
			GameCodes[DiamondTurnCode] = (area, data) => WithModel(area, data, role =>
			{
				JsonArray items = Table("diamondtable");
				int cost = Num((JsonObject)items[0], "cost");
				bool free = WheelLeft(role) > 0;
				if (free)
					role.wheelTurns++;
				else if (!ShopPay(role, cost))
					return Fail(-3, "钻石不足");
				JsonObject item = (JsonObject)items[luck.Next(items.Count)];
				JsonArray given = Give(role, new JsonArray(item.DeepClone()));
				if (!free)
					given.Insert(0, new JsonObject { ["type"] = "CURRENCY", ["code"] = "gold", ["amount"] = -cost });
				wheelLogs.Insert(0, role.nickname + ": " + RewardName(Text(item, "code")) + " x" + Num(item, "amount"));
				JsonObject table = DiamondTable(role);
				table["index"] = Num(item, "index");
				table["rewardsResult"] = given;
				return Ok(table);
			});
			GameCodes[VipInfoCode] = (area, data) => WithModel(area, data, role => Ok(VipInfo(role)));
			GameCodes[DiscountListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["goods"] = Discounts(role) }));
			GameCodes[DiscountBuyCode] = (area, data) => WithModel(area, data, role => DiscountBuy(role, Text(data, "id"), Text(data, "num")));
			GameCodes[MarketBuyCode] = (area, data) => WithModel(area, data, role => MarketBuy(role, Text(data, "id"), Text(data, "num")));
			GameCodes[ToyInitCode] = (area, data) => WithModel(area, data, role => Ok(ToyPage(role)));
			GameCodes[ToyLotteryCode] = (area, data) => WithModel(area, data, role => ToyDraw(role, Text(data, "type"), Text(data, "num"), Text(data, "confirm") == "1"));
			GameCodes[ToyCleanCode] = (area, data) => WithModel(area, data, role => ToyDraw(role, "normal", "1", false, true));
			GameCodes[ToyFragmentsCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["list"] = ToyFragments(role, 0) }));
			GameCodes[ToyCallHeroCode] = (area, data) => WithModel(area, data, role => ToyCallHero(role, Text(data, "buy")));
			GameCodes[ToyAlchemyCode] = (area, data) => WithModel(area, data, role => Ok(ToyAlchemy(role, Text(data, "type"))));
			GameCodes[ToyComposeCode] = (area, data) => WithModel(area, data, role => ToyCompose(role, Text(data, "type"), Text(data, "num"), data["ids"] as JsonArray));
			GameCodes[ToySellCode] = (area, data) => WithModel(area, data, role => ToySell(role, data["num"] as JsonArray, data["ids"] as JsonArray, Text(data, "type")));
		}

		/// <summary>Takes gold from the role; false when it has too little.</summary>
		static bool ShopPay(Role role, int gold)
		{
			if (gold < 0 || role.gold < gold)
				return false;
			role.gold -= gold;
			return true;
		}

		JsonNode MarketBuy(Role role, string id, string numText)
		{
			JsonObject item = Row("market", id) == null ? null : Row("item", id);
			int num;
			if (item == null)
				return Fail(-7, "物品信息有误");
			if (!int.TryParse(numText, out num) || num < 1 || num > 99)
				return Fail(-11, "数量不够");
			if (!ShopPay(role, Num(item, "goldPrice") * num))
				return Fail(-3, "钻石不足");
			JsonArray given = Give(role, new JsonArray(new JsonObject { ["type"] = "ITEM", ["code"] = id, ["amount"] = num }));
			return Ok(new JsonObject { ["purse"] = role.Purse(), ["rewardsResult"] = given });
		}
	
		// ---- discounts ----

		/// <summary>Today's discount rows (every day's, and the weekday's), the role's purchases reset each day.</summary>
		List<JsonObject> Today(Role role)
		{
			long day = NowMs() / 86400000;
			if (role.discountDay != day)
			{
				role.discountBought.Clear();
				role.discountDay = day;
			}
			int weekday = (int)((day + 4) % 7);
			return Table("discount").OfType<JsonObject>().Where(r => Num(r, "day") == -1 || Num(r, "day") == weekday).ToList();
		}

		int DiscountLeft(Role role, JsonObject row)
		{
			int bought;
			return Num(row, "num") - (role.discountBought.TryGetValue(Text(row, "id"), out bought) ? bought : 0);
		}

		JsonArray Discounts(Role role)
		{
			int midnight = (int)(86400 - NowMs() / 1000 % 86400);
			return new JsonArray(Today(role).Select(r => (JsonNode)new JsonObject { ["id"] = Text(r, "id"), ["item"] = Text(r, "item"), ["oldprice"] = Num(r, "oldprice"),
				["newprice"] = Num(r, "newprice"), ["num"] = DiscountLeft(role, r), ["lefttime"] = Num(r, "day") == -1 ? -1 : midnight }).ToArray());
		}

		JsonNode DiscountBuy(Role role, string id, string numText)
		{
			JsonObject row = Today(role).FirstOrDefault(r => Text(r, "id") == id);
			int num;
			if (row == null)
				return Fail(-7, "物品信息有误");
			if (!int.TryParse(numText, out num) || num < 1 || num > DiscountLeft(role, row))
				return Fail(-11, "数量不够");
			if (!ShopPay(role, Num(row, "newprice") * num))
				return Fail(-3, "钻石不足");
			role.discountBought[id] = Num(row, "num") - DiscountLeft(role, row) + num;
			JsonArray given = Give(role, new JsonArray(new JsonObject { ["type"] = "ITEM", ["code"] = Text(row, "item"), ["amount"] = num }));
			return Ok(new JsonObject { ["purse"] = role.Purse(), ["rewardsResult"] = given, ["goods"] = Discounts(role) });
		}

		// ---- group buy ----

		int GroupPrice(Area area, JsonObject offer)
		{
			int buyers = Roles.Count(r => r.area == area.Id && r.groupBuys.TryGetValue(Text(offer, "id"), out int paid) && paid > 0);
			return System.Math.Max(Num(offer, "minPrice"), Num(offer, "price") - Num(offer, "step") * buyers);
		}

		/// <summary>What the role paid above the price the last buyer of each offer paid, less the refunds it took.</summary>
		int GroupRefund(Area area, Role role)
		{
			return Table("groupbuy").OfType<JsonObject>().Sum(o => role.groupBuys.TryGetValue(Text(o, "id"), out int paid) && paid > 0
				? paid - Roles.Where(r => r.area == area.Id && r.groupBuys.TryGetValue(Text(o, "id"), out int p) && p > 0).Min(r => r.groupBuys[Text(o, "id")]) : 0) - role.groupRefunded;
		}

		JsonObject GroupBuyInfo(Area area, Role role, JsonArray given)
		{
			JsonArray offers = new JsonArray();
			foreach (JsonObject o in Table("groupbuy").OfType<JsonObject>())
			{
				string id = Text(o, "id");
				int paid;
				bool joined = role.groupBuys.TryGetValue(id, out paid);
				List<Role> group = Roles.Where(r => r.area == area.Id && r.groupBuys.ContainsKey(id)).ToList();
				offers.Add(new JsonObject { ["id"] = id, ["price"] = GroupPrice(area, o), ["buyers"] = group.Count(r => r.groupBuys[id] > 0), ["activate"] = Num(o, "activate"),
					["joined"] = new JsonArray(group.Select(r => (JsonNode)r.nickname).ToArray()),
					["status"] = paid > 0 ? 1 : role.heroes.Any(h => h.sampleId == id) ? 4 : joined ? 2 : 0 });
			}
			JsonArray rank = new JsonArray(Roles.Where(r => r.area == area.Id && r.groupBuys.Values.Any(v => v > 0)).OrderByDescending(r => r.groupBuys.Values.Sum())
				.Take(5).Select(r => (JsonNode)new JsonObject { ["name"] = r.nickname, ["reward"] = GroupRefund(area, r) + r.groupRefunded }).ToArray());
			return new JsonObject { ["offers"] = offers, ["cur"] = GroupRefund(area, role), ["acc"] = role.groupRefunded, ["rank"] = rank, ["purse"] = role.Purse(), ["rewardsResult"] = given ?? new JsonArray() };
		}

		JsonNode GroupBuy(Area area, Role role, string id, bool buy)
		{
			JsonObject offer = Row("groupbuy", id);
			if (offer == null)
				return Fail(-7, "物品信息有误");
			if (role.heroes.Any(h => h.sampleId == id))
				return Fail(-6, "伙伴已经拥有");
			if (!buy)
			{
				if (!role.groupBuys.ContainsKey(id))
					role.groupBuys[id] = 0;
				return Ok(GroupBuyInfo(area, role, null));
			}
			if (!role.groupBuys.ContainsKey(id))
				return Fail(-10, "没选择物品");
			int price = GroupPrice(area, offer);
			if (!ShopPay(role, price))
				return Fail(-3, "钻石不足");
			role.groupBuys[id] = price;
			return Ok(GroupBuyInfo(area, role, Give(role, new JsonArray(new JsonObject { ["type"] = "HERO", ["code"] = id, ["amount"] = 1 }))));
		}

		// ---- recharge ----

		int orderCount;

		/// <summary>
		/// {pf, openid, sessionid, areaId, user_id, nums} orders nums diamonds for the signed-in account's role -> {orderId, nums, money (yuan,
		/// ten diamonds each)}; the platform's payment is asked for next, and nothing is credited until it is paid.
		/// </summary>
		JsonNode RechargeOrder(JsonObject data)
		{
			Account account = Session(data);
			int userId, nums;
			Role role = int.TryParse(Text(data, "user_id"), out userId) ? FindRole(Text(data, "areaId"), userId) : null;
			if (role == null || account == null || role.openid != account.OpenId)
				return Fail(-2, "角色未找到");
			if (!int.TryParse(Text(data, "nums"), out nums) || nums <= 0)
				return Fail(-4, "参数错误");
			string orderId = "order" + ++orderCount;
			role.orders[orderId] = nums;
			return Ok(new JsonObject { ["orderId"] = orderId, ["nums"] = nums, ["money"] = nums / 10 });
		}

		/// <summary>A payment of the order came in (a test's own call: the billing stand-in never pays): its diamonds go to the role.</summary>
		public bool MarkPaid(string orderId)
		{
			lock (this)
			{
				Role role = Roles.FirstOrDefault(r => r.orders.ContainsKey(orderId));
				if (role == null)
					return false;
				role.gold += role.orders[orderId];
				role.paid += role.orders[orderId];
				role.vip = Table("vip").OfType<JsonObject>().Where(v => role.paid >= Num(v, "need")).Select(v => Num(v, "level")).DefaultIfEmpty(0).Max();
				role.orders.Remove(orderId);
				return true;
			}
		}

		JsonArray Packs(Role role)
		{
			return new JsonArray(Table("package").OfType<JsonObject>().Select(p => (JsonNode)new JsonObject { ["id"] = Text(p, "id"), ["type"] = Num(p, "type"), ["need"] = Num(p, "need"),
				["state"] = role.packsTaken.Contains(Text(p, "id")) ? "TAKEN" : role.paid >= Num(p, "need") ? "COMPLETED" : "IN_PROGRESS", ["rewards"] = Parsed(p, "rewards") }).ToArray());
		}

		JsonNode TakePack(Role role, string id)
		{
			JsonObject pack = Row("package", id);
			if (pack == null)
				return Fail(-7, "物品信息有误");
			if (role.paid < Num(pack, "need"))
				return Fail(-11, "数量不够");
			if (!role.packsTaken.Add(id))
				return Fail(-8, "兑换失败");
			JsonArray given = Give(role, Parsed(pack, "rewards") as JsonArray);
			return Ok(new JsonObject { ["rewardsResult"] = given, ["packs"] = Packs(role) });
		}

		/// <summary>A reward's name as the client's HxLimitActivity.rewardName gives it: the currency's, else the item table's, else its code.</summary>
		string RewardName(string code)
		{
			JsonObject row = Row("item", code);
			return code == "gold" ? "钻石" : code == "copper" ? "贝里" : code == "geste" ? "功勋" : row == null ? code : Text(row, "name");
		}

		/// <summary>The wheel's recent wins, newest first.</summary>
		readonly List<string> wheelLogs = new List<string>();

		int WheelLeft(Role role)
		{
			long day = NowMs() / 86400000;
			if (role.wheelDay != day)
			{
				role.wheelTurns = 0;
				role.wheelDay = day;
			}
			return System.Math.Max(0, role.vip - role.wheelTurns);
		}

		JsonObject Wheel(Role role)
		{
			return new JsonObject { ["count"] = WheelLeft(role), ["vip"] = role.vip, ["items"] = Table("viptable").DeepClone(), ["logs"] = string.Join("\n", wheelLogs.Take(10)) };
		}

		JsonNode TurnWheel(Area area, Role role)
		{
			if (WheelLeft(role) <= 0)
				return Fail(-1, "没有活动");
			role.wheelTurns++;
			JsonObject item = (JsonObject)Table("viptable")[luck.Next(Table("viptable").Count)];
			JsonArray given = Give(role, new JsonArray(item.DeepClone()));
			wheelLogs.Insert(0, role.nickname + ": " + RewardName(Text(item, "code")) + " x" + Num(item, "amount"));
			JsonObject wheel = Wheel(role);
			wheel["index"] = Num(item, "index");
			wheel["rewardsResult"] = given;
			return Ok(wheel);
		}

		bool OnlineReached(Role role, JsonObject gift)
		{
			return Text(gift, "kind") == "days" ? role.loginDays.Count >= Num(gift, "need") : NowMs() / 1000 - role.logintime >= Num(gift, "need") * 60L;
		}

		JsonObject OnlineGifts(Role role)
		{
			long day = NowMs() / 86400000;
			role.loginDays.Add(day);
			if (role.onlineDay != day)
			{
				role.onlineTaken.RemoveWhere(id => id.StartsWith("online:"));
				role.onlineDay = day;
			}
			return new JsonObject { ["days"] = role.loginDays.Count, ["online"] = NowMs() / 1000 - role.logintime,
				["gifts"] = new JsonArray(Table("onlinereward").OfType<JsonObject>().Select(g => (JsonNode)new JsonObject { ["id"] = Text(g, "id"), ["kind"] = Text(g, "kind"),
					["need"] = Num(g, "need"), ["state"] = role.onlineTaken.Contains(Text(g, "id")) ? "TAKEN" : OnlineReached(role, g) ? "COMPLETED" : "IN_PROGRESS",
					["rewards"] = Parsed(g, "reward") }).ToArray()) };
		}

		JsonNode TakeOnlineGift(Role role, string id)
		{
			JsonObject gift = Row("onlinereward", id);
			OnlineGifts(role);
			if (gift == null)
				return Fail(-7, "物品信息有误");
			if (role.onlineTaken.Contains(id))
				return Fail(-8, "兑换失败");
			if (!OnlineReached(role, gift))
				return Fail(-11, "数量不够");
			role.onlineTaken.Add(id);
			JsonArray given = Give(role, Parsed(gift, "reward") as JsonArray);
			JsonObject info = OnlineGifts(role);
			info["rewardsResult"] = given;
			return Ok(info);
		}

		JsonObject DueGift(Role role)
		{
			JsonObject row = Table("pointgift").OfType<JsonObject>().OrderBy(g => Num(g, "level")).FirstOrDefault(g => Num(g, "level") <= role.level && !role.pointGifts.Contains(Num(g, "level")));
			return row == null ? null : new JsonObject { ["level"] = Num(row, "level"), ["rewards"] = Parsed(row, "rewards") };
		}

		string ServicePackState(Role role, JsonObject pack)
		{
			int day = (int)((NowMs() / 1000 - role.jointime) / 86400) + 1, need = Num(pack, "need");
			if (role.servicePacks.Contains(Text(pack, "id")))
				return "EXPIRED";
			if (Text(pack, "kind") == "vip")
				return role.vip >= need ? "COMPLETED" : "IN_PROGRESS";
			if (Text(pack, "tab") == "CelebrateOpen")
				return day <= need ? "COMPLETED" : "EXPIRED";
			return day >= need ? "COMPLETED" : "IN_PROGRESS";
		}

		JsonObject ServicePacks(Role role, string tab)
		{
			return new JsonObject { ["tab"] = tab, ["entries"] = new JsonArray(Table("servicepacks").OfType<JsonObject>().Where(p => Text(p, "tab") == tab)
				.Select(p => (JsonNode)new JsonObject { ["id"] = Text(p, "id"), ["name"] = Text(p, "name"), ["kind"] = Text(p, "kind"), ["need"] = Num(p, "need"),
					["state"] = ServicePackState(role, p), ["rewards"] = Parsed(p, "rewards") }).ToArray()) };
		}

		JsonObject DiamondTable(Role role)
		{
			JsonArray items = Table("diamondtable");
			return new JsonObject { ["count"] = WheelLeft(role), ["cost"] = items.Count == 0 ? 0 : Num((JsonObject)items[0], "cost"), ["items"] = items.DeepClone(), ["logs"] = string.Join("\n", wheelLogs.Take(10)) };
		}

		JsonObject VipInfo(Role role)
		{
			JsonObject next = Table("vip").OfType<JsonObject>().FirstOrDefault(v => Num(v, "level") == role.vip + 1);
			return new JsonObject { ["vip"] = role.vip, ["paid"] = role.paid, ["next"] = next == null ? 0 : Num(next, "need") };
		}

		// ---- the toy ----

		/// <summary>Seconds until T's next free draw.</summary>
		static int ToyWait(Role role, string type)
		{
			long next;
			return role.toyNext.TryGetValue(type, out next) ? (int)System.Math.Max(0, (next - NowMs() + 999) / 1000) : 0;
		}

		/// <summary>The free draws of T left now (the normal one's count resets each day).</summary>
		int ToyFreeLeft(Role role, string type)
		{
			long day = NowMs() / 86400000;
			if (role.toyFreeLeft < 0 || role.toyDay != day)
			{
				role.toyFreeLeft = Num(Row("lottery", "normal"), "freenum");
				role.toyDay = day;
			}
			return type == "normal" ? role.toyFreeLeft : ToyWait(role, type) > 0 ? 0 : 1;
		}

		JsonObject ToyPage(Role role)
		{
			JsonObject page = new JsonObject(), times = new JsonObject();
			foreach (string t in ToyLotteryTypes)
			{
				JsonObject row = Row("lottery", t);
				page["freenum_" + t] = Num(row, "freenum");
				page["residuenum_" + t] = ToyFreeLeft(role, t);
				page["pergold_" + t] = Num(row, "pergold");
				page["tengold_" + t] = Num(row, "tengold");
				times[t] = ToyWait(role, t);
			}
			page["residue_time"] = times;
			page["clear_time_cose"] = Num(Row("lottery", "normal"), "clearCost");
			page["nexttime"] = 0;
			return page;
		}

		/// <summary>An entry as the toy shows it: with the item's (or the hero's) picture, quality and name.</summary>
		JsonObject ToyShown(JsonObject entry)
		{
			string code = Text(entry, "code");
			JsonObject row = Row("item", code) ?? Row("hero", code);
			entry["user_hero"] = new JsonObject { ["headPoint"] = row == null ? "{\"X\":0,\"Y\":0}" : Text(row, row.ContainsKey("goodPoint") ? "goodPoint" : "headPoint"),
				["quality"] = row == null ? 1 : Num(row, "quality"), ["name"] = row == null ? RewardName(code) : Text(row, "name") };
			return entry;
		}

		/// <summary>
		/// A draw of one or ten from T's pool. -7 no such lottery, -9 it costs gold and was not confirmed, -3 gold short, -4 copper short
		/// (clearing the cool-down), -11 no free draw left.
		/// </summary>
		JsonNode ToyDraw(Role role, string type, string numText, bool confirm, bool clean = false)
		{
			JsonObject row = Row("lottery", type);
			if (row == null || (numText != "1" && numText != "10"))
				return Fail(-7, "物品信息有误");
			int num = numText == "1" ? 1 : 10;
			bool free = num == 1 && ToyFreeLeft(role, type) > 0 && (ToyWait(role, type) == 0 || clean);
			if (clean && !free)
				return Fail(-11, "数量不够");
			if (free)
			{
				if (clean && ToyWait(role, type) > 0)
				{
					if (role.copper < Num(row, "clearCost"))
						return Fail(-4, "贝里不足");
					role.copper -= Num(row, "clearCost");
				}
				if (type == "normal")
					role.toyFreeLeft--;
				role.toyNext[type] = NowMs() + Num(row, "cooldown") * 1000L;
			}
			else if (!confirm)
				return Fail(-9, "需确定是否消耗元宝来抽取");
			else if (!ShopPay(role, Num(row, num == 1 ? "pergold" : "tengold")))
				return Fail(-3, "钻石不足");
			JsonArray pool = Parsed(row, "pool") as JsonArray, drawn = new JsonArray();
			for (int i = 0; i < num; i++)
				drawn.Add(pool[luck.Next(pool.Count)].DeepClone());
			JsonArray given = new JsonArray(Give(role, drawn).Select(e => (JsonNode)ToyShown((JsonObject)e.DeepClone())).ToArray());
			return Ok(new JsonObject { ["purse"] = role.Purse(), ["rewardsResult"] = given, ["residuenum_" + type] = ToyFreeLeft(role, type), ["nexttime"] = ToyWait(role, type) });
		}

		/// <summary>The role's hero fragments, of one quality (0: all), as {user_sp}.</summary>
		JsonObject ToyFragments(Role role, int quality)
		{
			JsonArray list = new JsonArray();
			foreach (JsonObject sp in Table("herosp").OfType<JsonObject>())
			{
				JsonObject hero = Row("hero", Text(sp, "heroId")), item = Row("item", Text(sp, "id"));
				int count = Have(role, Text(sp, "id"));
				if (count <= 0 || hero == null || (quality > 0 && Num(hero, "quality") != quality))
					continue;
				list.Add(new JsonObject { ["sp_id"] = Text(sp, "id"), ["count"] = count, ["HeroId"] = Text(hero, "id"), ["spInfo"] = new JsonObject {
					["srcCount"] = Num(sp, "srcCount"), ["num"] = Num(sp, "srcCount"), ["cose"] = Num(sp, "cost"), ["headPoint"] = Text(hero, "headPoint"), ["name"] = Text(item, "name"),
					["quality"] = Num(hero, "quality"), ["hero_name"] = Text(hero, "name"), ["attackMulti"] = Num(hero, "attackMulti"), ["armorMulti"] = Num(hero, "armorMulti"),
					["healthMulti"] = Num(hero, "hpMulti"), ["speedMulti"] = Num(hero, "speedMulti") } });
			}
			return new JsonObject { ["user_sp"] = list };
		}

		/// <summary>A hero from its fragments and copper: -7 no such hero, -6 already owned, -5 fragments short, -4 copper short.</summary>
		JsonNode ToyCallHero(Role role, string heroId)
		{
			JsonObject sp = Table("herosp").OfType<JsonObject>().FirstOrDefault(r => Text(r, "heroId") == heroId);
			if (sp == null)
				return Fail(-7, "物品信息有误");
			if (role.heroes.Any(h => h.sampleId == heroId))
				return Fail(-6, "伙伴已经拥有");
			if (Have(role, Text(sp, "id")) < Num(sp, "srcCount"))
				return Fail(-5, "碎片不足");
			if (role.copper < Num(sp, "cost"))
				return Fail(-4, "贝里不足");
			role.copper -= Num(sp, "cost");
			role.bag[Text(sp, "id")] -= Num(sp, "srcCount");
			JsonArray given = Give(role, new JsonArray(new JsonObject { ["type"] = "HERO", ["code"] = heroId, ["amount"] = 1 }));
			return Ok(new JsonObject { ["purse"] = role.Purse(), ["rewardsResult"] = new JsonObject { ["content"] = given }, ["list"] = ToyFragments(role, 0) });
		}

		static int ToyStoneQuality(string stone)
		{
			int q;
			return stone != null && stone.StartsWith("it:huobansp0") && int.TryParse(stone.Substring(12), out q) && q >= 1 && q <= 6 ? q : 0;
		}

		JsonObject ToyAlchemy(Role role, string stone)
		{
			int quality = System.Math.Max(1, ToyStoneQuality(stone));
			JsonArray canGet = new JsonArray();
			for (int q = 1; q <= 6; q++)
				canGet.Add(((JsonArray)ToyFragments(role, q)["user_sp"]).Sum(f => Num((JsonObject)f, "count")) / ToyStoneFragments);
			return new JsonObject { ["list"] = ToyFragments(role, quality), ["can_get_num"] = canGet, ["combineSampleId"] = new JsonObject {
				["srcCount"] = ToyStoneFragments, ["srcSampleId"] = "it:huobansp0" + quality, ["money"] = ToyStoneCopper * quality, ["percentage"] = 100 } };
		}

		/// <summary>num star stones from the fragments named (of the stone's quality): -10 none named, -11 too few, -4 copper short.</summary>
		JsonNode ToyCompose(Role role, string stone, string numText, JsonArray ids)
		{
			int quality = ToyStoneQuality(stone), num;
			List<string> from = (ids ?? new JsonArray()).Select(i => (string)i).Where(i => Table("herosp").OfType<JsonObject>().Any(sp => Text(sp, "id") == i && Num(Row("hero", Text(sp, "heroId")), "quality") == quality)).Distinct().ToList();
			if (quality == 0 || from.Count == 0)
				return Fail(-10, "没选择物品");
			if (!int.TryParse(numText, out num) || num < 1 || from.Sum(i => Have(role, i)) < num * ToyStoneFragments)
				return Fail(-11, "数量不够");
			if (role.copper < num * ToyStoneCopper * quality)
				return Fail(-4, "贝里不足");
			role.copper -= num * ToyStoneCopper * quality;
			int need = num * ToyStoneFragments;
			foreach (string id in from)
			{
				int take = System.Math.Min(need, Have(role, id));
				role.bag[id] -= take;
				need -= take;
			}
			JsonArray given = Give(role, new JsonArray(new JsonObject { ["type"] = "ITEM", ["code"] = stone, ["amount"] = num }));
			return Ok(new JsonObject { ["purse"] = role.Purse(), ["rewardsResult"] = given, ["list"] = ToyFragments(role, quality) });
		}

		/// <summary>Sells fragments at their item's price in copper: -10 none named, -11 more than the role has.</summary>
		JsonNode ToySell(Role role, JsonArray nums, JsonArray ids, string stone)
		{
			if (ids == null || nums == null || ids.Count == 0 || ids.Count != nums.Count)
				return Fail(-10, "没选择物品");
			List<KeyValuePair<string, int>> sales = new List<KeyValuePair<string, int>>();
			for (int i = 0; i < ids.Count; i++)
			{
				int n;
				string id = (string)ids[i];
				if (Row("herosp", id) == null || !int.TryParse(Text(new JsonObject { ["n"] = nums[i]?.DeepClone() }, "n"), out n) || n < 1 || n > Have(role, id))
					return Fail(-11, "数量不够");
				sales.Add(new KeyValuePair<string, int>(id, n));
			}
			foreach (KeyValuePair<string, int> sale in sales)
			{
				role.bag[sale.Key] -= sale.Value;
				role.copper += Num(Row("item", sale.Key), "sellPrice") * sale.Value;
			}
			return Ok(new JsonObject { ["purse"] = role.Purse(), ["list"] = ToyFragments(role, ToyStoneQuality(stone)) });
		}
	}
}
