// Stands in for the game server's guilds: the guilds of each area with their members, applicants, notice and log, and each member's duty, contribution and daily salary.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>A guild of an area; members[0] is not special, owner is the leader (duty 1).</summary>
	public class GuildRecord
	{
		public int id, level = 1, exp, camp, soul;
		public string area, name, notice = "";
		public Role owner;
		public List<Role> members = new List<Role>(), applicants = new List<Role>();
		/// <summary>The guild's flags on the sea map: stage id -> the member who raised it.</summary>
		public Dictionary<string, string> flags = new Dictionary<string, string>();
		/// <summary>The guild's log, oldest first.</summary>
		public List<string> log = new List<string>();
	}

	public partial class Role
	{
		public GuildRecord guild;
		/// <summary>Contribution in all and today; the day (days since 1970) the salary was last taken.</summary>
		public int devote, todayDevote;
		public long salaryDay = -1;
		/// <summary>The soul ball: the soul given in all, and today's (soulDay) free, copper and gold offerings.</summary>
		public int soulExploit, soulFree, soulCopper, soulGold;
		public long soulDay = -1;
		/// <summary>The dojo: the stage reached (1-20, 21 all passed), the enemy's quality reached and chosen (1-5), the day of the last free
		/// quality raise, the members cheering this role on (at most DojoHelpers) and the members it cheers on.</summary>
		public int dojoProgress = 1, dojoQuality = 1, dojoSelected = 1;
		public long dojoFreeDay = -1;
		/// <summary>A famous general hired for the next dojo challenge.</summary>
		public bool dojoGeneral;
		public List<Role> helpers = new List<Role>(), helping = new List<Role>();
		/// <summary>The money tree: shakes made on shakeDay.</summary>
		public int shakes;
		public long shakeDay = -1;
		/// <summary>The arena: the best rank reached, the end of the challenge cooldown (ms), the day the rank's reward was taken, the reports.</summary>
		public int arenaBest;
		public long arenaCoolUntil, arenaRewardDay = -1;
		public List<ArenaReport> arenaReports = new List<ArenaReport>();
		/// <summary>The camp war: wins in a row now and at best.</summary>
		public int campWin, campBest;
	}

	/// <summary>
	/// Codes: 3017_001 the role's guild -> guild; 3017_002 the area's guilds -> {guilds:[{id, name, level, master, size, rank, camp, applied}]}
	/// (by level, then size); 3017_003 {name, type 0 copper | 1 gold} founds one -> guild (-1 empty name, -2 name taken, -3 short of money,
	/// -4 already in one); 3017_004 {id, operate 1 apply | 2 withdraw} -> the list (-1 no such guild, -4 already in one);
	/// 3017_005 takes today's salary -> guild (-5 taken); 3017_006 {notice} (leader) -> guild; 3017_007 {playerId} kicks a member out (leader);
	/// 3017_008 {playerId} makes a member leader (leader); 3017_009 leaves (not the leader); 3017_010 dismisses it (leader, alone);
	/// 3017_011 {playerId, join 1 accept | 2 refuse} answers an application (leader); 3017_012 recruits: a system line in the world chat.
	/// guild = {guild: null | {id, name, owner, level, exp, maxExp, camp, notice, size, members:[member], applies:[{id, name, level}], log:[text]},
	/// self: {duty, devote, todayDevote, salary, salaryTaken}, purse}; member = {playerId, name, level, duty 1 leader | 4 member, allDevote,
	/// todayDevote, loginTime (ms), soulExploit}; guild.soul is the soul ball's total; self.soulLeft [free, copper, gold] the offerings left today.
	/// 3017_013 {type} offers to the soul ball (-3 short of money, -5 none left today): soul to the guild and the role, as much contribution.
	/// guild.dojo = {progress, quality, selected, free (the free raise is left today), enemyPower, reward, helpers:[{id, name, power}],
	/// members:[{id, name, progress, online, status 0 | -4 offline | -3 cheered on by the role | -2 all passed | -1 cheered on enough}]}.
	/// 3017_014 {quality} chooses the enemy's quality (up to the one reached); 3017_015 {type Free|Gold} raises the quality reached (-5 the free
	/// one is used, -3 short of gold); 3017_016 challenges the stage -> guild + {won}: power (+10% a helper, -10% a quality above 1) against the
	/// enemy's, a win pays the reward, moves on a stage and lets the helpers go; 3017_017 {memberId} cheers a member on (-1 enough, -3 already);
	/// 3017_018 {memberId} asks a member for help (a mail); 3017_019 {memberId} lets a helper go; 3017_021 hires a famous general for the
	/// next challenge for DojoGeneralGold gold (-2 hired already, -3 short of gold): +20% power.
	/// guild.flags = {stage id: member}; self.passed = the stages the role has passed. 3017_020 {gateId} raises the guild's flag on a stage the
	/// role has passed (-1 not passed, -3 raised already): 50 guild experience.
	/// Not the leader: -6; no such member: -7; not in a guild: -8.
	/// </summary>
	public partial class Server
	{
		public const string GuildInfoCode = "3017_001", GuildListCode = "3017_002", GuildCreateCode = "3017_003", GuildApplyCode = "3017_004",
			GuildSalaryCode = "3017_005", GuildNoticeCode = "3017_006", GuildKickCode = "3017_007", GuildLeaderCode = "3017_008",
			GuildLeaveCode = "3017_009", GuildDismissCode = "3017_010", GuildAnswerCode = "3017_011", GuildRecruitCode = "3017_012", GuildSoulCode = "3017_013",
			DojoSelectCode = "3017_014", DojoRaiseCode = "3017_015", DojoChallengeCode = "3017_016", DojoHelpCode = "3017_017", DojoAskCode = "3017_018", DojoRefuseCode = "3017_019",
			GuildFlagCode = "3017_020", DojoGeneralCode = "3017_021";
		public const int DojoHelpers = 3, DojoStages = 20, DojoRaiseGold = 10, DojoGeneralGold = 20;
		/// <summary>The soul ball's offerings by type (0 free, 1 copper, 2 gold): soul given, price, times a day.</summary>
		public static readonly int[] SoulGain = { 10, 20, 50 }, SoulPrice = { 0, 10000, 20 }, SoulTimes = { 1, 5, 5 };
		public const int GuildCopper = 50000, GuildGold = 100, GuildMax = 20;

		public readonly List<GuildRecord> Guilds = new List<GuildRecord>();
		int nextGuildId = 1;

		void AddGuild()
		{
			AddEscort();
			AddMoneyTree();
			AddArena();
			AddCampWar();
			AddCrossWar();
			GameCodes[GuildInfoCode] = (area, data) => WithRole(area, data, role => Ok(GuildOf(role)));
			GameCodes[GuildListCode] = (area, data) => WithRole(area, data, role => Ok(GuildList(role)));
			GameCodes[GuildCreateCode] = (area, data) => WithRole(area, data, role => CreateGuild(role, Text(data, "name").Trim(), Text(data, "type")));
			GameCodes[GuildApplyCode] = (area, data) => WithRole(area, data, role =>
			{
				GuildRecord g = Guilds.FirstOrDefault(x => x.area == role.area && x.id.ToString() == Text(data, "id"));
				if (g == null)
					return Fail(-1, "联盟不存在");
				if (role.guild != null)
					return Fail(-4, "您已经有联盟了");
				g.applicants.Remove(role);
				if (Text(data, "operate") == "1")
					g.applicants.Add(role);
				return Ok(GuildList(role));
			});
			GameCodes[GuildSalaryCode] = (area, data) => InGuild(area, data, false, role =>
			{
				long day = NowMs() / 86400000;
				if (role.salaryDay == day)
					return Fail(-5, "今天已经领取过佣金了");
				role.salaryDay = day;
				role.copper += Salary(role);
				return Ok(GuildOf(role));
			});
			GameCodes[GuildNoticeCode] = (area, data) => InGuild(area, data, true, role =>
			{
				role.guild.notice = Text(data, "notice");
				return Ok(GuildOf(role));
			});
			GameCodes[GuildKickCode] = (area, data) => Member(area, data, (role, other) =>
			{
				Drop(other, other.nickname + "被开除出联盟");
				role.guild.exp = Math.Max(0, role.guild.exp - Math.Max(1, other.devote + other.todayDevote));
				return Ok(GuildOf(role));
			});
			GameCodes[GuildLeaderCode] = (area, data) => Member(area, data, (role, other) =>
			{
				role.guild.owner = other;
				role.guild.log.Add(other.nickname + "成为了盟主");
				return Ok(GuildOf(role));
			});
			GameCodes[GuildLeaveCode] = (area, data) => InGuild(area, data, false, role =>
			{
				if (role.guild.owner == role)
					return Fail(-6, "盟主不能退出联盟");
				Drop(role, role.nickname + "退出了联盟");
				return Ok(GuildOf(role));
			});
			GameCodes[GuildDismissCode] = (area, data) => InGuild(area, data, true, role =>
			{
				if (role.guild.members.Count > 1)
					return Fail(-7, "联盟还有其他成员");
				Guilds.Remove(role.guild);
				role.guild = null;
				return Ok(GuildOf(role));
			});
			GameCodes[GuildAnswerCode] = (area, data) => InGuild(area, data, true, role =>
			{
				GuildRecord g = role.guild;
				Role other = g.applicants.FirstOrDefault(r => r.user_id.ToString() == Text(data, "playerId"));
				if (other == null)
					return Fail(-7, "该玩家没有申请");
				g.applicants.Remove(other);
				if (Text(data, "join") == "1")
				{
					if (other.guild != null)
						return Fail(-4, "该玩家已经有联盟了");
					if (g.members.Count >= GuildMax)
						return Fail(-9, "联盟成员已满");
					Join(g, other);
				}
				return Ok(GuildOf(role));
			});
			GameCodes[GuildSoulCode] = (area, data) => InGuild(area, data, false, role =>
			{
				int type;
				if (!int.TryParse(Text(data, "type"), out type) || type < 0 || type > 2)
					return Fail(-4, "参数错误");
				SoulToday(role);
				int[] used = { role.soulFree, role.soulCopper, role.soulGold };
				if (used[type] >= SoulTimes[type])
					return Fail(-5, "今天的次数已经用完了");
				if (type == 1 ? role.copper < SoulPrice[1] : type == 2 && role.gold < SoulPrice[2])
					return Fail(-3, type == 1 ? "贝里不足" : "钻石不足");
				if (type == 0) role.soulFree++;
				else if (type == 1) { role.soulCopper++; role.copper -= SoulPrice[1]; }
				else { role.soulGold++; role.gold -= SoulPrice[2]; }
				role.soulExploit += SoulGain[type];
				role.devote += SoulGain[type];
				role.todayDevote += SoulGain[type];
				role.guild.soul += SoulGain[type];
				role.guild.exp += SoulGain[type];
				return Ok(GuildOf(role));
			});
			GameCodes[DojoSelectCode] = (area, data) => InGuild(area, data, false, role =>
			{
				int q;
				if (!int.TryParse(Text(data, "quality"), out q) || q < 1 || q > role.dojoQuality)
					return Fail(-4, "参数错误");
				role.dojoSelected = q;
				return Ok(GuildOf(role));
			});
			GameCodes[DojoRaiseCode] = (area, data) => InGuild(area, data, false, role =>
			{
				bool free = Text(data, "type") == "Free";
				if (role.dojoQuality >= 5)
					return Fail(-4, "已经是最高品质");
				if (free && role.dojoFreeDay == NowMs() / 86400000)
					return Fail(-5, "今天的免费次数已经用完了");
				if (!free && role.gold < DojoRaiseGold)
					return Fail(-3, "钻石不足");
				if (free) role.dojoFreeDay = NowMs() / 86400000;
				else role.gold -= DojoRaiseGold;
				role.dojoSelected = ++role.dojoQuality;
				return Ok(GuildOf(role));
			});
			GameCodes[DojoChallengeCode] = (area, data) => InGuild(area, data, false, role =>
			{
				if (role.dojoProgress > DojoStages)
					return Fail(-2, "已经全部通关");
				bool won = role.Power * (10 + role.helpers.Count + (role.dojoGeneral ? 2 : 0)) / 10 >= DojoEnemy(role);
				if (won)
				{
					role.copper += DojoReward(role);
					role.dojoProgress++;
					role.dojoGeneral = false;
					foreach (Role h in role.helpers)
						h.helping.Remove(role);
					role.helpers.Clear();
				}
				JsonObject reply = Ok(GuildOf(role));
				reply["content"]["won"] = won;
				return reply;
			});
			GameCodes[DojoGeneralCode] = (area, data) => InGuild(area, data, false, role =>
			{
				if (role.dojoGeneral)
					return Fail(-2, "名将已经在助阵了");
				if (role.gold < DojoGeneralGold)
					return Fail(-3, "钻石不足");
				role.gold -= DojoGeneralGold;
				role.dojoGeneral = true;
				return Ok(GuildOf(role));
			});
			GameCodes[DojoHelpCode] = (area, data) => DojoMember(area, data, (role, other) =>
			{
				if (role.helping.Contains(other))
					return Fail(-3, "已经为TA助威了");
				if (other.helpers.Count >= DojoHelpers)
					return Fail(-1, "TA的助威已满");
				other.helpers.Add(role);
				role.helping.Add(other);
				return Ok(GuildOf(role));
			});
			GameCodes[DojoAskCode] = (area, data) => DojoMember(area, data, (role, other) =>
			{
				SendMail(other, role, "请求援助", role.nickname + "请求您在道场为TA助威");
				return Ok(GuildOf(role));
			});
			GameCodes[DojoRefuseCode] = (area, data) => DojoMember(area, data, (role, other) =>
			{
				role.helpers.Remove(other);
				other.helping.Remove(role);
				return Ok(GuildOf(role));
			});
			GameCodes[GuildFlagCode] = (area, data) => WithModel(area, data, role => InGuild(area, data, false, r =>
			{
				string gate = Text(data, "gateId");
				if (!role.stages.TryGetValue(gate, out int pass) || pass < 2)
					return Fail(-1, "您未通关不能激活联盟旗帜");
				if (role.guild.flags.ContainsKey(gate))
					return Fail(-3, "该关卡的联盟旗帜已激活");
				role.guild.flags[gate] = role.nickname;
				role.guild.exp += 50;
				role.guild.log.Add(role.nickname + "激活了联盟旗帜");
				return Ok(GuildOf(role));
			}));
			GameCodes[GuildRecruitCode] = (area, data) => InGuild(area, data, true, role =>
			{
				Chat.Add(new ChatLine { index = Chat.Count + 1, channel = -1, area = role.area, content = "联盟【" + role.guild.name + "】正在招募成员" });
				return Ok(GuildOf(role));
			});
		}

		/// <summary>The day's salary: 500 copper a guild level, and the contribution made.</summary>
		static int Salary(Role role)
		{
			return 500 * role.guild.level + role.devote;
		}

		static void SoulToday(Role role)
		{
			long day = NowMs() / 86400000;
			if (role.soulDay != day)
			{
				role.soulDay = day;
				role.soulFree = role.soulCopper = role.soulGold = 0;
			}
		}

		/// <summary>The dojo enemy's power at the role's stage and chosen quality; the reward, in copper.</summary>
		static int DojoEnemy(Role role)
		{
			return 200 * role.dojoProgress * (9 + role.dojoSelected) / 10;
		}

		static int DojoReward(Role role)
		{
			return 1000 * role.dojoProgress * role.dojoSelected;
		}

		/// <summary>A request about another member of the role's guild (memberId).</summary>
		JsonNode DojoMember(Area area, JsonObject data, Func<Role, Role, JsonNode> answer)
		{
			return InGuild(area, data, false, role =>
			{
				Role other = role.guild.members.Concat(role.helpers).FirstOrDefault(r => r != role && r.user_id.ToString() == Text(data, "memberId"));
				return other == null ? Fail(-7, "该成员不存在") : answer(role, other);
			});
		}

		JsonNode InGuild(Area area, JsonObject data, bool leader, Func<Role, JsonNode> answer)
		{
			return WithRole(area, data, role => role.guild == null ? Fail(-8, "您还没有加入联盟") : leader && role.guild.owner != role ? Fail(-6, "只有盟主才能这样做") : answer(role));
		}

		/// <summary>The leader's request about another member (playerId).</summary>
		JsonNode Member(Area area, JsonObject data, Func<Role, Role, JsonNode> answer)
		{
			return InGuild(area, data, true, role =>
			{
				Role other = role.guild.members.FirstOrDefault(r => r != role && r.user_id.ToString() == Text(data, "playerId"));
				return other == null ? Fail(-7, "该成员不存在") : answer(role, other);
			});
		}

		/// <summary>Puts a role in a guild (leaving its applications elsewhere).</summary>
		public void Join(GuildRecord g, Role role)
		{
			foreach (GuildRecord other in Guilds)
				other.applicants.Remove(role);
			g.members.Add(role);
			role.guild = g;
			role.devote = role.todayDevote = 0;
			g.log.Add(role.nickname + "加入了联盟");
		}

		void Drop(Role role, string line)
		{
			role.guild.members.Remove(role);
			role.guild.log.Add(line);
			role.guild = null;
		}

		JsonNode CreateGuild(Role role, string name, string type)
		{
			if (name == "")
				return Fail(-1, "请输入联盟名称");
			if (role.guild != null)
				return Fail(-4, "您已经有联盟了");
			if (Guilds.Any(g => g.area == role.area && g.name == name))
				return Fail(-2, "联盟名称已存在");
			bool gold = type == "1";
			if (gold ? role.gold < GuildGold : role.copper < GuildCopper)
				return Fail(-3, gold ? "钻石不足" : "贝里不足");
			if (gold)
				role.gold -= GuildGold;
			else
				role.copper -= GuildCopper;
			FoundGuild(role, name);
			return Ok(GuildOf(role));
		}

		/// <summary>A guild founded by a role (CreateGuild, or a test's other account that played).</summary>
		public GuildRecord FoundGuild(Role owner, string name)
		{
			GuildRecord guild = new GuildRecord { id = nextGuildId++, area = owner.area, name = name, owner = owner, camp = owner.camp };
			Guilds.Add(guild);
			Join(guild, owner);
			return guild;
		}

		List<GuildRecord> Ranked(string area)
		{
			return Guilds.Where(g => g.area == area).OrderByDescending(g => g.level).ThenByDescending(g => g.members.Count).ThenBy(g => g.id).ToList();
		}

		JsonObject GuildList(Role role)
		{
			List<GuildRecord> ranked = Ranked(role.area);
			return new JsonObject { ["guilds"] = new JsonArray(ranked.Select((g, i) => (JsonNode)new JsonObject {
				["id"] = g.id, ["name"] = g.name, ["level"] = g.level, ["master"] = g.owner.nickname, ["size"] = g.members.Count, ["rank"] = i + 1,
				["camp"] = g.camp, ["applied"] = g.applicants.Contains(role) }).ToArray()) };
		}

		JsonObject GuildOf(Role role)
		{
			GuildRecord g = role.guild;
			JsonObject reply = new JsonObject { ["guild"] = null, ["purse"] = role.Purse() };
			if (g == null)
				return reply;
			reply["guild"] = new JsonObject {
				["id"] = g.id, ["name"] = g.name, ["owner"] = g.owner.nickname, ["level"] = g.level, ["exp"] = g.exp, ["maxExp"] = 1000 * g.level, ["camp"] = g.camp,
				["notice"] = g.notice, ["size"] = g.members.Count, ["soul"] = g.soul,
				["members"] = new JsonArray(g.members.Select(m => (JsonNode)new JsonObject { ["playerId"] = m.user_id, ["name"] = m.nickname, ["level"] = m.level,
					["duty"] = m == g.owner ? 1 : 4, ["allDevote"] = m.devote, ["todayDevote"] = m.todayDevote, ["loginTime"] = m.logintime * 1000, ["soulExploit"] = m.soulExploit }).ToArray()),
				["applies"] = new JsonArray(g.applicants.Select(m => (JsonNode)new JsonObject { ["id"] = m.user_id, ["name"] = m.nickname, ["level"] = m.level }).ToArray()),
				["log"] = new JsonArray(g.log.Select(l => (JsonNode)l).ToArray()),
				["flags"] = new JsonObject(g.flags.Select(f => new KeyValuePair<string, JsonNode>(f.Key, f.Value))),
				["dojo"] = new JsonObject { ["progress"] = role.dojoProgress, ["quality"] = role.dojoQuality, ["selected"] = role.dojoSelected,
					["free"] = role.dojoFreeDay != NowMs() / 86400000, ["enemyPower"] = DojoEnemy(role), ["reward"] = DojoReward(role),
					["helpers"] = new JsonArray(role.helpers.Select(h => (JsonNode)new JsonObject { ["id"] = h.user_id, ["name"] = h.nickname, ["power"] = h.Power }).ToArray()),
					["members"] = new JsonArray(g.members.Select(m => (JsonNode)new JsonObject { ["id"] = m.user_id, ["name"] = m.nickname, ["progress"] = m.dojoProgress,
						["online"] = m.sid != null, ["status"] = m.sid == null ? -4 : role.helping.Contains(m) ? -3 : m.dojoProgress > DojoStages ? -2 : m.helpers.Count >= DojoHelpers ? -1 : 0 }).ToArray()) },
			};
			SoulToday(role);
			reply["self"] = new JsonObject { ["passed"] = new JsonArray((role.stages ?? new Dictionary<string, int>()).Where(x => x.Value >= 2).Select(x => (JsonNode)x.Key).ToArray()),
				["soulLeft"] = new JsonArray(SoulTimes[0] - role.soulFree, SoulTimes[1] - role.soulCopper, SoulTimes[2] - role.soulGold), ["duty"] = g.owner == role ? 1 : 4, ["devote"] = role.devote, ["todayDevote"] = role.todayDevote, ["salary"] = Salary(role),
				["salaryTaken"] = role.salaryDay == NowMs() / 86400000 };
			return reply;
		}

		// ---- the money tree ----

		/// <summary>3017_040 the tree -> tree; 3017_041 {times 1|10} shakes it -> tree + {gained}: the day's free shake first, each other one
		/// for MoneyTreeGold gold (-3 short of gold, -5 not that many shakes left today). tree = {left, free, cost, each (copper a shake), purse}.</summary>
		public const string MoneyTreeInfoCode = "3017_040", MoneyTreeShakeCode = "3017_041";
		public const int MoneyTreeShakes = 10, MoneyTreeGold = 5;

		void AddMoneyTree()
		{
			GameCodes[MoneyTreeInfoCode] = (area, data) => WithRole(area, data, role => Ok(Tree(role)));
			GameCodes[MoneyTreeShakeCode] = (area, data) => WithRole(area, data, role =>
			{
				int times = Text(data, "times") == "10" ? 10 : 1;
				TreeToday(role);
				if (MoneyTreeShakes - role.shakes < times)
					return Fail(-5, "今日摇钱次数不足");
				int paid = times - (role.shakes == 0 ? 1 : 0);
				if (role.gold < paid * MoneyTreeGold)
					return Fail(-3, "钻石不足");
				role.gold -= paid * MoneyTreeGold;
				role.shakes += times;
				role.copper += times * ShakeCopper(role);
				JsonObject reply = Ok(Tree(role));
				reply["content"]["gained"] = times * ShakeCopper(role);
				return reply;
			});
		}

		static int ShakeCopper(Role role)
		{
			return 500 + 100 * role.level;
		}

		static void TreeToday(Role role)
		{
			if (role.shakeDay != NowMs() / 86400000)
			{
				role.shakeDay = NowMs() / 86400000;
				role.shakes = 0;
			}
		}

		static JsonObject Tree(Role role)
		{
			TreeToday(role);
			return new JsonObject { ["left"] = MoneyTreeShakes - role.shakes, ["free"] = role.shakes == 0, ["cost"] = MoneyTreeGold, ["each"] = ShakeCopper(role), ["purse"] = role.Purse() };
		}

		// ---- the arena ----

		/// <summary>3017_050 the arena -> arena (the role takes the last rank on its first visit); 3017_051 {playerId} challenges a role of the
		/// list -> arena + {won, rank, battle (the fight's report)} (-1 not on the list, -2 cooling down): the two line-ups fight it out (Duel), a win over a better rank swaps the two, both
		/// get a report, and the challenger cools down ArenaCool (its "Duel" timer); 3017_052 takes the day's reward of its rank (-5 taken).
		/// arena = {rank, best, coolUntil, copper (the reward left today), geste, opponents:[{id, name, level, camp, rank, power, copper, model,
		/// guild}] (five ranks above the role to two below), reports:[{time, text, id}] (newest first), purse}.</summary>
		public const string ArenaInfoCode = "3017_050", ArenaFightCode = "3017_051", ArenaReceiveCode = "3017_052";
		public const long ArenaCool = 10 * 60 * 1000;

		/// <summary>The arena's ranks by area, best first.</summary>
		public readonly Dictionary<string, List<Role>> ArenaRanks = new Dictionary<string, List<Role>>();

		void AddArena()
		{
			GameCodes[ArenaInfoCode] = (area, data) => WithRole(area, data, role => Ok(Arena(role)));
			GameCodes[ArenaFightCode] = (area, data) => WithRole(area, data, role =>
			{
				List<Role> ranks = Ranks(role);
				Role other = ranks.FirstOrDefault(r => r != role && r.user_id.ToString() == Text(data, "playerId"));
				if (other == null)
					return Fail(-1, "该玩家不在榜上");
				if (role.arenaCoolUntil > NowMs())
					return Fail(-2, "挑战冷却中");
				role.arenaCoolUntil = role.timers["Duel"] = NowMs() + ArenaCool;
				JsonObject battle = Duel(role, other), defended = (JsonObject)battle.DeepClone();
				bool won = (bool)battle["win"];
				defended["win"] = !won;
				int mine = ranks.IndexOf(role), theirs = ranks.IndexOf(other);
				if (won && theirs < mine)
				{
					ranks[theirs] = role;
					ranks[mine] = other;
				}
				role.arenaBest = Math.Min(role.arenaBest, ranks.IndexOf(role) + 1);
				long now = NowMs();
				role.arenaReports.Insert(0, new ArenaReport { time = now, id = now + "_" + role.user_id, text = "你挑战了" + other.nickname + (won ? ",胜利" : ",失败") + ",排名" + (ranks.IndexOf(role) + 1), battle = battle });
				other.arenaReports.Insert(0, new ArenaReport { time = now, id = now + "_" + role.user_id, text = role.nickname + "挑战了你" + (won ? ",你失败了" : ",你胜利了") + ",排名" + (ranks.IndexOf(other) + 1), battle = defended });
				JsonObject reply = Ok(Arena(role));
				reply["content"]["won"] = won;
				reply["content"]["battle"] = battle.DeepClone();
				return reply;
			});
			GameCodes[ArenaReceiveCode] = (area, data) => WithRole(area, data, role =>
			{
				if (role.arenaRewardDay == NowMs() / 86400000)
					return Fail(-5, "今天的奖励已经领取过了");
				role.arenaRewardDay = NowMs() / 86400000;
				role.copper += ArenaCopper(Ranks(role).IndexOf(role) + 1);
				return Ok(Arena(role));
			});
		}

		static int ArenaCopper(int rank)
		{
			return 1000 + 20000 / rank;
		}

		List<Role> Ranks(Role role)
		{
			if (!ArenaRanks.TryGetValue(role.area, out List<Role> ranks))
				ranks = ArenaRanks[role.area] = new List<Role>();
			if (!ranks.Contains(role))
			{
				ranks.Add(role);
				role.arenaBest = ranks.Count;
			}
			return ranks;
		}

		JsonObject Arena(Role role)
		{
			List<Role> ranks = Ranks(role);
			int rank = ranks.IndexOf(role) + 1;
			return new JsonObject {
				["rank"] = rank, ["best"] = role.arenaBest, ["coolUntil"] = role.arenaCoolUntil, ["geste"] = 100 + 1000 / rank,
				["copper"] = role.arenaRewardDay == NowMs() / 86400000 ? 0 : ArenaCopper(rank), ["purse"] = role.Purse(),
				["opponents"] = new JsonArray(ranks.Skip(Math.Max(0, rank - 6)).Take(Math.Min(rank, 6) + 2).Select(r => (JsonNode)new JsonObject { ["id"] = r.user_id, ["name"] = r.nickname,
					["level"] = r.level, ["camp"] = r.camp, ["rank"] = ranks.IndexOf(r) + 1, ["power"] = r.Power, ["copper"] = ArenaCopper(ranks.IndexOf(r) + 1), ["model"] = "Role_" + r.sex,
					["guild"] = r.guild?.name }).ToArray()),
				["reports"] = new JsonArray(role.arenaReports.Take(10).Select(x => (JsonNode)new JsonObject { ["time"] = x.time, ["text"] = x.text, ["id"] = x.id }).ToArray()),
			};
		}

		// ---- the camp war ----

		/// <summary>3017_060 {camp 0 random | 1 | 2} joins a camp, once (-1 in one already); chance picks the smaller camp (1 on a tie) and pays
		/// CampRandomGold gold -> {camp, purse}. 3017_061 the camp war -> war, after fighting the round due since the last (each CampRound):
		/// the roles of camp 1 and camp 2, strongest first, meet pairwise, the stronger wins (camp 1 on a tie; power raised by the attack
		/// bonus, CampAttAdd % a win in a row, at most CampAttMax %), a win scores its camp a goal and gives the winner reward: 10 geste,
		/// CampWinGold gold, 10 exp a level. A war lasts CampLength; the first request after its end starts a new one.
		/// war = {camp, time (end, HH:mm), camps:[{goals, power, players:[{name, level, power, win (in a row), best}]}] (1, 2),
		/// all:[line], person:[line], me:{win, best, geste, attAdd (%), gold, exp (won in this war)}, reward:{gold, exp, geste} (of the role's next win), purse} (-8 no camp).</summary>
		public const string CampChooseCode = "3017_060", CampWarCode = "3017_061";
		public const int CampRandomGold = 20;
		public const long CampRound = 60 * 1000, CampLength = 30 * CampRound;
		public const int CampWinGold = 2, CampAttAdd = 5, CampAttMax = 50;

		static int CampAtt(Role r) => Math.Min(r.campWin * CampAttAdd, CampAttMax);
		static int CampPower(Role r) => r.Power * (100 + CampAtt(r)) / 100;
		static JsonObject CampReward(Role r) => new JsonObject { ["gold"] = CampWinGold, ["exp"] = 10 * r.level, ["geste"] = 10 };

		public class CampWar
		{
			public int[] goals = new int[3];
			public long last, end = NowMs() + CampLength;
			/// <summary>What each role won in this war: gold, exp.</summary>
			public Dictionary<Role, int[]> gains = new Dictionary<Role, int[]>();
			public List<string> log = new List<string>();
		}

		public readonly Dictionary<string, CampWar> CampWars = new Dictionary<string, CampWar>();

		void AddCampWar()
		{
			GameCodes[CampChooseCode] = (area, data) => WithRole(area, data, role =>
			{
				if (role.camp != 0)
					return Fail(-1, "您已经加入阵营了");
				int camp;
				int.TryParse(Text(data, "camp"), out camp);
				if (camp < 1 || camp > 2)
				{
					camp = Roles.Count(r => r.area == role.area && r.camp == 2) < Roles.Count(r => r.area == role.area && r.camp == 1) ? 2 : 1;
					role.gold += CampRandomGold;
				}
				role.camp = camp;
				return Ok(new JsonObject { ["camp"] = camp, ["purse"] = role.Purse() });
			});
			GameCodes[CampWarCode] = (area, data) => WithRole(area, data, role =>
			{
				if (role.camp == 0)
					return Fail(-8, "您还没有加入阵营");
				if (!CampWars.TryGetValue(area.Id, out CampWar war) || NowMs() >= war.end)
					war = CampWars[area.Id] = new CampWar();
				List<Role>[] sides = { null, Side(area, 1), Side(area, 2) };
				if (NowMs() - war.last >= CampRound)
				{
					war.last = NowMs();
					for (int i = 0; i < Math.Min(sides[1].Count, sides[2].Count); i++)
					{
						Role a = sides[1][i], b = sides[2][i], winner = CampPower(a) >= CampPower(b) ? a : b, loser = winner == a ? b : a;
						war.goals[winner.camp]++;
						JsonObject reward = CampReward(winner);
						int[] gains = war.gains.TryGetValue(winner, out int[] g) ? g : war.gains[winner] = new int[2];
						gains[0] += Num(reward, "gold");
						gains[1] += Num(reward, "exp");
						winner.gold += Num(reward, "gold");
						Reward(winner, "exp", Num(reward, "exp"));
						winner.geste += Num(reward, "geste");
						winner.campWin++;
						winner.campBest = Math.Max(winner.campBest, winner.campWin);
						loser.campWin = 0;
						war.log.Add(winner.nickname + "击败了" + loser.nickname);
					}
				}
				JsonArray Lines(IEnumerable<string> lines) => new JsonArray(lines.Reverse().Take(20).Select(l => (JsonNode)l).ToArray());
				return Ok(new JsonObject { ["camp"] = role.camp, ["time"] = DateTimeOffset.FromUnixTimeMilliseconds(war.end).ToString("HH:mm"),
					["camps"] = new JsonArray(new[] { 1, 2 }.Select(c => (JsonNode)new JsonObject { ["goals"] = war.goals[c], ["power"] = sides[c].Sum(r => r.Power),
						["players"] = new JsonArray(sides[c].Select(r => (JsonNode)new JsonObject { ["name"] = r.nickname, ["level"] = r.level, ["power"] = r.Power, ["win"] = r.campWin, ["best"] = r.campBest }).ToArray()) }).ToArray()),
					["all"] = Lines(war.log), ["person"] = Lines(war.log.Where(l => l.Contains(role.nickname))),
					["me"] = new JsonObject { ["win"] = role.campWin, ["best"] = role.campBest, ["geste"] = role.geste, ["attAdd"] = CampAtt(role),
						["gold"] = war.gains.GetValueOrDefault(role)?[0] ?? 0, ["exp"] = war.gains.GetValueOrDefault(role)?[1] ?? 0 },
					["reward"] = CampReward(role), ["purse"] = role.Purse() });
			});
		}

		List<Role> Side(Area area, int camp)
		{
			return Roles.Where(r => r.area == area.Id && r.camp == camp).OrderByDescending(r => r.Power).ThenBy(r => r.user_id).ToList();
		}

		// ---- the cross-server war ----

		/// <summary>The cross-server war among the (at most) eight strongest roles the server keeps (all areas), drawn once two are kept: seed i
		/// meets seed 7 - i, a seed without one has a bye. Quarter-finals (race "A-08-04", fights 1-4, fought when the war is drawn),
		/// semi-finals ("A-04-02", 5-6) and the final ("A-02-01", 7) each fought by PlayCrossRound when its time comes (CrossRoundGap after the
		/// one before, the war's clock, run by each request); a winner or a bye goes on. A fight is three bouts, each the fight of the two
		/// line-ups (Duel). Codes (CrossServerWar_Data): 2091_001 -> {userinfo:[{uid, nickname, gender, soul}], timer:[3 times, HH:mm]}; 2091_002 {id} (a fight, or one of its bouts) -> {racedetail:{race, chiptype1, chiptype2}, fightdetail:{id, attacker,
		/// defender, fightdata:{ids, winners} (absent until fought)}, guessdetail (the role's bet or null)} (-1 no such fight yet);
		/// 2091_003 {id, race, winner, chips 1|2} bets chiptype copper on a fight not yet fought (-1 fought or not drawn, -2 bet already,
		/// -3 short of copper) -> {purse}; 2091_004 -> {guessinfo:[bet], purse}; 2091_005 {id} takes a decided bet's return (twice the stake when right, half
		/// when wrong) -> {guessinfo, purse} (-5 taken or not decided); 2091_006 -> {rewardinfo:[prize], purse}; 2091_007 {id} takes a prize -> {rewardinfo, purse}.
		/// bet = {id, race, type "A", fightdata, guesswinner, winner, chips (the stake), rewardtime (0 until taken)}; prize = {id, race, type,
		/// winner, rewardtime}: a player gets one for each fight it won.</summary>
		public static readonly int[] CrossChips = { 0, 10000, 50000 };

		public class CrossFight
		{
			public int id;
			public string race;
			public Role attacker, defender, winner;
			/// <summary>The fight's report, once fought.</summary>
			public JsonObject battle;
		}

		public class CrossBet
		{
			public CrossFight fight;
			public Role on;
			public int stake;
			public long taken;
		}

		public List<Role> CrossPlayers;
		/// <summary>The roles still in, in bracket order (8, then 4, 2, the winner; null where none), once drawn; when it was drawn; the rounds fought.</summary>
		public Role[] CrossSlots;
		public long CrossDrawn;
		public int CrossPlayed;
		public const long CrossRoundGap = 60 * 1000;
		public readonly List<CrossFight> CrossFights = new List<CrossFight>();
		public readonly Dictionary<Role, List<CrossBet>> CrossBets = new Dictionary<Role, List<CrossBet>>();
		public readonly Dictionary<CrossFight, long> CrossPrizesTaken = new Dictionary<CrossFight, long>();

		void AddCrossWar()
		{
			GameCodes["2091_001"] = (area, data) => Cross(area, data, role =>
			{
				return Ok(new JsonObject { ["userinfo"] = new JsonArray(CrossPlayers.Select(r => (JsonNode)new JsonObject { ["uid"] = r.user_id.ToString(), ["nickname"] = r.nickname,
					["gender"] = r.sex, ["soul"] = "" }).ToArray()), ["timer"] = new JsonArray(Enumerable.Range(0, 3).Select(k => (JsonNode)(CrossSlots == null ? ""
					: DateTimeOffset.FromUnixTimeMilliseconds(CrossDrawn + k * CrossRoundGap).ToString("HH:mm"))).ToArray()) });
			});
			GameCodes["2091_002"] = (area, data) => Cross(area, data, role =>
			{
				int id;
				CrossFight f = int.TryParse(Text(data, "id"), out id) ? CrossFights.FirstOrDefault(x => x.id == (id < 10 ? id : id / 10)) : null;
				if (f == null)
					return Fail(-1, "比赛尚未开始");
				CrossBet bet = Bets(role).FirstOrDefault(b => b.fight == f);
				return Ok(new JsonObject { ["racedetail"] = new JsonObject { ["race"] = f.race, ["chiptype1"] = CrossChips[1], ["chiptype2"] = CrossChips[2] },
					["fightdetail"] = new JsonObject { ["id"] = f.id, ["attacker"] = f.attacker.user_id.ToString(), ["defender"] = f.defender.user_id.ToString(), ["fightdata"] = Bouts(f) },
					["guessdetail"] = bet == null ? null : BetJson(bet) });
			});
			GameCodes["2091_003"] = (area, data) => Cross(area, data, role =>
			{
				CrossFight f = CrossFights.FirstOrDefault(x => x.id.ToString() == Text(data, "id"));
				Role on = f == null ? null : new[] { f.attacker, f.defender }.FirstOrDefault(r => r.user_id.ToString() == Text(data, "winner"));
				int chips = Text(data, "chips") == "2" ? 2 : 1;
				if (f == null || f.winner != null || on == null)
					return Fail(-1, "该场比赛不能下注");
				if (Bets(role).Any(b => b.fight == f))
					return Fail(-2, "您已经下注了");
				if (role.copper < CrossChips[chips])
					return Fail(-3, "贝里不足");
				role.copper -= CrossChips[chips];
				Bets(role).Add(new CrossBet { fight = f, on = on, stake = CrossChips[chips] });
				return Ok(new JsonObject { ["purse"] = role.Purse() });
			});
			GameCodes["2091_004"] = (area, data) => Cross(area, data, role => Ok(new JsonObject { ["guessinfo"] = new JsonArray(Bets(role).Select(b => (JsonNode)BetJson(b)).ToArray()), ["purse"] = role.Purse() }));
			GameCodes["2091_005"] = (area, data) => Cross(area, data, role =>
			{
				CrossBet bet = Bets(role).FirstOrDefault(b => b.fight.id.ToString() == Text(data, "id"));
				if (bet == null || bet.taken != 0 || bet.fight.winner == null)
					return Fail(-5, "没有可领取的奖励");
				bet.taken = NowMs();
				role.copper += bet.fight.winner == bet.on ? bet.stake * 2 : bet.stake / 2;
				return Ok(new JsonObject { ["guessinfo"] = new JsonArray(Bets(role).Select(b => (JsonNode)BetJson(b)).ToArray()), ["purse"] = role.Purse() });
			});
			GameCodes["2091_006"] = (area, data) => Cross(area, data, role => Ok(Prizes(role)));
			GameCodes["2091_007"] = (area, data) => Cross(area, data, role =>
			{
				CrossFight f = CrossFights.FirstOrDefault(x => x.winner == role && x.id.ToString() == Text(data, "id"));
				if (f == null || CrossPrizesTaken.ContainsKey(f))
					return Fail(-5, "没有可领取的奖励");
				CrossPrizesTaken[f] = NowMs();
				role.copper += 100000 / (f.race == "A-02-01" ? 1 : f.race == "A-04-02" ? 2 : 4);
				return Ok(Prizes(role));
			});
		}

		/// <summary>A war request: the war drawn and its rounds due fought first.</summary>
		JsonNode Cross(Area area, JsonObject data, Func<Role, JsonNode> answer)
		{
			return WithRole(area, data, role =>
			{
				DrawCrossWar();
				return answer(role);
			});
		}

		List<CrossBet> Bets(Role role)
		{
			if (!CrossBets.TryGetValue(role, out List<CrossBet> bets))
				bets = CrossBets[role] = new List<CrossBet>();
			return bets;
		}

		static JsonObject Bouts(CrossFight f)
		{
			return f.winner == null ? new JsonObject() : new JsonObject { ["ids"] = new JsonArray(f.id * 10 + 1, f.id * 10 + 2, f.id * 10 + 3),
				["winners"] = new JsonArray(Enumerable.Repeat(f.winner.user_id.ToString(), 3).Select(w => (JsonNode)w).ToArray()) };
		}

		static JsonObject BetJson(CrossBet b)
		{
			return new JsonObject { ["id"] = b.fight.id, ["race"] = b.fight.race, ["type"] = "A", ["fightdata"] = Bouts(b.fight), ["guesswinner"] = b.on.user_id.ToString(),
				["winner"] = b.fight.winner?.user_id.ToString(), ["chips"] = b.stake, ["rewardtime"] = b.taken };
		}

		JsonObject Prizes(Role role)
		{
			return new JsonObject { ["rewardinfo"] = new JsonArray(CrossFights.Where(f => f.winner == role).Select(f => (JsonNode)new JsonObject { ["id"] = f.id, ["race"] = f.race,
				["type"] = "A", ["winner"] = role.user_id.ToString(), ["rewardtime"] = CrossPrizesTaken.TryGetValue(f, out long t) ? t : 0 }).ToArray()), ["purse"] = role.Purse() };
		}

		/// <summary>Draws the war once two roles are kept (the strongest meets the weakest, byes where there are fewer than eight), then fights
		/// each round whose time has come: the quarter-finals at once, each later round CrossRoundGap after the one before.</summary>
		void DrawCrossWar()
		{
			if (CrossSlots == null)
			{
				CrossPlayers = Roles.OrderByDescending(r => r.Power).ThenBy(r => r.user_id).Take(8).ToList();
				if (CrossPlayers.Count < 2)
					return;
				CrossSlots = new Role[8];
				for (int i = 0; i < 4; i++)
					(CrossSlots[2 * i], CrossSlots[2 * i + 1]) = (CrossPlayers.ElementAtOrDefault(i), CrossPlayers.ElementAtOrDefault(7 - i));
				CrossDrawn = NowMs();
				DrawCrossRound();
			}
			while (CrossSlots.Length > 1 && NowMs() >= CrossDrawn + CrossPlayed * CrossRoundGap)
				PlayCrossRound();
		}

		/// <summary>The coming round's fights: a pair of slots both held (fights 1-4, 5-6, 7 as the slots are 8, 4, 2).</summary>
		void DrawCrossRound()
		{
			for (int i = 0; i < CrossSlots.Length / 2; i++)
				if (CrossSlots[2 * i] != null && CrossSlots[2 * i + 1] != null)
					CrossFights.Add(new CrossFight { id = 9 - CrossSlots.Length + i, race = "A-" + CrossSlots.Length.ToString("00") + "-" + (CrossSlots.Length / 2).ToString("00"),
						attacker = CrossSlots[2 * i], defender = CrossSlots[2 * i + 1] });
		}

		/// <summary>The war's clock: fights the round's drawn fights, its winners and byes go on, and the next round is drawn.</summary>
		public void PlayCrossRound()
		{
			if (CrossSlots == null || CrossSlots.Length < 2)
				return;
			Role[] next = new Role[CrossSlots.Length / 2];
			for (int i = 0; i < next.Length; i++)
			{
				CrossFight f = CrossFights.FirstOrDefault(x => x.id == 9 - CrossSlots.Length + i);
				if (f != null)
				{
					f.battle = Duel(f.attacker, f.defender);
					f.winner = (bool)f.battle["win"] ? f.attacker : f.defender;
				}
				next[i] = f?.winner ?? CrossSlots[2 * i] ?? CrossSlots[2 * i + 1];
			}
			CrossSlots = next;
			CrossPlayed++;
			DrawCrossRound();
		}

		// ---- the guild escort ----

		public const string EscortInfoCode = "3017_030", EscortJoinCode = "3017_031", EscortHitCode = "3017_032", EscortFightCode = "3017_033", EscortClearCode = "3017_034";
		public const long EscortRun = 5L * 3600 * 1000, EscortCool = 60 * 1000;
		public const int EscortClearGold = 10, EscortLasting = 1000;

		// 3017_030 the boat -> boat; 3017_031 joins the day's boat (the first role's guild takes it out and escorts it) -> boat;
		// 3017_032 repairs it (its guild) or damages it (robbers) for oneCost points (-1 short of points; at nought the robbing guild
		// with most damage takes it over at half its lasting); 3017_033 {playerId} attacks a role of the other side -> boat + {won, battle (the fight's report)}
		// (-2 cooling down EscortCool): their line-ups fight it out (Duel), a win earns points; 3017_034 clears the cooldown for EscortClearGold gold.
		// Not on the boat: -4. boat = {escort: null | {owner, master, carType, lasting, total, strength, endTime, log, side 1 escorting | 0 robbing
		// | -1 not on it, rep, dum, oneCost, coolUntil, players:[{id, name, level, power, side, guild}], ranking:[{name, held (ms), score}]}, purse}.

		/// <summary>The day's boats by area.</summary>
		public readonly Dictionary<string, EscortRecord> Escorts = new Dictionary<string, EscortRecord>();

		void AddEscort()
		{
			GameCodes[EscortInfoCode] = (area, data) => InGuild(area, data, false, role => Ok(EscortOf(role)));
			GameCodes[EscortJoinCode] = (area, data) => InGuild(area, data, false, role =>
			{
				EscortRecord e = Boat(role);
				if (e == null || NowMs() >= e.start + EscortRun)
				{
					e = Escorts[role.area] = new EscortRecord { area = role.area, owner = role.guild, start = NowMs(), since = NowMs(), carType = 1 + role.guild.level % 5 };
					e.log.Add("联盟【" + role.guild.name + "】开始押运货船");
				}
				if (!e.men.ContainsKey(role))
				{
					e.men[role] = new EscortMan { rep = 3 * role.level, dum = 3 * role.level };
					e.log.Add(role.nickname + (role.guild == e.owner ? "加入了护船" : "加入了劫船"));
				}
				return Ok(EscortOf(role));
			});
			GameCodes[EscortHitCode] = (area, data) => Escorting(area, data, (role, e, man) =>
			{
				bool defend = role.guild == e.owner;
				int cost = 3 * role.level;
				if ((defend ? man.rep : man.dum) < cost)
					return Fail(-1, defend ? "修理点数不足" : "破坏点数不足");
				if (defend)
				{
					man.rep -= cost;
					e.lasting = Math.Min(EscortLasting, e.lasting + cost);
				}
				else
				{
					man.dum -= cost;
					e.lasting -= cost;
					e.score[role.guild] = (e.score.TryGetValue(role.guild, out int sc) ? sc : 0) + cost;
					if (e.lasting <= 0)
						Seize(e);
				}
				return Ok(EscortOf(role));
			});
			GameCodes[EscortFightCode] = (area, data) => Escorting(area, data, (role, e, man) =>
			{
				Role other = e.men.Keys.FirstOrDefault(r => r.user_id.ToString() == Text(data, "playerId"));
				if (other == null || (other.guild == e.owner) == (role.guild == e.owner))
					return Fail(-1, "只能攻击敌对玩家");
				if (man.coolUntil > NowMs())
					return Fail(-2, "攻击冷却中");
				man.coolUntil = NowMs() + EscortCool;
				JsonObject battle = Duel(role, other);
				bool won = (bool)battle["win"];
				if (won)
				{
					int gain = other.level + 5 >= role.level ? role.level : 30;
					if (role.guild == e.owner) man.rep += gain; else man.dum += gain;
					e.log.Add(role.nickname + "击败了" + other.nickname);
				}
				JsonObject reply = Ok(EscortOf(role));
				reply["content"]["won"] = won;
				reply["content"]["battle"] = battle;
				return reply;
			});
			GameCodes[EscortClearCode] = (area, data) => Escorting(area, data, (role, e, man) =>
			{
				if (man.coolUntil <= NowMs())
					return Fail(-2, "没有冷却时间");
				if (role.gold < EscortClearGold)
					return Fail(-3, "钻石不足");
				role.gold -= EscortClearGold;
				man.coolUntil = 0;
				return Ok(EscortOf(role));
			});
		}

		EscortRecord Boat(Role role)
		{
			return Escorts.TryGetValue(role.area, out EscortRecord e) ? e : null;
		}

		/// <summary>The boat at nought: the robbing guild with most points takes it over, at half its lasting.</summary>
		static void Seize(EscortRecord e)
		{
			GuildRecord best = e.score.OrderByDescending(x => x.Value).First().Key;
			e.held[e.owner] = (e.held.TryGetValue(e.owner, out long h) ? h : 0) + NowMs() - e.since;
			e.owner = best;
			e.since = NowMs();
			e.lasting = EscortLasting / 2;
			e.score.Clear();
			e.log.Add("联盟【" + best.name + "】夺得了货船");
		}

		JsonNode Escorting(Area area, JsonObject data, Func<Role, EscortRecord, EscortMan, JsonNode> answer)
		{
			return InGuild(area, data, false, role =>
			{
				EscortRecord e = Boat(role);
				if (e == null || NowMs() >= e.start + EscortRun || !e.men.TryGetValue(role, out EscortMan man))
					return Fail(-4, "您还没有参加海上运输");
				return answer(role, e, man);
			});
		}

		JsonObject EscortOf(Role role)
		{
			EscortRecord e = Boat(role);
			if (e == null || NowMs() >= e.start + EscortRun)
				return new JsonObject { ["escort"] = null, ["purse"] = role.Purse() };
			e.men.TryGetValue(role, out EscortMan man);
			return new JsonObject { ["purse"] = role.Purse(), ["escort"] = new JsonObject {
				["owner"] = e.owner.name, ["master"] = e.owner.owner.nickname, ["carType"] = e.carType, ["lasting"] = e.lasting, ["total"] = EscortLasting,
				["strength"] = e.men.Keys.Where(r => r.guild == e.owner).Sum(r => r.Power), ["endTime"] = e.start + EscortRun, ["log"] = string.Join("<n>", e.log),
				["side"] = man == null ? -1 : role.guild == e.owner ? 1 : 0, ["rep"] = man?.rep ?? 0, ["dum"] = man?.dum ?? 0, ["oneCost"] = 3 * role.level,
				["coolUntil"] = man?.coolUntil ?? 0,
				["players"] = new JsonArray(e.men.Keys.Select(r => (JsonNode)new JsonObject { ["id"] = r.user_id, ["name"] = r.nickname, ["level"] = r.level, ["power"] = r.Power,
					["side"] = r.guild == e.owner ? 1 : 0, ["guild"] = r.guild?.name }).ToArray()),
				["ranking"] = new JsonArray(e.men.Keys.Select(r => r.guild).Where(g => g != null).Distinct().Select(g => (JsonNode)new JsonObject { ["name"] = g.name,
					["held"] = (e.held.TryGetValue(g, out long h) ? h : 0) + (g == e.owner ? NowMs() - e.since : 0), ["score"] = e.score.TryGetValue(g, out int sc) ? sc : 0 }).ToArray()),
			} };
		}
	}

	/// <summary>The day's boat of an area: the guild escorting it, since when, its lasting, the roles on it and the guilds' times and scores.</summary>
	public class EscortRecord
	{
		public string area;
		public GuildRecord owner;
		public int carType, lasting = Server.EscortLasting;
		public long start, since;
		public Dictionary<Role, EscortMan> men = new Dictionary<Role, EscortMan>();
		public Dictionary<GuildRecord, long> held = new Dictionary<GuildRecord, long>();
		public Dictionary<GuildRecord, int> score = new Dictionary<GuildRecord, int>();
		public List<string> log = new List<string>();
	}

	/// <summary>An arena fight as a role's report.</summary>
	public partial class ArenaReport
	{
		public long time;
		public string text, id;
	}

	/// <summary>A role on the boat: its repair and damage points, the end of its attack cooldown (ms).</summary>
	public class EscortMan
	{
		public int rep, dum;
		public long coolUntil;
	}
}
