// Stands in for the game server's settings requests (the player's details, feedback), rankings and black-market boat: the state it keeps per role, computed from the requests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Role
	{
		/// <summary>The role's experience toward its next level.</summary>
		public int exp;
		/// <summary>The feedback the role sent, oldest first: (type 1-4, the text, the answer or "").</summary>
		public List<(int type, string question, string answer)> feedback = new List<(int, string, string)>();

		public int MaxExp { get { return 100 * level; } }

		/// <summary>The roles this one holds as slaves (the black-market boat's prison).</summary>
		public List<Role> slaves = new List<Role>();
	}

	/// <summary>
	/// Platform codes: 1002_102 feedback {user_id, areaId, openid, sessionid, type 1-4, content} -> "ok" (-9999 an empty text);
	/// 1002_103 the role's feedback {user_id, areaId, openid, sessionid} -> [{question, answer}].
	/// Game-link codes: 3019_001 the player's details -> {profile, purse, exp, maxExp};
	/// 3019_002 {type} a ranking of the area's roles (or guilds, type Thegang), at most 100 rows, best first ->
	/// {type, titles:[5], rows:[{cells:[rank, 4 values], playerId, sex, self}], rank (the role's own, 0 when not in it)} (-4 an unknown type).
	/// </summary>
	public partial class Server
	{
		public const string FeedbackCode = "1002_102", FeedbackListCode = "1002_103", PersonInfoCode = "3019_001", RankingCode = "3019_002";

		void AddBoat()
		{
			MainCodes[FeedbackCode] = data => WithAccountRole(data, role =>
			{
				int type;
				string content = Text(data, "content").Trim();
				if (!int.TryParse(Text(data, "type"), out type) || type < 1 || type > 4)
					return Fail(-4, "参数错误");
				if (content == "")
					return Fail(-9999, "反馈内容不能为空");
				role.feedback.Add((type, content, ""));
				return Ok("ok");
			});
			MainCodes[FeedbackListCode] = data => WithAccountRole(data, role =>
				Ok(new JsonArray(role.feedback.Select(f => (JsonNode)new JsonObject { ["question"] = f.question, ["answer"] = f.answer }).ToArray())));
			GameCodes[PersonInfoCode] = (area, data) => WithRole(area, data, role => Ok(new JsonObject { ["profile"] = role.Profile(), ["purse"] = role.Purse(), ["exp"] = role.exp, ["maxExp"] = role.MaxExp }));
			GameCodes[RankingCode] = (area, data) => WithRole(area, data, role => Ranking(role, Text(data, "type")));
		}

		/// <summary>A ranking's column titles and, per role, its sort key and its four shown values.</summary>
		static readonly Dictionary<string, (string[] titles, Func<Role, long> key, Func<Role, object[]> cells)> Rankings = new Dictionary<string, (string[], Func<Role, long>, Func<Role, object[]>)> {
			["Level"] = (new[] { "等级", "战斗力", "VIP" }, r => r.level * 1000000L + r.Power, r => new object[] { r.level, r.Power, r.vip }),
			["Pk"] = (new[] { "等级", "战斗力", "最佳排名" }, r => r.Power, r => new object[] { r.level, r.Power, r.arenaBest }),
			["Gather"] = (new[] { "等级", "参悟伙伴", "战斗力" }, r => r.gathered.Count, r => new object[] { r.level, r.gathered.Count, r.Power }),
			["Hero"] = (new[] { "等级", "伙伴资质", "伙伴数量" }, r => r.heroes?.Sum(h => h.qualityLevel) ?? 0, r => new object[] { r.level, r.heroes?.Sum(h => h.qualityLevel) ?? 0, r.heroes?.Count ?? 0 }),
			["Press"] = (new[] { "等级", "通关关卡", "战斗力" }, r => r.stages?.Count ?? 0, r => new object[] { r.level, r.stages?.Count ?? 0, r.Power }),
			["Putdown"] = (new[] { "等级", "奴隶数量", "战斗力" }, r => r.slaves.Count, r => new object[] { r.level, r.slaves.Count, r.Power }),
			["War"] = (new[] { "等级", "胜场", "最高连胜" }, r => r.campWin, r => new object[] { r.level, r.campWin, r.campBest }),
		};

		JsonNode Ranking(Role role, string type)
		{
			JsonArray rows = new JsonArray();
			string[] titles;
			int rank = 0;
			if (type == "Thegang")
			{
				titles = new[] { "名次", "联盟名称", "盟主", "等级", "人数" };
				foreach (GuildRecord g in Guilds.Where(g => g.area == role.area).OrderByDescending(g => g.level).ThenByDescending(g => g.members.Count).Take(100))
				{
					bool self = g.members.Contains(role);
					rank = self ? rows.Count + 1 : rank;
					rows.Add(RankRow(rows.Count + 1, new object[] { g.name, g.owner.nickname, g.level, g.members.Count }, g.owner, self));
				}
			}
			else if (Rankings.TryGetValue(type, out var ranking))
			{
				titles = new[] { "名次", "主角名称" }.Concat(ranking.titles).ToArray();
				foreach (Role r in Roles.Where(r => r.area == role.area).OrderByDescending(ranking.key).ThenBy(r => r.user_id).Take(100))
				{
					rank = r == role ? rows.Count + 1 : rank;
					rows.Add(RankRow(rows.Count + 1, new object[] { r.nickname }.Concat(ranking.cells(r)).ToArray(), r, r == role));
				}
			}
			else
				return Fail(-4, "参数错误");
			return Ok(new JsonObject { ["type"] = type, ["titles"] = new JsonArray(titles.Select(t => (JsonNode)t).ToArray()), ["rows"] = rows, ["rank"] = rank });
		}

		static JsonObject RankRow(int rank, object[] cells, Role who, bool self)
		{
			JsonArray row = new JsonArray(rank);
			foreach (object c in cells)
				row.Add(JsonValue.Create(c.ToString()));
			return new JsonObject { ["cells"] = row, ["playerId"] = who.user_id.ToString(), ["sex"] = who.sex, ["self"] = self };
		}

		/// <summary>The role user_id in areaId of the signed-in account (openid, sessionid), or code -2 / -4.</summary>
		JsonNode WithAccountRole(JsonObject data, Func<Role, JsonNode> answer)
		{
			Account account = Session(data);
			int userId;
			Role role = int.TryParse(Text(data, "user_id"), out userId) ? FindRole(Text(data, "areaId"), userId) : null;
			if (account == null)
				return Fail(-4, "参数错误");
			return role == null || role.openid != account.OpenId ? Fail(-2, "角色未找到") : answer(role);
		}
	}
}
