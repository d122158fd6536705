// Stands in for the game server's side of gathering heroes (buying a reached chapter's hero with geste, gathering and strengthening one by beating it), of the line-up (its grid, its shout, a stage's first clearer) and of the point-hero stage; the state it keeps per role.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Role
	{
		/// <summary>The prototype ids of the heroes gathered.</summary>
		public List<string> gathered = new List<string>();
		/// <summary>The words the role shouts on its line-up.</summary>
		public string yellWords = "";
		/// <summary>The point-hero stage: 1 not started, 2 its five heroes drawn; the plays left; the heroes drawn; the draws so far.</summary>
		public int pointType = 1, pointResidue = 3, pointDraws;
		public List<string> pointBalls = new List<string>();
	}

	/// <summary>
	/// Codes: 3014_001 the gather state -> {gathered:[sampleId], chapter (the chapter the role is in)}; 3014_002 {sampleId} buys a hero
	/// with its buyGeste -> {hero (record), purse}; 3014_003 {sampleId} the line-up fights a hero the role owns and gathers it when it
	/// wins -> the gather state and {power, enemyPower}; 3014_004 {heroId, pos} moves a hero on the line-up's grid -> {heroes:[record]}; 3014_005 {YellWord} saves the shout (none: only asks) -> {yellWords};
	/// 3014_006 {stageId} the stage's first clearer in the area -> {player (nickname, "" when none), power (its line-up's then)};
	/// 3014_007 {sampleId} the line-up fights a three-star hero to strengthen it a level -> {hero (record), lastLv, nowLv, lastAdd, nowAdd (its
	/// gather bonus), lastEnemy, nextEnemy (the power beaten, the next one)}.
	/// The point-hero stage, each answering its state {type, residue, costGold, balls:[sampleId], tier (0-6, its pointhero row)} (and the
	/// purse after a change or a reward): 3014_008 the state; 3014_009 draws five heroes, a play fewer; 3014_010 {flags "0,1,0,0,1"} draws the
	/// flagged again for costGold; 3014_011 takes the tier's copper and geste.
	/// </summary>
	public partial class Server
	{
		public const string GatherInfoCode = "3014_001", BuyHeroCode = "3014_002", GatherHeroCode = "3014_003", LineupMoveCode = "3014_004", YellWordsCode = "3014_005", FirstPassCode = "3014_006", StrengthHeroCode = "3014_007", PointInfoCode = "3014_008", PointStartCode = "3014_009",
			PointChangeCode = "3014_010", PointRewardCode = "3014_011";
		const int PointCost = 10;

		const int MaxStrength = 5;

		/// <summary>Area id + stage id -> the first clearer {player, power}.</summary>
		readonly Dictionary<string, JsonObject> firstPasses = new Dictionary<string, JsonObject>();

		/// <summary>The role's level each line-up cell opens at; the grid has nine cells, the line-up takes as many heroes as are open.</summary>
		static readonly int[] CellLevels = { 1, 1, 10, 20, 30 };

		void AddGather()
		{
			GameCodes[GatherInfoCode] = (area, data) => WithModel(area, data, role => Ok(GatherState(role)));
			GameCodes[BuyHeroCode] = (area, data) => WithModel(area, data, role => BuyHero(role, Text(data, "sampleId")));
			GameCodes[GatherHeroCode] = (area, data) => WithModel(area, data, role => GatherHero(role, Text(data, "sampleId")));
			GameCodes[FirstPassCode] = (area, data) => WithModel(area, data, role =>
			{
				JsonObject first;
				return Ok(firstPasses.TryGetValue(area.Id + Text(data, "stageId"), out first) ? first.DeepClone() : new JsonObject { ["player"] = "", ["power"] = 0 });
			});
			// A clearing the server records (GameModel's) also names the stage's first clearer.
			Func<Area, JsonObject, JsonNode> pass = GameCodes[TollgatePassCode];
			GameCodes[TollgatePassCode] = (area, data) => WithModel(area, data, role =>
			{
				JsonNode answer = pass(area, data);
				string key = area.Id + Text(data, "stageId");
				if ((int)answer["code"] == 0 && !firstPasses.ContainsKey(key))
					firstPasses[key] = new JsonObject { ["player"] = role.nickname, ["power"] = LineupPower(role) };
				return answer;
			});
			GameCodes[StrengthHeroCode] = (area, data) => WithModel(area, data, role => StrengthHero(role, Text(data, "sampleId")));
			GameCodes[PointInfoCode] = (area, data) => WithModel(area, data, role => Ok(PointState(role)));
			GameCodes[PointStartCode] = (area, data) => WithModel(area, data, role =>
			{
				if (role.pointResidue <= 0)
					return Fail(-1, "今日次数已用完");
				if (role.pointType == 2)
					return Fail(-2, "已经开始");
				role.pointType = 2;
				role.pointResidue--;
				role.pointBalls = Enumerable.Range(0, 5).Select(i => Draw(role)).ToList();
				return Ok(PointState(role));
			});
			GameCodes[PointChangeCode] = (area, data) => WithModel(area, data, role =>
			{
				string[] flags = Text(data, "flags").Split(',');
				if (role.pointType != 2)
					return Fail(-2, "尚未开始");
				if (flags.Length != 5 || !flags.Contains("1"))
					return Fail(-3, "请选择需要更换的海贼标志。");
				if (role.gold < PointCost)
					return Fail(-4, "钻石不足");
				role.gold -= PointCost;
				for (int i = 0; i < 5; i++)
					if (flags[i] == "1")
						role.pointBalls[i] = Draw(role);
				JsonObject state = PointState(role);
				state["purse"] = role.Purse();
				return Ok(state);
			});
			GameCodes[PointRewardCode] = (area, data) => WithModel(area, data, role =>
			{
				if (role.pointType != 2)
					return Fail(-2, "尚未开始");
				JsonObject row = Row("pointhero", Tier(role.pointBalls).ToString());
				role.copper += Num(row, "copper");
				role.geste += Num(row, "geste");
				role.pointType = 1;
				role.pointBalls = new List<string>();
				JsonObject state = PointState(role);
				state["purse"] = role.Purse();
				return Ok(state);
			});
			GameCodes[YellWordsCode] = (area, data) => WithModel(area, data, role => { role.yellWords = data["YellWord"] == null ? role.yellWords : Text(data, "YellWord"); return Ok(new JsonObject { ["yellWords"] = role.yellWords }); });
			GameCodes[LineupMoveCode] = (area, data) => WithModel(area, data, role => { int pos; return LineupMove(role, Text(data, "heroId"), int.TryParse(Text(data, "pos"), out pos) ? pos : -2); });
		}

		/// <summary>The chapter of the stage the role has got to.</summary>
		int CurrentChapter(Role role)
		{
			return System.Math.Max(1, Num(Row("stage", (string)Progress(role)["current"]), "areaId"));
		}

		JsonObject GatherState(Role role)
		{
			return new JsonObject { ["gathered"] = new JsonArray(role.gathered.Select(g => (JsonNode)g).ToArray()), ["chapter"] = CurrentChapter(role) };
		}

		/// <summary>-1 no such hero or its chapter not reached, -2 owned already, -3 geste short.</summary>
		JsonNode BuyHero(Role role, string sampleId)
		{
			JsonObject proto = Row("hero", sampleId);
			if (proto == null || Num(proto, "areaId") < 1 || Num(proto, "areaId") > CurrentChapter(role))
				return Fail(-1, "伙伴未解锁");
			if (role.heroes.Any(h => h.sampleId == sampleId))
				return Fail(-2, "已拥有该伙伴");
			int cost = Num(proto, "buyGeste");
			if (role.geste < cost)
				return Fail(-3, "声望不足");
			role.geste -= cost;
			HeroRecord hero = new HeroRecord { id = role.user_id + sampleId, sampleId = sampleId };
			role.heroes.Add(hero);
			return Ok(new JsonObject { ["hero"] = hero.ToJson(), ["purse"] = role.Purse() });
		}

		/// <summary>A hero's fight power: its prototype's hp / 10 + attack + armor + speed, a tenth more a star.</summary>
		int HeroPower(JsonObject proto, int star)
		{
			return (Num(proto, "hp") / 10 + Num(proto, "attack") + Num(proto, "armor") + Num(proto, "speed")) * (10 + star) / 10;
		}

		int LineupPower(Role role)
		{
			return role.heroes.Where(h => h.lineupPos >= 0).Sum(h => HeroPower(Row("hero", h.sampleId), h.star));
		}

		/// <summary>The line-up fights the hero at half as strong again; a win gathers it. -1 not owned, -2 gathered already, -3 lost.</summary>
		JsonNode GatherHero(Role role, string sampleId)
		{
			if (!role.heroes.Any(h => h.sampleId == sampleId && !h.role))
				return Fail(-1, "未拥有该伙伴");
			if (role.gathered.Contains(sampleId))
				return Fail(-2, "已参悟");
			int power = LineupPower(role), enemy = HeroPower(Row("hero", sampleId), 0) * 3 / 2;
			if (power < enemy)
				return Fail(-3, "挑战失败");
			role.gathered.Add(sampleId);
			JsonObject state = GatherState(role);
			state["power"] = power;
			state["enemyPower"] = enemy;
			return Ok(state);
		}

		/// <summary>A gathered hero's bonus to the line-up: addAttr, and up to addAttrMax as it is strengthened.</summary>
		int GatherAdd(JsonObject proto, int level)
		{
			return Num(proto, "addAttr") + (Num(proto, "addAttrMax") - Num(proto, "addAttr")) * level / MaxStrength;
		}

		/// <summary>The hero at three stars fights at (3 + its strength level) halves of its power. -1 not owned or below three stars, -2 at the top, -3 lost.</summary>
		JsonNode StrengthHero(Role role, string sampleId)
		{
			HeroRecord hero = role.heroes.FirstOrDefault(h => h.sampleId == sampleId && !h.role);
			if (hero == null || hero.star < 3)
				return Fail(-1, "伙伴未满三星");
			if (hero.strengthLevel >= MaxStrength)
				return Fail(-2, "已强化到顶");
			JsonObject proto = Row("hero", sampleId);
			int last = hero.strengthLevel, enemy = HeroPower(proto, 3) * (3 + last) / 2;
			if (LineupPower(role) < enemy)
				return Fail(-3, "挑战失败");
			hero.strengthLevel++;
			return Ok(new JsonObject { ["hero"] = hero.ToJson(), ["lastLv"] = last, ["nowLv"] = hero.strengthLevel, ["lastAdd"] = GatherAdd(proto, last),
				["nowAdd"] = GatherAdd(proto, hero.strengthLevel), ["lastEnemy"] = enemy, ["nextEnemy"] = HeroPower(proto, 3) * (4 + last) / 2 });
		}

		/// <summary>A hero of the hero table, drawn from the role's own sequence (the same draws run to run).</summary>
		string Draw(Role role)
		{
			JsonArray heroes = Table("hero");
			return Text((JsonObject)heroes[new Random(role.user_id * 1000 + role.pointDraws++).Next(heroes.Count)], "id");
		}

		/// <summary>0 five different, 1 a pair, 2 two pairs, 3 three of one, 4 three and two, 5 four, 6 five.</summary>
		public static int Tier(List<string> balls)
		{
			List<int> counts = balls.GroupBy(b => b).Select(g => g.Count()).OrderByDescending(c => c).ToList();
			if (counts.Count == 0)
				return 0;
			switch (counts[0])
			{
				case 5: return 6;
				case 4: return 5;
				case 3: return counts[1] == 2 ? 4 : 3;
				case 2: return counts[1] == 2 ? 2 : 1;
				default: return 0;
			}
		}

		JsonObject PointState(Role role)
		{
			return new JsonObject { ["type"] = role.pointType, ["residue"] = role.pointResidue, ["costGold"] = PointCost,
				["balls"] = new JsonArray(role.pointBalls.Select(b => (JsonNode)b).ToArray()), ["tier"] = Tier(role.pointBalls) };
		}

		/// <summary>
		/// Puts a hero on cell pos (0-8, -1 out); one standing there goes to the mover's cell (or out). -1 no such hero or cell, -2 the
		/// line-up is full, -3 the role's own hero stays in.
		/// </summary>
		JsonNode LineupMove(Role role, string heroId, int pos)
		{
			HeroRecord hero = role.heroes.FirstOrDefault(h => h.id == heroId);
			if (hero == null || pos < -1 || pos > 8)
				return Fail(-1, "参数错误");
			if (hero.role && pos < 0)
				return Fail(-3, "主角不能下阵");
			HeroRecord there = pos < 0 ? null : role.heroes.FirstOrDefault(h => h.lineupPos == pos && h != hero);
			if (hero.lineupPos < 0 && there == null && pos >= 0 && role.heroes.Count(h => h.lineupPos >= 0) >= CellLevels.Count(l => role.level >= l))
				return Fail(-2, "上阵人数已满");
			if (there != null && there.role && hero.lineupPos < 0)
				return Fail(-3, "主角不能下阵");
			if (there != null)
				there.lineupPos = hero.lineupPos;
			hero.lineupPos = pos;
			return Ok(new JsonObject { ["heroes"] = new JsonArray(role.heroes.Select(h => (JsonNode)h.ToJson()).ToArray()) });
		}
	}
}
