// Stands in for the game server's side of the role's heroes, bag, stage progress and tasks: the state it keeps per role, changed by the client's requests and computed with the game's static tables (Resources/Data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>A hero the role owns; its id is the user id followed by the prototype id.</summary>
	public class HeroRecord
	{
		public string id, sampleId;
		public bool role;
		public int star, qualityLevel, strengthLevel, lineupPos = -1;

		public JsonObject ToJson()
		{
			return new JsonObject { ["id"] = id, ["sampleId"] = sampleId, ["role"] = role, ["star"] = star, ["qualityLevel"] = qualityLevel, ["strengthLevel"] = strengthLevel, ["lineupPos"] = lineupPos };
		}
	}

	public partial class Role
	{
		public List<HeroRecord> heroes;
		/// <summary>Item id -> amount.</summary>
		public Dictionary<string, int> bag;
		/// <summary>Stage id ("guanqia:N") -> pass status: 1 open, 2 and 3 passed on difficulty 1 and 2, 4 passed on its top difficulty.</summary>
		public Dictionary<string, int> stages;
		/// <summary>Chapter id -> the star tiers whose reward was taken.</summary>
		public Dictionary<string, List<int>> starRewards;
		public List<string> activeTitles;
		/// <summary>The story and guide step the client saved last.</summary>
		public string storyId;
		public int guideId = 1;
	}

	/// <summary>
	/// Codes: 2005_001 heroes -> {heroes:[record], titles:[{id, point}] (the titles worn)}; 2005_002 bag -> {bag:[{id, amount}]}; 2005_003 tasks -> {tasks:[{id, state}]};
	/// 2004_004 progress -> {tollgate}; 2004_005 {stageId, difficulty} clears a stage -> {tollgate, rewardsResult};
	/// 2004_001 {chapter, stars} a chapter's star reward -> {chapterstar:{stars, rewards}, rewardsResult};
	/// 2004_002 {passNum} the other roles on the map -> [chapter][stage][{quality, nickname, namePoint}];
	/// 2004_003 {storyId, guideId} saves the story step; 2003_002 {heroId, useGold} a star up -> {levelStar, loyaltyInfo, purse};
	/// 2003_001 {useGuard, useGold} a growth upgrade of the role's hero -> {useDan, update, qualityLevel, useGuard, purse};
	/// 2003_003 the titles -> {userInfo:[{id, isactivated}], allInfo:[{id, state, conditionsVo}]}; 2003_004 {ids} wears titles -> [{id, point}].
	/// tollgate = {current, stages:[{id, pass}], chapters:[{id, stars, rewards}], guide, story}. A reward entry is {type ITEM|CURRENCY|HERO, code,
	/// amount} (a hero's also carries its record as content; the currency exp, the role's experience, the level it leaves the role at).
	/// </summary>
	public partial class Server
	{
		public const string HeroListCode = "2005_001", BagListCode = "2005_002", TaskListCode = "2005_003", TollgateInfoCode = "2004_004", TollgatePassCode = "2004_005",
			StarRewardCode = "2004_001", TollgateDataCode = "2004_002", SaveStoryCode = "2004_003", StarUpCode = "2003_002", QualityUpCode = "2003_001",
			TitlesCode = "2003_003", WearTitlesCode = "2003_004";

		/// <summary>The folder of the static tables; found above the program by default.</summary>
		public static string DataDir = FindData();

		/// <summary>Stones a star up needs, by the star the hero has; gold price of a star stone, by quality.</summary>
		static readonly int[] StarStones = { 1, 4, 16 }, StonePrices = { 0, 2, 5, 10, 20, 40, 80 };
		const int MaxGrowth = 70, MaxTitles = 3;

		readonly Dictionary<string, JsonArray> tables = new Dictionary<string, JsonArray>();
		/// <summary>Fixed seed, so growth upgrades repeat run to run.</summary>
		readonly Random luck = new Random(1);

		static string FindData()
		{
			for (string dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
				if (Directory.Exists(Path.Combine(dir, "Resources", "Data")))
					return Path.Combine(dir, "Resources", "Data");
			return Path.Combine("Resources", "Data");
		}

		/// <summary>Fills GameCodes with the codes above; AddGameLink calls it.</summary>
		void AddGameModel()
		{
			GameCodes[HeroListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["heroes"] = new JsonArray(role.heroes.Select(h => (JsonNode)h.ToJson()).ToArray()), ["titles"] = Worn(role) }));
			GameCodes[BagListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["bag"] = Bag(role) }));
			GameCodes[TaskListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["tasks"] = new JsonArray((role.tasks ?? new Dictionary<string, string>()).Select(t => (JsonNode)new JsonObject { ["id"] = t.Key, ["state"] = t.Value }).ToArray()) }));
			GameCodes[TollgateInfoCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["tollgate"] = Progress(role) }));
			GameCodes[TollgatePassCode] = (area, data) => WithModel(area, data, role => PassStage(role, Text(data, "stageId"), Text(data, "difficulty")));
			GameCodes[StarRewardCode] = (area, data) => WithModel(area, data, role => StarReward(role, Text(data, "chapter"), Text(data, "stars")));
			GameCodes[TollgateDataCode] = (area, data) => WithModel(area, data, role => Ok(OthersOnMap(area, role)));
			GameCodes[SaveStoryCode] = (area, data) => WithModel(area, data, role =>
			{
				int guide;
				role.storyId = Text(data, "storyId");
				if (int.TryParse(Text(data, "guideId"), out guide))
					role.guideId = guide;
				return Ok(new JsonObject());
			});
			GameCodes[StarUpCode] = (area, data) => WithModel(area, data, role => StarUp(role, Text(data, "heroId"), Text(data, "useGold") == "true"));
			GameCodes[QualityUpCode] = (area, data) => WithModel(area, data, role => QualityUp(role, Text(data, "useGuard") == "true", Text(data, "useGold") == "true"));
			GameCodes[TitlesCode] = (area, data) => WithModel(area, data, role => Titles(role));
			GameCodes[WearTitlesCode] = (area, data) => WithModel(area, data, role => WearTitles(role, data["ids"] as JsonArray));
		}

		// ---- static tables ----

		/// <summary>A table's rows (Resources/Data/&lt;name&gt;.json), read once.</summary>
		public JsonArray Table(string name)
		{
			JsonArray rows;
			if (!tables.TryGetValue(name, out rows))
			{
				string file = Path.Combine(DataDir, name + ".json");
				rows = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonArray : null;
				tables[name] = rows = rows ?? new JsonArray();
			}
			return rows;
		}

		public JsonObject Row(string table, string id)
		{
			return Table(table).OfType<JsonObject>().FirstOrDefault(r => Text(r, "id") == id);
		}

		static int Num(JsonObject row, string key)
		{
			int n;
			return int.TryParse(Text(row, key), out n) ? n : 0;
		}

		/// <summary>N of "prefix:N".</summary>
		static int IndexOf(string id)
		{
			int n;
			return id != null && id.Contains(':') && int.TryParse(id.Substring(id.IndexOf(':') + 1), out n) ? n : 0;
		}

		/// <summary>A JSON-text column (or a plain one) as a node.</summary>
		static JsonNode Parsed(JsonObject row, string key)
		{
			JsonNode node = row?[key];
			return node != null && node.GetValueKind() == System.Text.Json.JsonValueKind.String ? JsonNode.Parse((string)node) : node?.DeepClone();
		}

		// ---- the role's state ----

		JsonNode WithModel(Area area, JsonObject data, Func<Role, JsonNode> answer)
		{
			return WithRole(area, data, role => { EnsureModel(role); return answer(role); });
		}

		/// <summary>A new role starts with its own hero ("hero:role" + sex) and one companion in the line-up, a few stones and the first stage open.</summary>
		void EnsureModel(Role role)
		{
			if (role.heroes != null)
				return;
			role.heroes = new List<HeroRecord> {
				new HeroRecord { id = role.user_id + "hero:role" + role.sex, sampleId = "hero:role" + role.sex, role = true, qualityLevel = 20, lineupPos = 0 },
				new HeroRecord { id = role.user_id + "hero:101", sampleId = "hero:101", lineupPos = 1 },
			};
			role.bag = new Dictionary<string, int> { ["it:huobansp01"] = 5, ["it:zizhi01"] = 1, ["it:zizhibh"] = 1 };
			role.stages = new Dictionary<string, int> { ["guanqia:1"] = 1 };
			role.starRewards = new Dictionary<string, List<int>>();
			role.activeTitles = new List<string>();
		}

		static JsonArray Bag(Role role)
		{
			return new JsonArray(role.bag.Where(i => i.Value > 0).OrderBy(i => i.Key, StringComparer.Ordinal).Select(i => (JsonNode)new JsonObject { ["id"] = i.Key, ["amount"] = i.Value }).ToArray());
		}

		int Have(Role role, string item)
		{
			int n;
			return role.bag.TryGetValue(item, out n) ? n : 0;
		}

		/// <summary>A hero with growth has the quality of its growth, one quality per 10 points from 20; one without has its prototype's.</summary>
		int Quality(HeroRecord hero)
		{
			return hero.qualityLevel > 0 ? System.Math.Max(1, System.Math.Min(6, 1 + (hero.qualityLevel - 20) / 10)) : Num(Row("hero", hero.sampleId), "quality");
		}

		/// <summary>Gives reward entries to the role; a hero it already has is not given. The entries given, as the client applies them.</summary>
		JsonArray Give(Role role, JsonArray entries)
		{
			JsonArray given = new JsonArray();
			foreach (JsonObject e in (entries ?? new JsonArray()).OfType<JsonObject>())
			{
				string type = Text(e, "type"), code = Text(e, "code");
				int amount = Num(e, "amount");
				JsonObject entry = new JsonObject { ["type"] = type, ["code"] = code, ["amount"] = amount };
				if (type == "ITEM" && Row("equip", code) != null)
				{
					// Equipment is a record of the role's equipment, not a stack in the bag.
					Equips(role);
					for (int i = 0; i < amount; i++)
						NewEquip(role, code);
				}
				else if (type == "ITEM")
					role.bag[code] = Have(role, code) + amount;
				else if (type == "CURRENCY" && code == "copper")
					role.copper += amount;
				else if (type == "CURRENCY" && code == "geste")
					role.geste += amount;
				else if (type == "CURRENCY" && code == "gold")
					role.gold += amount;
				else if (type == "CURRENCY" && code == "exp")
				{
					GainExp(role, amount);
					entry["level"] = role.level;
				}
				else if (type == "HERO" && Row("hero", code) != null && !role.heroes.Any(h => h.sampleId == code))
				{
					HeroRecord hero = new HeroRecord { id = role.user_id + code, sampleId = code };
					role.heroes.Add(hero);
					entry["content"] = hero.ToJson();
				}
				else
					continue;
				given.Add(entry);
			}
			return given;
		}

		/// <summary>The experience the role's level needs for the next, from the level table (level.json: {id level, exp}); 0 at its top.</summary>
		public int MaxExp(Role role)
		{
			return Num(Row("level", role.level.ToString()), "exp");
		}

		/// <summary>Experience gained: the role rises a level each time it has what its level needs.</summary>
		void GainExp(Role role, int amount)
		{
			for (role.exp += amount; MaxExp(role) > 0 && role.exp >= MaxExp(role); role.level++)
				role.exp -= MaxExp(role);
		}

		/// <summary>The entries of the reward rows named.</summary>
		JsonArray Rewards(IEnumerable<string> rewardIds)
		{
			JsonArray all = new JsonArray();
			foreach (string id in rewardIds)
				foreach (JsonNode e in (Parsed(Row("reward", id), "fixed") as JsonArray ?? new JsonArray()).ToArray())
					all.Add(e?.DeepClone());
			return all;
		}

		// ---- stages ----

		static int TopDifficulty(JsonObject stage)
		{
			return System.Math.Max(1, System.Math.Min(3, Num(stage, "difficulty")));
		}

		/// <summary>The stars a pass status shows: the top difficulty's when passed on it, else one a difficulty passed.</summary>
		static int Stars(int pass, JsonObject stage)
		{
			return pass >= 4 ? TopDifficulty(stage) : System.Math.Max(0, pass - 1);
		}

		int ChapterStars(Role role, int chapter)
		{
			return Table("stage").OfType<JsonObject>().Where(s => Num(s, "areaId") == chapter).Sum(s => { int p; return role.stages.TryGetValue(Text(s, "id"), out p) ? Stars(p, s) : 0; });
		}

		JsonObject Progress(Role role)
		{
			JsonArray chapters = new JsonArray();
			foreach (JsonObject c in Table("chapter").OfType<JsonObject>())
			{
				List<int> taken;
				role.starRewards.TryGetValue(Text(c, "id"), out taken);
				chapters.Add(new JsonObject { ["id"] = Text(c, "id"), ["stars"] = ChapterStars(role, IndexOf(Text(c, "id"))), ["rewards"] = new JsonArray((taken ?? new List<int>()).Select(t => (JsonNode)t).ToArray()) });
			}
			return new JsonObject {
				["current"] = "guanqia:" + System.Math.Max(1, role.stages.Where(s => s.Value >= 1).Select(s => IndexOf(s.Key)).DefaultIfEmpty(1).Max()),
				["stages"] = new JsonArray(role.stages.OrderBy(s => IndexOf(s.Key)).Select(s => (JsonNode)new JsonObject { ["id"] = s.Key, ["pass"] = s.Value }).ToArray()),
				["chapters"] = chapters,
				["guide"] = role.guideId,
				["story"] = role.storyId,
			};
		}

		/// <summary>
		/// Clearing difficulty d of an open stage (-1 locked, -2 difficulty not open: it needs status d) raises its status to d + 1, or to 4
		/// on its top difficulty, opens the next stage on the first clear, and gives the stage's rewards each time the status rises.
		/// </summary>
		JsonNode PassStage(Role role, string stageId, string difficulty)
		{
			JsonObject stage = Row("stage", stageId);
			int pass, d;
			if (stage == null || !role.stages.TryGetValue(stageId, out pass) || pass < 1)
				return Fail(-1, "关卡未开启");
			if (!int.TryParse(difficulty, out d) || d < 1 || d > TopDifficulty(stage) || d > pass)
				return Fail(-2, "难度未开启");
			int now = d == TopDifficulty(stage) ? 4 : d + 1;
			JsonArray given = new JsonArray();
			if (now > pass)
			{
				role.stages[stageId] = now;
				string next = "guanqia:" + (IndexOf(stageId) + 1);
				if (Row("stage", next) != null && !role.stages.ContainsKey(next))
					role.stages[next] = 1;
				given = Give(role, Rewards((Parsed(stage, "rewards") as JsonArray ?? new JsonArray()).Select(r => (string)r)));
			}
			return Ok(new JsonObject { ["tollgate"] = Progress(role), ["rewardsResult"] = given });
		}

		/// <summary>A chapter's reward at a star tier (its starRewards: tier -> reward id): -1 no such tier, -2 too few stars, -3 taken.</summary>
		JsonNode StarReward(Role role, string chapterId, string starsText)
		{
			JsonObject tiers = Parsed(Row("chapter", chapterId), "starRewards") as JsonObject;
			int stars;
			if (tiers == null || tiers[starsText] == null || !int.TryParse(starsText, out stars))
				return Fail(-1, "没有该奖励");
			int have = ChapterStars(role, IndexOf(chapterId));
			if (have < stars)
				return Fail(-2, "星数不足");
			List<int> taken;
			if (!role.starRewards.TryGetValue(chapterId, out taken))
				role.starRewards[chapterId] = taken = new List<int>();
			if (taken.Contains(stars))
				return Fail(-3, "已领取");
			taken.Add(stars);
			JsonArray given = Give(role, Rewards(new[] { Text(tiers, starsText) }));
			return Ok(new JsonObject { ["chapterstar"] = new JsonObject { ["stars"] = have, ["rewards"] = new JsonArray(taken.Select(t => (JsonNode)t).ToArray()) }, ["rewardsResult"] = given });
		}

		/// <summary>The other roles of the area at the stage they have got to: 13 chapters, each a list per stage (in table order) of {quality, nickname, namePoint}.</summary>
		JsonArray OthersOnMap(Area area, Role self)
		{
			JsonArray chapters = new JsonArray();
			for (int c = 1; c <= 13; c++)
			{
				JsonArray rows = new JsonArray();
				foreach (JsonObject stage in Table("stage").OfType<JsonObject>().Where(s => Num(s, "areaId") == c))
				{
					JsonArray players = new JsonArray();
					foreach (Role other in Roles.Where(r => r != self && r.area == area.Id && r.stages != null))
						if ((string)Progress(other)["current"] == Text(stage, "id"))
							players.Add(new JsonObject { ["quality"] = Quality(other.heroes.First(h => h.role)), ["nickname"] = other.nickname, ["namePoint"] = null });
					rows.Add(players);
				}
				chapters.Add(rows);
			}
			return chapters;
		}

		// ---- heroes ----

		/// <summary>
		/// The next star takes 1, 4 or 16 star stones of the hero's quality; with useGold the stones short are bought at their price.
		/// -1 gold short, -2 stones short, -3 no such hero or at 3 stars.
		/// </summary>
		JsonNode StarUp(Role role, string heroId, bool useGold)
		{
			HeroRecord hero = role.heroes.FirstOrDefault(h => h.id == heroId);
			if (hero == null || hero.star >= 3)
				return Fail(-3, "无法升星");
			int quality = Quality(hero), need = StarStones[hero.star];
			string stone = "it:huobansp0" + quality;
			int have = Have(role, stone), cost = 0;
			if (have < need)
			{
				if (!useGold)
					return Fail(-2, "升星石不足");
				cost = StonePrices[quality] * (need - have);
				if (role.gold < cost)
					return Fail(-1, "钻石不足");
			}
			role.gold -= cost;
			role.bag[stone] = System.Math.Max(0, have - need);
			hero.star++;
			return Ok(new JsonObject { ["levelStar"] = hero.star, ["loyaltyInfo"] = new JsonArray(), ["purse"] = role.Purse() });
		}

		/// <summary>
		/// A growth upgrade of the role's hero takes one growth stone of its quality (or, with useGold, the stone's gold price), and with
		/// useGuard one protection item. It succeeds with chance 0.98^(growth-20) + 1% a VIP level: growth +1; a failure takes 1 (not
		/// below 20) unless guarded. -1 no stone, -3 gold short, -4 growth at its top, -5 no protection item.
		/// </summary>
		JsonNode QualityUp(Role role, bool useGuard, bool useGold)
		{
			HeroRecord hero = role.heroes.First(h => h.role);
			if (hero.qualityLevel >= MaxGrowth)
				return Fail(-4, "资质已满");
			if (useGuard && Have(role, "it:zizhibh") < 1)
				return Fail(-5, "没有保护符");
			string stone = "it:zizhi0" + Quality(hero);
			bool useDan = Have(role, stone) > 0;
			int price = Num(Row("item", stone), "goldPrice");
			if (!useDan && !useGold)
				return Fail(-1, "没有资质丹");
			if (!useDan && role.gold < price)
				return Fail(-3, "钻石不足");
			if (useDan)
				role.bag[stone]--;
			else
				role.gold -= price;
			if (useGuard)
				role.bag["it:zizhibh"]--;
			int update = luck.NextDouble() < System.Math.Pow(0.98, hero.qualityLevel - 20) + role.vip * 0.01 ? 1 : useGuard || hero.qualityLevel <= 20 ? 0 : -1;
			hero.qualityLevel += update;
			return Ok(new JsonObject { ["useDan"] = useDan, ["update"] = update, ["qualityLevel"] = hero.qualityLevel, ["useGuard"] = useGuard, ["purse"] = role.Purse() });
		}

		// ---- titles ----

		/// <summary>How far the role is on a title condition type: PASS_STAGE the highest stage passed, HERO_NUM its heroes, HERO_STAR their stars.</summary>
		int Current(Role role, string type)
		{
			switch (type)
			{
				case "PASS_STAGE": return role.stages.Where(s => s.Value >= 2).Select(s => IndexOf(s.Key)).DefaultIfEmpty(0).Max();
				case "HERO_NUM": return role.heroes.Count;
				case "HERO_STAR": return role.heroes.Sum(h => h.star);
				default: return 0;
			}
		}

		bool Earned(Role role, JsonObject title)
		{
			JsonObject cond = Parsed(title, "conditions") as JsonObject;
			return cond != null && Current(role, Text(cond, "type")) >= Num(cond, "complete");
		}

		JsonNode Titles(Role role)
		{
			JsonArray mine = new JsonArray(), all = new JsonArray();
			foreach (JsonObject title in Table("fightname").OfType<JsonObject>())
			{
				string id = Text(title, "id"), type = Text(Parsed(title, "conditions") as JsonObject, "type");
				bool earned = Earned(role, title);
				if (earned)
					mine.Add(new JsonObject { ["id"] = id, ["isactivated"] = role.activeTitles.Contains(id) ? 1 : 0 });
				all.Add(new JsonObject { ["id"] = id, ["state"] = earned ? "OPEN" : "CLOSE", ["conditionsVo"] = new JsonObject { [type] = Current(role, type) } });
			}
			return Ok(new JsonObject { ["userInfo"] = mine, ["allInfo"] = all });
		}

		/// <summary>Wears exactly the titles named: -1 one is not earned, -2 more than three.</summary>
		JsonNode WearTitles(Role role, JsonArray ids)
		{
			List<string> wear = (ids ?? new JsonArray()).Select(i => (string)i).Distinct().ToList();
			if (wear.Count > MaxTitles)
				return Fail(-2, "最多佩戴三个称号");
			if (wear.Any(id => Row("fightname", id) == null || !Earned(role, Row("fightname", id))))
				return Fail(-1, "称号未获得");
			role.activeTitles = wear;
			return Ok(Worn(role));
		}

		JsonArray Worn(Role role)
		{
			return new JsonArray(role.activeTitles.Select(id => (JsonNode)new JsonObject { ["id"] = id, ["point"] = Parsed(Row("fightname", id), "point") }).ToArray());
		}
	}
}
