// Stands in for the game server's world boss: one boss a day in each area, whose health all the roles that fight it wear down; each challenge is the fight of the role's line-up against it, and its damage counts for the ranking; a challenge cools down, and gold clears the cooling.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>An area's boss of the day: its health, each role's damage, and when each role may challenge again (ms).</summary>
	public class WorldBossRecord
	{
		public long day, health;
		public Dictionary<Role, long> hurt = new Dictionary<Role, long>(), coolUntil = new Dictionary<Role, long>();
	}

	/// <summary>
	/// Codes: 3031_001 the boss -> boss; 3031_002 a challenge (-1 cooling down, -2 the boss is beaten) -> boss + {damage, battle (the fight's
	/// report)}: the role's line-up fights the boss (the worldboss row at BossLevel) as it stands, and what the boss lost is the role's damage; the role
	/// then cools down BossCool; 3031_003 clears the cooling for BossClearGold gold (-1 not cooling, -2 too little gold) -> boss.
	/// boss = {name, sampleId, maxHealth, health, endTime (ms: the day's end), cool (ms left), cost, hurt (the role's damage),
	/// ranking:[{id, name, model, quality, hurt, rank}] (the roles that fought, most damage first), purse}.
	/// </summary>
	public partial class Server
	{
		public const string WorldBossCode = "3031_001", WorldBossFightCode = "3031_002", WorldBossClearCode = "3031_003";
		const string BossId = "boss:shenshou";
		const int BossLevel = 90, BossClearGold = 10;
		const long BossCool = 60 * 1000;

		/// <summary>The day's boss by area.</summary>
		public readonly Dictionary<string, WorldBossRecord> WorldBosses = new Dictionary<string, WorldBossRecord>();

		void AddWorldBoss()
		{
			GameCodes[WorldBossCode] = (area, data) => WithModel(area, data, role => Ok(BossOf(role)));
			GameCodes[WorldBossFightCode] = (area, data) => WithModel(area, data, role =>
			{
				WorldBossRecord boss = TodaysBoss(role.area);
				if (BossCoolLeft(boss, role) > 0)
					return Fail(-1, "挑战冷却中");
				if (boss.health <= 0)
					return Fail(-2, "BOSS已被击败");
				Fighter fighter = MakeFighter(Row("worldboss", BossId), EnemyBase, BossLevel);
				fighter.hp = (int)boss.health;
				fighter.view["Hp"] = fighter.hp;
				JsonObject battle = Fight(LineUp(role, 0).Append(fighter).ToList());
				long damage = boss.health - fighter.hp;
				boss.health = fighter.hp;
				boss.hurt[role] = (boss.hurt.TryGetValue(role, out long had) ? had : 0) + damage;
				boss.coolUntil[role] = NowMs() + BossCool;
				JsonObject reply = Ok(BossOf(role));
				reply["content"]["damage"] = damage;
				reply["content"]["battle"] = battle;
				return reply;
			});
			GameCodes[WorldBossClearCode] = (area, data) => WithModel(area, data, role =>
			{
				WorldBossRecord boss = TodaysBoss(role.area);
				if (BossCoolLeft(boss, role) <= 0)
					return Fail(-1, "无需清除冷却");
				if (role.gold < BossClearGold)
					return Fail(-2, "钻石不足");
				role.gold -= BossClearGold;
				boss.coolUntil[role] = 0;
				return Ok(BossOf(role));
			});
		}

		int BossHealth() => MakeFighter(Row("worldboss", BossId), EnemyBase, BossLevel).hp;

		/// <summary>The area's boss; a new day brings a new one at full health.</summary>
		WorldBossRecord TodaysBoss(string area)
		{
			if (!WorldBosses.TryGetValue(area, out WorldBossRecord boss) || boss.day != Today())
				boss = WorldBosses[area] = new WorldBossRecord { day = Today(), health = BossHealth() };
			return boss;
		}

		static long BossCoolLeft(WorldBossRecord boss, Role role) => System.Math.Max(0, (boss.coolUntil.TryGetValue(role, out long until) ? until : 0) - NowMs());

		JsonObject BossOf(Role role)
		{
			WorldBossRecord boss = TodaysBoss(role.area);
			JsonObject proto = Row("worldboss", BossId);
			int rank = 0;
			return new JsonObject {
				["name"] = Text(proto, "name"), ["sampleId"] = BossId, ["maxHealth"] = BossHealth(), ["health"] = boss.health, ["endTime"] = (Today() + 1) * 86400000,
				["cool"] = BossCoolLeft(boss, role), ["cost"] = BossClearGold, ["hurt"] = boss.hurt.TryGetValue(role, out long mine) ? mine : 0,
				["ranking"] = new JsonArray(boss.hurt.OrderByDescending(h => h.Value).Select(h => { EnsureModel(h.Key); return (JsonNode)new JsonObject {
					["id"] = h.Key.user_id, ["name"] = h.Key.nickname, ["model"] = Text(Row("hero", "hero:role" + h.Key.sex), "model"),
					["quality"] = Quality(h.Key.heroes.First(x => x.role)), ["hurt"] = h.Value, ["rank"] = ++rank }; }).ToArray()),
				["purse"] = role.Purse(),
			};
		}
	}
}
