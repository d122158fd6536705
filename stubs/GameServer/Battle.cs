// Stands in for the game server's battles, sweeps and idle experience: a stage's fight computed from both line-ups' attributes by a plain, deterministic rule, and its report; sweeping passed stages; the idle experience bottle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Role
	{
		/// <summary>When the idle bottle began filling (ms; 0 until the role first looks), and its speed-ups bought.</summary>
		public long idleStart;
		public int idleSpeed;
	}

	/// <summary>
	/// Codes: 3015_001 {stageId, difficulty} fights an open stage (-1 locked, -2 difficulty not open) -> {win, fighters:[{Location, Name, AniName,
	/// Hp, HeadPoint}], actions:[{round, from, to, damage, fromHp, toHp}]}. The role's line-up stands at 0-8, the stage's monsters (its
	/// "monsters" column) at 9-17. A fighter's attribute is proto x multi / 100 x (10 + level) / 10, level being the role's, or for monsters the
	/// stage's "levels" column at the difficulty. Each round every living fighter acts, by speed (ties: the role's side, then the lower
	/// place), on the living enemy of the lowest place, for max(1, 2 x attack - armor); ten rounds at most; won when no monster stands.
	/// 3015_002 the sweeps -> {stages:[{stageId, difficulty}] (the stages passed, each on the highest difficulty passed), stamina, maxStamina,
	/// coolTime (ms left)}; 3015_003 {stageId, difficulty, times} sweeps a passed stage (-1 not passed on that difficulty, -2 too little
	/// stamina, -3 still cooling): each time costs SweepStamina and gives the stage's rewards (its experience too), and the sweep cools a minute a time ->
	/// {rewardsResult, stamina, coolTime}; 3015_004 ends the cooling for a gold a minute left (-1 not enough gold) -> {purse}.
	/// Idle: the bottle fills with (10 + 5 x level) x (1 + speed-ups) experience a minute, up to eight hours' worth.
	/// 3015_005 -> idle; 3015_006 pours the bottle into the role's experience (levels passed on the way; -1 it is empty) -> idle;
	/// 3015_007 a speed-up for 10 x (speed-ups + 1) gold (-1 at MaxIdleSpeed, -2 not enough gold) -> idle.
	/// idle = {speed, efficiency, exp, maxExp, model, level, roleExp, purse}.
	/// </summary>
	public partial class Server
	{
		public const string BattleCode = "3015_001", SweepListCode = "3015_002", SweepCode = "3015_003", SweepCoolCode = "3015_004",
			IdleCode = "3015_005", IdleGainCode = "3015_006", IdleSpeedCode = "3015_007";
		const int MaxIdleSpeed = 5, IdleMinutes = 480;
		const int MaxRounds = 10, EnemyBase = 9, SweepStamina = 6;
		const long SweepCoolMs = 60000;

		void AddBattle()
		{
			GameCodes[BattleCode] = (area, data) => WithModel(area, data, role => StageBattle(role, Text(data, "stageId"), Text(data, "difficulty")));
			GameCodes[SweepListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject {
				["stages"] = new JsonArray(role.stages.Where(s => s.Value >= 2).OrderBy(s => IndexOf(s.Key)).Select(s => (JsonNode)new JsonObject { ["stageId"] = s.Key, ["difficulty"] = s.Value == 4 ? TopDifficulty(Row("stage", s.Key)) : s.Value - 1 }).ToArray()),
				["stamina"] = Stamina(role), ["maxStamina"] = role.MaxStamina, ["coolTime"] = CoolLeft(role) }));
			GameCodes[SweepCode] = (area, data) => WithModel(area, data, role => Sweep(role, Text(data, "stageId"), Text(data, "difficulty"), Text(data, "times")));
			GameCodes[SweepCoolCode] = (area, data) => WithModel(area, data, role =>
			{
				int price = (int)((CoolLeft(role) + SweepCoolMs - 1) / SweepCoolMs);
				if (role.gold < price)
					return Fail(-1, "钻石不足");
				role.gold -= price;
				role.timers["Sweep"] = 0;
				return Ok(new JsonObject { ["purse"] = role.Purse() });
			});
			GameCodes[IdleCode] = (area, data) => WithModel(area, data, role => Ok(Idle(role)));
			GameCodes[IdleGainCode] = (area, data) => WithModel(area, data, role =>
			{
				int exp = IdleExp(role);
				if (exp <= 0)
					return Fail(-1, "没有可领取的经验");
				role.idleStart = NowMs();
				GainExp(role, exp);
				return Ok(Idle(role));
			});
			GameCodes[IdleSpeedCode] = (area, data) => WithModel(area, data, role =>
			{
				int price = 10 * (role.idleSpeed + 1);
				if (role.idleSpeed >= MaxIdleSpeed)
					return Fail(-1, "加速次数已满");
				if (role.gold < price)
					return Fail(-2, "钻石不足");
				int exp = IdleExp(role);
				role.gold -= price;
				role.idleSpeed++;
				// The bottle keeps what it holds: its start moves so the new speed gives the same amount now.
				role.idleStart = NowMs() - (long)exp * 60000 / IdleEfficiency(role);
				return Ok(Idle(role));
			});
		}

		static int IdleEfficiency(Role role) => (10 + 5 * role.level) * (1 + role.idleSpeed);

		static int IdleExp(Role role)
		{
			if (role.idleStart == 0)
				role.idleStart = NowMs();
			return (int)Math.Min((long)IdleEfficiency(role) * IdleMinutes, IdleEfficiency(role) * (NowMs() - role.idleStart) / 60000);
		}

		JsonObject Idle(Role role)
		{
			return new JsonObject { ["speed"] = role.idleSpeed, ["efficiency"] = IdleEfficiency(role), ["exp"] = IdleExp(role), ["maxExp"] = IdleEfficiency(role) * IdleMinutes,
				["model"] = Text(Row("hero", "hero:role" + role.sex), "model"), ["level"] = role.level, ["roleExp"] = role.exp, ["purse"] = role.Purse() };
		}

		static int Stamina(Role role) => role.stamina < 0 ? role.MaxStamina : role.stamina;

		static long CoolLeft(Role role)
		{
			long end;
			return role.timers.TryGetValue("Sweep", out end) ? Math.Max(0, end - NowMs()) : 0;
		}

		JsonNode Sweep(Role role, string stageId, string difficulty, string timesText)
		{
			int pass, d, times;
			JsonObject stage = Row("stage", stageId);
			if (stage == null || !role.stages.TryGetValue(stageId, out pass) || !int.TryParse(difficulty, out d) || d < 1 || pass < 2 || d > (pass == 4 ? TopDifficulty(stage) : pass - 1))
				return Fail(-1, "该关卡尚未通关");
			times = int.TryParse(timesText, out times) ? Math.Max(1, Math.Min(10, times)) : 1;
			if (Stamina(role) < SweepStamina * times)
				return Fail(-2, "体力不足");
			if (CoolLeft(role) > 0)
				return Fail(-3, "扫荡冷却中");
			role.stamina = Stamina(role) - SweepStamina * times;
			role.timers["Sweep"] = NowMs() + SweepCoolMs * times;
			JsonArray given = new JsonArray();
			for (int i = 0; i < times; i++)
				foreach (JsonNode e in Give(role, Rewards((Parsed(stage, "rewards") as JsonArray ?? new JsonArray()).Select(r => (string)r))).ToArray())
					given.Add(e.DeepClone());
			return Ok(new JsonObject { ["rewardsResult"] = given, ["stamina"] = role.stamina, ["coolTime"] = CoolLeft(role) });
		}

		class Fighter
		{
			public int at, hp, attack, armor, speed;
			public JsonObject view;
		}

		Fighter MakeFighter(JsonObject proto, int at, int level)
		{
			Func<string, int> attr = key => Num(proto, key) * Math.Max(1, Num(proto, key + "Multi")) / 100 * (10 + level) / 10;
			Fighter f = new Fighter { at = at, hp = Math.Max(1, attr("hp")), attack = attr("attack"), armor = attr("armor"), speed = attr("speed") };
			f.view = new JsonObject { ["Location"] = at, ["Name"] = Text(proto, "name"), ["AniName"] = Text(proto, "model"), ["Hp"] = f.hp, ["HeadPoint"] = Parsed(proto, "headPoint") };
			return f;
		}

		JsonNode StageBattle(Role role, string stageId, string difficulty)
		{
			JsonObject stage = Row("stage", stageId);
			int pass, d;
			if (stage == null || !role.stages.TryGetValue(stageId, out pass) || pass < 1)
				return Fail(-1, "关卡未开启");
			if (!int.TryParse(difficulty, out d) || d < 1 || d > pass)
				return Fail(-2, "难度未开启");
			List<Fighter> all = role.heroes.Where(h => h.lineupPos >= 0 && h.lineupPos < EnemyBase).Select(h => MakeFighter(Row("hero", h.sampleId), h.lineupPos, role.level)).ToList();
			JsonArray monsters = Parsed(stage, "monsters") as JsonArray ?? new JsonArray();
			for (int i = 0; i < monsters.Count && i < EnemyBase; i++)
				all.Add(MakeFighter(Row("hero", (string)monsters[i]), EnemyBase + i, (int)Parsed(stage, "levels")[d - 1]));
			return Ok(Fight(all));
		}

		/// <summary>The fight of the fighters placed (the first side at 0-8, the second from EnemyBase): its report.</summary>
		static JsonObject Fight(List<Fighter> all)
		{
			JsonArray fighters = new JsonArray(all.Select(f => (JsonNode)f.view.DeepClone()).ToArray()), actions = new JsonArray();
			Func<bool> enemiesStand = () => all.Any(f => f.at >= EnemyBase && f.hp > 0);
			for (int round = 1; round <= MaxRounds && enemiesStand() && all.Any(f => f.at < EnemyBase && f.hp > 0); round++)
				foreach (Fighter f in all.OrderByDescending(f => f.speed).ThenBy(f => f.at).ToList())
				{
					Fighter aim = f.hp <= 0 ? null : all.Where(o => (o.at < EnemyBase) != (f.at < EnemyBase) && o.hp > 0).OrderBy(o => o.at).FirstOrDefault();
					if (aim == null)
						continue;
					int damage = Math.Max(1, 2 * f.attack - aim.armor);
					aim.hp = Math.Max(0, aim.hp - damage);
					actions.Add(new JsonObject { ["round"] = round, ["from"] = f.at, ["to"] = aim.at, ["damage"] = damage, ["fromHp"] = f.hp, ["toHp"] = aim.hp });
				}
			return new JsonObject { ["win"] = !enemiesStand(), ["fighters"] = fighters, ["actions"] = actions };
		}
	}
}
