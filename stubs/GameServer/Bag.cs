// Stands in for the game server's side of the role's bag and equipment: selling, using and combining goods, wearing, strengthening, deifying and reel-combining equipment, and another role's heroes as the server keeps them, computed with the item and equip tables (Resources/Data).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>A piece of equipment the role owns: its row of the equip table, strengthen and deify levels, the copper spent on it, the hero wearing it (or null).</summary>
	public class EquipRecord
	{
		public string uid, id, hero;
		public int level, deify, spent;

		public JsonObject ToJson()
		{
			return new JsonObject { ["uid"] = uid, ["id"] = id, ["level"] = level, ["deify"] = deify, ["spent"] = spent, ["hero"] = hero };
		}
	}

	public partial class Role
	{
		public List<EquipRecord> equips;
		public int nextEquip;
	}

	/// <summary>
	/// Codes (bag = {bag:[{id, amount}], equips:[record + cost, rate, deifyRate], purse, cooling: the strengthen cooling left (ms), maxLevel}):
	/// 3011_001 the bag; 3011_002 {items:[{id, num}], uids:[uid]} sells (copper: the row's sellPrice, an equipment's plus the copper spent on it);
	/// 3011_003 {id, num} uses an item (its use: {copper|gold|geste: n} each); 3011_004 {id, num} combines (combineNum of the item -> 1 of its combine);
	/// 3011_005 {uid, heroId} wears (the piece on that hero's part goes back); 3011_006 {uid} takes off;
	/// 3011_007 {uid, gold} reel-combines an equipment into its reelTo with the reel's goods, keeping its level (half without the reel's gold);
	/// 3011_010 {uid, gold, num, deify} strengthens (or deifies) up to num times -> bag + {results:[bool]};
	/// 3011_011 clears the strengthen cooling for 1 gold each 10 minutes; 3011_020 {name} another role of the area -> {nickname, level, heroes:[hero
	/// record + equips:[record] + runes:[{sampleId, level, slot}]]}. Errors: -1 goods or role not there, -2 copper short, -3 gold short, -4 cooling full,
	/// -5 at the top level, -6 the reel's goods short.
	/// </summary>
	public partial class Server
	{
		public const string BagInfoCode = "3011_001", BagSellCode = "3011_002", BagUseCode = "3011_003", BagCombineCode = "3011_004", EquipWearCode = "3011_005",
			EquipUnwearCode = "3011_006", EquipReelCode = "3011_007", StrengthenCode = "3011_010", ClearCoolingCode = "3011_011", CheckEquipCode = "3011_020";

		/// <summary>Strengthening adds a minute of cooling a level; at four hours of cooling it stops. Deify levels go to 5.</summary>
		public const long CoolingStep = 60 * 1000, CoolingMax = 4 * 3600 * 1000;
		public const int MaxDeify = 5;

		void AddBag()
		{
			GameCodes[BagInfoCode] = (area, data) => WithBag(area, data, role => Ok(BagState(role)));
			GameCodes[BagSellCode] = (area, data) => WithBag(area, data, role => Sell(role, data["items"] as JsonArray, data["uids"] as JsonArray));
			GameCodes[BagUseCode] = (area, data) => WithBag(area, data, role => Use(role, Text(data, "id"), Count(data)));
			GameCodes[BagCombineCode] = (area, data) => WithBag(area, data, role => Combine(role, Text(data, "id"), Count(data)));
			GameCodes[EquipWearCode] = (area, data) => WithBag(area, data, role => Wear(role, Text(data, "uid"), Text(data, "heroId")));
			GameCodes[EquipUnwearCode] = (area, data) => WithBag(area, data, role =>
			{
				EquipRecord e = role.equips.FirstOrDefault(x => x.uid == Text(data, "uid"));
				if (e == null)
					return Fail(-1, "装备不存在");
				e.hero = null;
				return Ok(BagState(role));
			});
			GameCodes[EquipReelCode] = (area, data) => WithBag(area, data, role => Reel(role, Text(data, "uid"), Text(data, "gold") == "true"));
			GameCodes[StrengthenCode] = (area, data) => WithBag(area, data, role => Strengthen(role, Text(data, "uid"), Text(data, "gold") == "true", Count(data), Text(data, "deify") == "true"));
			GameCodes[ClearCoolingCode] = (area, data) => WithBag(area, data, role =>
			{
				int cost = ClearCost(role);
				if (role.gold < cost)
					return Fail(-3, "钻石不足");
				role.gold -= cost;
				role.timers.Remove("Strengthen");
				return Ok(BagState(role));
			});
			GameCodes[CheckEquipCode] = (area, data) => WithBag(area, data, role => CheckRole(area, Text(data, "name")));
		}

		static int Count(JsonObject data)
		{
			int n;
			return int.TryParse(Text(data, "num"), out n) ? n : 1;
		}

		JsonNode WithBag(Area area, JsonObject data, Func<Role, JsonNode> answer)
		{
			return WithModel(area, data, role => { Equips(role); return answer(role); });
		}

		/// <summary>A role's equipment; a new role's bag holds a sword and a coat.</summary>
		List<EquipRecord> Equips(Role role)
		{
			if (role.equips == null)
			{
				role.equips = new List<EquipRecord>();
				NewEquip(role, "eq:wuqi01");
				NewEquip(role, "eq:yifu01");
			}
			return role.equips;
		}

		EquipRecord NewEquip(Role role, string id)
		{
			EquipRecord e = new EquipRecord { uid = "e" + role.user_id + "_" + ++role.nextEquip, id = id };
			role.equips.Add(e);
			return e;
		}

		/// <summary>Equipment strengthens to ten levels above the role's.</summary>
		public static int MaxStrengthen(Role role)
		{
			return role.level + 10;
		}

		/// <summary>The strengthen cooling left (ms).</summary>
		static long Cooling(Role role)
		{
			long end;
			return role.timers.TryGetValue("Strengthen", out end) ? Math.Max(0, end - NowMs()) : 0;
		}

		public static int ClearCost(Role role)
		{
			return (int)((Cooling(role) + 599999) / 600000);
		}

		JsonObject BagState(Role role)
		{
			long cooling = Cooling(role);
			return new JsonObject {
				["bag"] = Bag(role), ["equips"] = new JsonArray(role.equips.Select(e => (JsonNode)Shown(role, e)).ToArray()), ["purse"] = role.Purse(),
				["cooling"] = cooling, ["maxLevel"] = MaxStrengthen(role),
			};
		}

		/// <summary>A record as the bag shows it, with its strengthen cost and its chances to strengthen and deify.</summary>
		JsonObject Shown(Role role, EquipRecord e)
		{
			JsonObject o = e.ToJson();
			o["cost"] = StrengthenCost(e);
			o["rate"] = SuccessRate(role, e, false);
			o["deifyRate"] = SuccessRate(role, e, true);
			return o;
		}

		/// <summary>An equipment's sell price: its row's, with the copper spent strengthening it.</summary>
		int SellPrice(EquipRecord e)
		{
			return Num(Row("equip", e.id), "sellPrice") + e.spent;
		}

		JsonNode Sell(Role role, JsonArray items, JsonArray uids)
		{
			List<KeyValuePair<string, int>> sold = (items ?? new JsonArray()).OfType<JsonObject>().Select(i => new KeyValuePair<string, int>(Text(i, "id"), Num(i, "num"))).ToList();
			List<EquipRecord> pieces = (uids ?? new JsonArray()).Select(u => role.equips.FirstOrDefault(e => e.uid == (string)u && e.hero == null)).ToList();
			if (sold.Any(s => s.Value < 1 || Have(role, s.Key) < s.Value || Row("item", s.Key) == null) || pieces.Any(p => p == null) || sold.Count + pieces.Count == 0)
				return Fail(-1, "物品不存在");
			foreach (KeyValuePair<string, int> s in sold)
			{
				role.bag[s.Key] -= s.Value;
				role.copper += Num(Row("item", s.Key), "sellPrice") * s.Value;
			}
			foreach (EquipRecord p in pieces)
			{
				role.copper += SellPrice(p);
				role.equips.Remove(p);
			}
			return Ok(BagState(role));
		}

		JsonNode Use(Role role, string id, int num)
		{
			JsonObject use = Parsed(Row("item", id), "use") as JsonObject;
			if (use == null || num < 1 || Have(role, id) < num)
				return Fail(-1, "物品不存在");
			role.bag[id] -= num;
			role.copper += Num(use, "copper") * num;
			role.gold += Num(use, "gold") * num;
			role.geste += Num(use, "geste") * num;
			return Ok(BagState(role));
		}

		JsonNode Combine(Role role, string id, int num)
		{
			JsonObject row = Row("item", id);
			string to = Text(row, "combine");
			int need = Num(row, "combineNum");
			if (row == null || to == "" || need < 1 || num < 1 || Have(role, id) < need * num)
				return Fail(-1, "材料不足");
			role.bag[id] -= need * num;
			role.bag[to] = Have(role, to) + num;
			return Ok(BagState(role));
		}

		/// <summary>The part of an equipment, as the hero's slot takes it.</summary>
		string Part(EquipRecord e)
		{
			return Text(Row("equip", e.id), "part");
		}

		JsonNode Wear(Role role, string uid, string heroId)
		{
			EquipRecord e = role.equips.FirstOrDefault(x => x.uid == uid);
			if (e == null || !role.heroes.Any(h => h.id == heroId))
				return Fail(-1, "装备不存在");
			foreach (EquipRecord old in role.equips.Where(x => x.hero == heroId && Part(x) == Part(e)))
				old.hero = null;
			e.hero = heroId;
			return Ok(BagState(role));
		}

		/// <summary>The goods a reel needs: [{id, num}].</summary>
		public JsonArray ReelGoods(string equipId)
		{
			return Parsed(Row("equip", equipId), "reel") as JsonArray ?? new JsonArray();
		}

		JsonNode Reel(Role role, string uid, bool gold)
		{
			EquipRecord e = role.equips.FirstOrDefault(x => x.uid == uid);
			JsonObject row = e == null ? null : Row("equip", e.id);
			string to = Text(row, "reelTo");
			if (row == null || to == "")
				return Fail(-1, "装备不能合成");
			JsonArray goods = ReelGoods(e.id);
			if (goods.OfType<JsonObject>().Any(g => Have(role, Text(g, "id")) < Num(g, "num")))
				return Fail(-6, "材料不足");
			int cost = gold ? Num(row, "reelGold") : 0;
			if (role.gold < cost)
				return Fail(-3, "钻石不足");
			role.gold -= cost;
			foreach (JsonObject g in goods.OfType<JsonObject>())
				role.bag[Text(g, "id")] -= Num(g, "num");
			e.id = to;
			e.level = gold ? e.level : e.level / 2;
			return Ok(BagState(role));
		}

		/// <summary>Copper a strengthen from level L costs: 100 (L + 1) times the quality.</summary>
		public int StrengthenCost(EquipRecord e)
		{
			return 100 * (e.level + 1) * Math.Max(1, Num(Row("equip", e.id), "quality"));
		}

		/// <summary>Success chance (%) of a strengthen from level L: 100 - 5L, at least 30, +1 a VIP level; a deify from D: 50 - 10D.</summary>
		public static int SuccessRate(Role role, EquipRecord e, bool deify)
		{
			return Math.Min(100, (deify ? 50 - 10 * e.deify : Math.Max(30, 100 - 5 * e.level)) + role.vip);
		}

		/// <summary>A deify costs 1000 copper a level, or 10 gold for a sure one.</summary>
		public const int DeifyCopper = 1000, DeifyGold = 10;

		/// <summary>
		/// Each time: a strengthen (to the top level) costs its copper and adds its cooling (level + 1 minutes; none at four hours full), a deify
		/// (at the top level, quality 3 and up) its copper; with gold it costs 1 gold (10 for a deify) more and always succeeds; else it succeeds
		/// at its chance. A failure keeps the level. The times stop at the first that cannot be paid or made.
		/// </summary>
		JsonNode Strengthen(Role role, string uid, bool gold, int num, bool deify)
		{
			EquipRecord e = role.equips.FirstOrDefault(x => x.uid == uid);
			if (e == null)
				return Fail(-1, "装备不存在");
			JsonArray results = new JsonArray();
			JsonObject stop = null;
			for (int i = 0; i < Math.Max(1, Math.Min(10, num)) && stop == null; i++)
			{
				int copper = deify ? DeifyCopper * (e.deify + 1) : StrengthenCost(e), cost = gold ? (deify ? DeifyGold : 1) : 0;
				if (deify ? e.level < MaxStrengthen(role) || Num(Row("equip", e.id), "quality") < 3 || e.deify >= MaxDeify : e.level >= MaxStrengthen(role))
					stop = Fail(-5, deify ? "无法魔化" : "已经最大强化等级");
				else if (!deify && Cooling(role) >= CoolingMax)
					stop = Fail(-4, "冷却时间已满");
				else if (role.copper < copper)
					stop = Fail(-2, "贝里不足");
				else if (role.gold < cost)
					stop = Fail(-3, "钻石不足");
				else
				{
					role.copper -= copper;
					role.gold -= cost;
					e.spent += copper;
					bool ok = gold || luck.Next(100) < SuccessRate(role, e, deify);
					if (!deify)
						role.timers["Strengthen"] = NowMs() + Cooling(role) + CoolingStep * (e.level + 1);
					if (ok && deify)
						e.deify++;
					else if (ok)
						e.level++;
					results.Add(ok);
				}
			}
			if (results.Count == 0)
				return stop;
			JsonObject state = BagState(role);
			state["results"] = results;
			state["uid"] = uid;
			return Ok(state);
		}

		/// <summary>Another role of the area, by nickname, with its heroes' equipment, runes and gems, its destiny and the titles it wears.</summary>
		JsonNode CheckRole(Area area, string name)
		{
			Role other = Roles.FirstOrDefault(r => r.area == area.Id && r.nickname == name);
			if (other == null)
				return Fail(-1, "玩家不存在");
			EnsureModel(other);
			Equips(other);
			JsonArray heroes = new JsonArray();
			foreach (HeroRecord h in other.heroes.Where(h => h.lineupPos >= 0).OrderBy(h => h.lineupPos))
			{
				JsonObject hero = h.ToJson();
				hero["equips"] = new JsonArray(other.equips.Where(e => e.hero == h.id).Select(e => (JsonNode)e.ToJson()).ToArray());
				hero["runes"] = new JsonArray(other.runes.Where(r => r.hero == h.id).Select(r => (JsonNode)new JsonObject { ["sampleId"] = r.sampleId, ["level"] = r.level, ["slot"] = r.slot, ["hero"] = r.hero }).ToArray());
				hero["gems"] = new JsonArray((other.gems ?? new List<GemRecord>()).Where(g => other.equips.Any(e => e.hero == h.id && e.uid == g.equip)).Select(g => (JsonNode)g.ToJson()).ToArray());
				heroes.Add(hero);
			}
			return Ok(new JsonObject { ["nickname"] = other.nickname, ["level"] = other.level, ["sex"] = other.sex, ["heroes"] = heroes, ["destiny"] = other.destiny, ["titles"] = Worn(other) });
		}
	}
}
