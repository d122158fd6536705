// Stands in for the game server's fights between two roles (the arena's challenges, the cross-server war's bouts): fought between their line-ups and kept, to be replayed.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class ArenaReport
	{
		/// <summary>The fight's report, won or lost as the report's role saw it.</summary>
		public JsonObject battle;
	}

	/// <summary>
	/// Codes: 3027_001 {id} an arena report of the role -> the fight's report {win, fighters, actions} (-1 no such report); 3027_002 {id} a
	/// bout of the cross-server war (fight id x 10 + 1..3) -> its fight's report (-1 not fought yet).
	/// </summary>
	public partial class Server
	{
		public const string ArenaReplayCode = "3027_001", CrossReplayCode = "3027_002";

		void AddReplays()
		{
			GameCodes[ArenaReplayCode] = (area, data) => WithRole(area, data, role =>
			{
				ArenaReport report = role.arenaReports.FirstOrDefault(r => r.id == Text(data, "id") && r.battle != null);
				return report == null ? Fail(-1, "战报不存在") : Ok(report.battle.DeepClone());
			});
			GameCodes[CrossReplayCode] = (area, data) => WithRole(area, data, role =>
			{
				int bout;
				CrossFight fight = int.TryParse(Text(data, "id"), out bout) ? CrossFights.FirstOrDefault(f => f.id == bout / 10 && f.battle != null) : null;
				return fight == null ? Fail(-1, "比赛尚未进行") : Ok(fight.battle.DeepClone());
			});
		}

		/// <summary>The attacker's line-up (places 0-8) against the defender's (from EnemyBase), at their levels: won when none of the defender's stands.</summary>
		JsonObject Duel(Role attacker, Role defender)
		{
			EnsureModel(attacker);
			EnsureModel(defender);
			return Fight(LineUp(attacker, 0).Concat(LineUp(defender, EnemyBase)).ToList());
		}

		IEnumerable<Fighter> LineUp(Role role, int from)
		{
			return role.heroes.Where(h => h.lineupPos >= 0 && h.lineupPos < EnemyBase).Select(h => MakeFighter(Row("hero", h.sampleId), from + h.lineupPos, role.level));
		}
	}
}
