// Stands in for the game server's runes (tattoos): the wheel that turns for them and the runes and points the role owns; and its gems, inlaid in the role's equipment, sold and refined; computed with the rune and gem tables (Resources/Data/tattoo.json, gem.json).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>A rune the role owns; hero is the id of the hero wearing it in slot, or null.</summary>
	public class RuneRecord
	{
		public int id, level = 1, slot = -1;
		public string sampleId, hero;

		public JsonObject ToJson()
		{
			return new JsonObject { ["id"] = id, ["sampleId"] = sampleId, ["level"] = level, ["hero"] = hero, ["slot"] = slot };
		}
	}

	/// <summary>A gem the role owns; equip is the uid of the equipment it is inlaid in (socket loc 1 to 4), or null; value is its property's bonus (refining changes it).</summary>
	public class GemRecord
	{
		public int id, loc, value;
		public string sampleId, equip;

		public JsonObject ToJson()
		{
			return new JsonObject { ["id"] = id, ["sampleId"] = sampleId, ["equip"] = equip, ["loc"] = loc, ["value"] = value };
		}
	}

	public partial class Role
	{
		public List<GemRecord> gems;
		public int lastGem;
		/// <summary>Destiny: its level, the progress to the next, the destiny pills the role has.</summary>
		public int destiny, destinyProgress, destinyPills = 10;
		/// <summary>The refining talismans the role has, of the five kinds.</summary>
		public int[] talismans = { 3, 2, 1, 0, 0 };
		public List<RuneRecord> runes = new List<RuneRecord>();
		/// <summary>Rune points (got by turning, spent in the rune shop); the wheel turned now and the highest wheel open.</summary>
		public int runePoints, wheel, wheelOpen, lastRune;
		/// <summary>Rune power: got by turning runes into it, spent upgrading worn runes.</summary>
		public int runePower;
	}

	/// <summary>
	/// Codes: 3012_001 {wheel?} the wheels (turns to wheel when it is open) -> runes; 3012_002 {times} turns the wheel -> {slots, gained, runes, purse}.
	/// 3012_003 {rune, hero} wears a rune in the hero's first free slot -> runes (-1 no such rune or hero, -2 no free slot, -3 the hero wears
	/// a rune of that property); 3012_004 {rune} takes it off -> runes; 3012_005 {runes:[id]} turns up to three unworn runes into rune power
	/// (their exp times their level) -> runes; 3012_006 {rune} upgrades a worn rune for RuneUpgradeCost(level) power, up to MaxRuneLevel -> runes
	/// (-1 power short, -2 at the top).
	/// 3012_007 {id, num, tag} buys num (1 to 10) of a rune: tag GOLD_POINT the runes of quality 2 and up at their gold price, COPPER_POINT the
	/// runes of quality 1 at their price in rune points -> runes (-1 gold short, -2 points short, -3 not sold there or a wrong number).
	/// runes = {wheel, open, points, vip, cost, slots:[33 rune ids], runes:[record], power, heroSlots, purse}; a hero has 8 slots, of which
	/// heroSlots (one, and one more each 5 levels from 10) are open. Turning wheel w costs WheelCosts[w] copper a turn
	/// (-1 copper short, -2 a count other than 1, 5, 10, 50) and gives w + 1 points a turn; a turn of the highest open wheel opens the next one
	/// time in four.
	/// </summary>
	public partial class Server
	{
		public const string RuneInitCode = "3012_001", RuneTurnCode = "3012_002";
		public const int WheelSlots = 33;
		public static readonly int[] WheelCosts = { 1000, 2000, 4000, 8000, 16000, 32000 };
		public const string RuneWearCode = "3012_003", RuneTakeOffCode = "3012_004", RuneConvertCode = "3012_005", RuneUpgradeCode = "3012_006";
		public const int MaxRuneLevel = 10;
		public const string RuneBuyCode = "3012_007";

		public static int RuneUpgradeCost(int level) { return 20 * level; }

		static int RuneSlots(Role role) { return System.Math.Max(1, System.Math.Min(8, 1 + (role.level - 10) / 5)); }

		void AddTattoo()
		{
			AddGems();
			AddDestiny();
			AddSouls();
			GameCodes[RuneInitCode] = (area, data) => WithRole(area, data, role =>
			{
				int wheel;
				if (int.TryParse(Text(data, "wheel"), out wheel) && wheel >= 0 && wheel <= role.wheelOpen)
					role.wheel = wheel;
				return Ok(RuneState(role));
			});
			GameCodes[RuneTurnCode] = (area, data) => WithRole(area, data, role => TurnWheel(role, Text(data, "times")));
			GameCodes[RuneWearCode] = (area, data) => WithModel(area, data, role => WearRune(role, Text(data, "rune"), Text(data, "hero")));
			GameCodes[RuneTakeOffCode] = (area, data) => WithRole(area, data, role =>
			{
				RuneRecord rune = role.runes.FirstOrDefault(r => r.id.ToString() == Text(data, "rune"));
				if (rune == null)
					return Fail(-1, "符文不存在");
				rune.hero = null;
				rune.slot = -1;
				return Ok(RuneState(role));
			});
			GameCodes[RuneConvertCode] = (area, data) => WithRole(area, data, role => ConvertRunes(role, (data["runes"] as JsonArray ?? new JsonArray()).Select(n => n.ToString()).ToList()));
			GameCodes[RuneBuyCode] = (area, data) => WithRole(area, data, role => BuyRunes(role, Row("tattoo", Text(data, "id")), Text(data, "num"), Text(data, "tag")));
			GameCodes[RuneUpgradeCode] = (area, data) => WithRole(area, data, role =>
			{
				RuneRecord rune = role.runes.FirstOrDefault(r => r.id.ToString() == Text(data, "rune") && r.hero != null);
				if (rune == null)
					return Fail(-1, "符文不存在");
				if (rune.level >= MaxRuneLevel)
					return Fail(-2, "符文已满级");
				if (role.runePower < RuneUpgradeCost(rune.level))
					return Fail(-1, "符力不足");
				role.runePower -= RuneUpgradeCost(rune.level);
				rune.level++;
				return Ok(RuneState(role));
			});
		}

		/// <summary>The 33 slots of a wheel: the runes of quality w / 2 + 1, in table order, round the wheel.</summary>
		List<string> Wheel(int wheel)
		{
			List<string> pool = Table("tattoo").OfType<JsonObject>().Where(r => Num(r, "quality") == wheel / 2 + 1).Select(r => Text(r, "id")).ToList();
			return Enumerable.Range(0, WheelSlots).Select(i => pool[i % pool.Count]).ToList();
		}

		JsonObject RuneState(Role role)
		{
			return new JsonObject {
				["wheel"] = role.wheel, ["open"] = role.wheelOpen, ["points"] = role.runePoints, ["vip"] = role.vip, ["cost"] = WheelCosts[role.wheel],
				["slots"] = new JsonArray(Wheel(role.wheel).Select(s => (JsonNode)s).ToArray()),
				["runes"] = new JsonArray(role.runes.Select(r => (JsonNode)r.ToJson()).ToArray()),
				["power"] = role.runePower, ["heroSlots"] = RuneSlots(role), ["purse"] = role.Purse(),
			};
		}

		RuneRecord AddRune(Role role, string sampleId)
		{
			RuneRecord rune = new RuneRecord { id = ++role.lastRune, sampleId = sampleId };
			role.runes.Add(rune);
			return rune;
		}

		JsonNode TurnWheel(Role role, string timesText)
		{
			int times;
			if (!int.TryParse(timesText, out times) || !new[] { 1, 5, 10, 50 }.Contains(times))
				return Fail(-2, "次数错误");
			int cost = WheelCosts[role.wheel] * times;
			if (role.copper < cost)
				return Fail(-1, "贝里不足");
			role.copper -= cost;
			List<string> wheel = Wheel(role.wheel);
			JsonArray slots = new JsonArray(), gained = new JsonArray();
			for (int i = 0; i < times; i++)
			{
				int slot = luck.Next(WheelSlots);
				slots.Add(slot);
				gained.Add(AddRune(role, wheel[slot]).ToJson());
				role.runePoints += role.wheel + 1;
				if (role.wheel == role.wheelOpen && role.wheelOpen < WheelCosts.Length - 1 && luck.Next(4) == 0)
					role.wheelOpen++;
			}
			return Ok(new JsonObject { ["slots"] = slots, ["gained"] = gained, ["runes"] = RuneState(role), ["purse"] = role.Purse() });
		}
	
		string RuneProp(RuneRecord rune) { return Text(Row("tattoo", rune.sampleId), "prop"); }

		JsonNode WearRune(Role role, string runeId, string heroId)
		{
			RuneRecord rune = role.runes.FirstOrDefault(r => r.id.ToString() == runeId && r.hero == null);
			if (rune == null || !role.heroes.Any(h => h.id == heroId))
				return Fail(-1, "符文不存在");
			List<RuneRecord> worn = role.runes.Where(r => r.hero == heroId).ToList();
			int slot = Enumerable.Range(0, RuneSlots(role)).FirstOrDefault(i => !worn.Any(r => r.slot == i), -1);
			if (slot < 0)
				return Fail(-2, "符文位已满");
			if (worn.Any(r => RuneProp(r) == RuneProp(rune)))
				return Fail(-3, "已装备同类符文");
			rune.hero = heroId;
			rune.slot = slot;
			return Ok(RuneState(role));
		}

		JsonNode ConvertRunes(Role role, List<string> ids)
		{
			List<RuneRecord> runes = role.runes.Where(r => r.hero == null && ids.Contains(r.id.ToString())).ToList();
			if (runes.Count == 0 || runes.Count != ids.Count || runes.Count > 3)
				return Fail(-1, "符文不存在");
			foreach (RuneRecord rune in runes)
			{
				role.runePower += Num(Row("tattoo", rune.sampleId), "exp") * rune.level;
				role.runes.Remove(rune);
			}
			return Ok(RuneState(role));
		}
	
		JsonNode BuyRunes(Role role, JsonObject row, string numText, string tag)
		{
			int num;
			bool gold = tag == "GOLD_POINT";
			if (row == null || !int.TryParse(numText, out num) || num < 1 || num > 10 || (gold ? Num(row, "quality") < 2 : tag != "COPPER_POINT" || Num(row, "quality") != 1))
				return Fail(-3, "物品信息有误");
			int cost = num * Num(row, gold ? "gold" : "points");
			if (gold && role.gold < cost)
				return Fail(-1, "钻石不足");
			if (!gold && role.runePoints < cost)
				return Fail(-2, "积分不足");
			if (gold)
				role.gold -= cost;
			else
				role.runePoints -= cost;
			for (int i = 0; i < num; i++)
				AddRune(role, Text(row, "id"));
			return Ok(RuneState(role));
		}
	
		// ---- gems ----

		public const string GemInitCode = "3012_010", GemInlayCode = "3012_011", GemTakeOutCode = "3012_012", GemSellCode = "3012_013", GemRefineCode = "3012_014";
		public const int GemSockets = 4, GemCapacity = 48;

		/// <summary>
		/// 3012_010 the gems -> gems = {gems:[record], equips:[equipment record], capacity, purse}; 3012_011 {gem, equip} inlays a gem in the
		/// equipment's first free socket (-1 no such gem or equipment, -2 no free socket, -3 a gem of that property is in it); 3012_012 {gem} takes
		/// it out; 3012_013 {gems:[id]} sells bag gems for their sellPrice in copper. A new role starts with four gems.
		/// 3012_014 {gem, fu, gold} refines a gem: six numbers 0-99 are rolled; talisman fu (2 to 6, one of kind fu - 1 used; 1 none) lets the best
		/// of the first fu count, else the first does; the gem's value becomes its table value times (50 + 150 r / 99)%. It costs RefineCopper(level)
		/// copper, or with gold RefineGold(level) gold and the value never drops -> gems + {values} (-1 gold short, -2 no such talisman, -3 copper
		/// short, -4 no such gem). gems also carry talismans:[5 counts].
		/// </summary>
		void AddGems()
		{
			GameCodes[GemInitCode] = (area, data) => WithGems(area, data, role => Ok(GemState(role)));
			GameCodes[GemInlayCode] = (area, data) => WithGems(area, data, role =>
			{
				GemRecord gem = role.gems.FirstOrDefault(g => g.id.ToString() == Text(data, "gem") && g.equip == null);
				EquipRecord equip = role.equips.FirstOrDefault(e => e.uid == Text(data, "equip"));
				if (gem == null || equip == null)
					return Fail(-1, "宝石不存在");
				List<GemRecord> inlaid = role.gems.Where(g => g.equip == equip.uid).ToList();
				int loc = Enumerable.Range(1, GemSockets).FirstOrDefault(l => !inlaid.Any(g => g.loc == l));
				if (loc == 0)
					return Fail(-2, "宝石孔已满");
				if (inlaid.Any(g => GemProp(g) == GemProp(gem)))
					return Fail(-3, "已镶嵌同类宝石");
				gem.equip = equip.uid;
				gem.loc = loc;
				return Ok(GemState(role));
			});
			GameCodes[GemTakeOutCode] = (area, data) => WithGems(area, data, role =>
			{
				GemRecord gem = role.gems.FirstOrDefault(g => g.id.ToString() == Text(data, "gem") && g.equip != null);
				if (gem == null)
					return Fail(-1, "宝石不存在");
				if (role.gems.Count(g => g.equip == null) >= GemCapacity)
					return Fail(-2, "背包已满");
				gem.equip = null;
				gem.loc = 0;
				return Ok(GemState(role));
			});
			GameCodes[GemRefineCode] = (area, data) => WithGems(area, data, role => Refine(role, Text(data, "gem"), Text(data, "fu"), Text(data, "gold") == "true"));
			GameCodes[GemSellCode] = (area, data) => WithGems(area, data, role =>
			{
				List<string> ids = (data["gems"] as JsonArray ?? new JsonArray()).Select(n => n.ToString()).ToList();
				List<GemRecord> sold = role.gems.Where(g => g.equip == null && ids.Contains(g.id.ToString())).ToList();
				if (sold.Count == 0 || sold.Count != ids.Count)
					return Fail(-1, "宝石不存在");
				foreach (GemRecord gem in sold)
				{
					role.copper += Num(Row("gem", gem.sampleId), "sellPrice");
					role.gems.Remove(gem);
				}
				return Ok(GemState(role));
			});
		}

		public static int RefineCopper(int level) { return 1000 * level; }
		public static int RefineGold(int level) { return 10 * level; }

		JsonNode Refine(Role role, string gemId, string fuText, bool gold)
		{
			GemRecord gem = role.gems.FirstOrDefault(g => g.id.ToString() == gemId);
			int fu;
			if (gem == null || !int.TryParse(fuText, out fu) || fu < 1 || fu > 6)
				return Fail(-4, "宝石不存在");
			JsonObject row = Row("gem", gem.sampleId);
			int level = Num(row, "level"), baseValue = Num(row, "value");
			if (fu > 1 && role.talismans[fu - 2] < 1)
				return Fail(-2, "符不足");
			if (gold ? role.gold < RefineGold(level) : role.copper < RefineCopper(level))
				return gold ? Fail(-1, "钻石不足") : Fail(-3, "贝里不足");
			if (gold)
				role.gold -= RefineGold(level);
			else
				role.copper -= RefineCopper(level);
			if (fu > 1)
				role.talismans[fu - 2]--;
			int[] values = Enumerable.Range(0, 6).Select(i => luck.Next(100)).ToArray();
			int value = baseValue * (50 + 150 * values.Take(fu).Max() / 99) / 100;
			gem.value = gold ? System.Math.Max(gem.value, value) : value;
			JsonObject state = GemState(role);
			state["values"] = new JsonArray(values.Select(v => (JsonNode)v).ToArray());
			return Ok(state);
		}

		string GemProp(GemRecord gem) { return Text(Row("gem", gem.sampleId), "prop"); }

		GemRecord AddGem(Role role, string sampleId)
		{
			GemRecord gem = new GemRecord { id = ++role.lastGem, sampleId = sampleId, value = Num(Row("gem", sampleId), "value") };
			role.gems.Add(gem);
			return gem;
		}

		JsonNode WithGems(Area area, JsonObject data, Func<Role, JsonNode> answer)
		{
			return WithBag(area, data, role =>
			{
				if (role.gems == null)
				{
					role.gems = new List<GemRecord>();
					foreach (string id in new[] { "gem:1", "gem:2", "gem:8", "gem:3" })
						AddGem(role, id);
				}
				return answer(role);
			});
		}

		JsonObject GemState(Role role)
		{
			return new JsonObject {
				["gems"] = new JsonArray(role.gems.Select(g => (JsonNode)g.ToJson()).ToArray()),
				["equips"] = new JsonArray(role.equips.Select(e => (JsonNode)e.ToJson()).ToArray()),
				["capacity"] = GemCapacity, ["level"] = role.level, ["purse"] = role.Purse(),
				["talismans"] = new JsonArray(role.talismans.Select(t => (JsonNode)t).ToArray()), ["destiny"] = role.destiny,
			};
		}
	
		// ---- destiny ----

		public const string DestinyCode = "3012_020", DestinyUpgradeCode = "3012_021";
		public const int DestinyLevel = 20, MaxDestiny = 10, PillProgress = 10;

		/// <summary>The progress destiny level n needs to go up.</summary>
		public static int DestinyNeed(int level) { return 50 * (level + 1); }

		/// <summary>
		/// 3012_020 destiny -> {level, progress, need, pills, purse}; 3012_021 {num} feeds num destiny pills, each PillProgress progress, the level
		/// going up (to MaxDestiny) as the progress reaches its need -> destiny (-1 too few pills, -2 a number below 1, -3 at the top, -4 below the
		/// role level destiny opens at). Each destiny level adds 5% to the gems' properties.
		/// </summary>
		void AddDestiny()
		{
			GameCodes[DestinyCode] = (area, data) => WithRole(area, data, role => Ok(DestinyState(role)));
			GameCodes[DestinyUpgradeCode] = (area, data) => WithRole(area, data, role =>
			{
				int num;
				if (role.level < DestinyLevel)
					return Fail(-4, "Lv." + DestinyLevel);
				if (role.destiny >= MaxDestiny)
					return Fail(-3, "天命已满级");
				if (!int.TryParse(Text(data, "num"), out num) || num < 1)
					return Fail(-2, "请选择天命丹数量");
				if (num > role.destinyPills)
					return Fail(-1, "天命丹不足");
				role.destinyPills -= num;
				role.destinyProgress += num * PillProgress;
				while (role.destiny < MaxDestiny && role.destinyProgress >= DestinyNeed(role.destiny))
					role.destinyProgress -= DestinyNeed(role.destiny++);
				return Ok(DestinyState(role));
			});
		}

		JsonObject DestinyState(Role role)
		{
			return new JsonObject { ["level"] = role.destiny, ["progress"] = role.destinyProgress, ["need"] = DestinyNeed(role.destiny), ["pills"] = role.destinyPills, ["purse"] = role.Purse() };
		}
	
		// ---- magic souls ----

		public const string SoulsCode = "3012_030";
		/// <summary>The share (percent) of the magic strength's experience each soul takes: attack, defence, health, speed.</summary>
		public static readonly int[] SoulShares = { 80, 60, 100, 40 };

		/// <summary>The experience soul level n needs to go up.</summary>
		public static int SoulNeed(int level) { return 40 * (level + 1); }

		/// <summary>3012_030 the magic souls -> {souls:[{level, exp, next}] (attack, defence, health, speed)}: each takes its share of all the experience the magic strength has had.</summary>
		void AddSouls()
		{
			GameCodes[SoulsCode] = (area, data) => WithRole(area, data, role =>
			{
				int total = Enumerable.Range(0, role.magicLevel).Sum(NextMagicExp) + role.magicExp;
				JsonArray souls = new JsonArray();
				foreach (int share in SoulShares)
				{
					int level = 0, exp = total * share / 100;
					for (; exp >= SoulNeed(level); level++)
						exp -= SoulNeed(level);
					souls.Add(new JsonObject { ["level"] = level, ["exp"] = exp, ["next"] = SoulNeed(level) });
				}
				return Ok(new JsonObject { ["souls"] = souls, ["purse"] = role.Purse() });
			});
		}
	}
}
