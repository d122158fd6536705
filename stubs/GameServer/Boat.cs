// Stands in for the game server's settings requests (the player's details, feedback), rankings and black-market boat: the state it keeps per role, computed from the requests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>One of the boat's five industries (Resources/Data/blackshop.json: location, name, reward, level, open, each).</summary>
	public class IndustryRecord
	{
		public int location, tier, robbed, robCount, offer;
		/// <summary>Opened (bought); producing until end (ms), the offer chosen.</summary>
		public bool open, producing;
		public long end;

		/// <summary>0 locked, 1 idle, 2 producing, 3 done (to harvest).</summary>
		public int State { get { return !open ? 0 : !producing ? 1 : Server.NowMs() < end ? 2 : 3; } }
	}

	public partial class Role
	{
		/// <summary>The role's experience toward its next level.</summary>
		public int exp;
		/// <summary>The feedback the role sent, oldest first: (type 1-4, the text, the answer or "").</summary>
		public List<(int type, string question, string answer)> feedback = new List<(int, string, string)>();

		/// <summary>The health and stamina bought on day buyDay.</summary>
		public int healthBuys, staminaBuys, buyDay = -1;

		/// <summary>The roles this one holds as slaves (the black-market boat's prison).</summary>
		public List<Role> slaves = new List<Role>();
		/// <summary>The black-market boat's industries, by location 1-5.</summary>
		public List<IndustryRecord> industries = Enumerable.Range(1, 5).Select(i => new IndustryRecord { location = i }).ToList();
		/// <summary>The boat's log, newest first: {type HARVEST|ROB|ROBBED, storeName, name, content, time}.</summary>
		public List<JsonObject> boatLog = new List<JsonObject>();
		/// <summary>The plunders left on day robDay; the sea's targets (user ids) shown, and when they may be refreshed (ms).</summary>
		public int robsLeft, robDay = -1;
		public List<int> sea = new List<int>();
		public long seaRefresh;
		/// <summary>Its master while a slave: since when, in which cage, the geste last taken.</summary>
		public Role master;
		public long slaveSince, slaveTaken;
		public int cage;
		public bool cage2;
		/// <summary>Today's (gripDay) hunts, helps and pleas left, and presses done; the slaves' log: {type 1 won|2 lost|3 gained, content}.</summary>
		public int gripDay = -1, huntsLeft, helpsLeft, savesLeft, presses;
		public List<JsonObject> gripLog = new List<JsonObject>();
	}

	/// <summary>
	/// Platform codes: 1002_102 feedback {user_id, areaId, openid, sessionid, type 1-4, content} -> "ok" (-9999 an empty text);
	/// 1002_103 the role's feedback {user_id, areaId, openid, sessionid} -> [{question, answer}].
	/// Game-link codes: 3019_001 the player's details -> {profile, purse, exp, maxExp, healthLeft, staminaLeft};
	/// 3019_003 {kind hp|health|stamina, type 0 small|1 big, num} buys hp potions (small: 100 hp for 10 gold, big: 500 for 20, each) or a day's
	/// health or stamina refill (50 for 20 gold, five a day each) -> the details (-1 already full / none left today, -2 gold short);
	/// 3019_002 {type} a ranking of the area's roles (or guilds, type Thegang), at most 100 rows, best first ->
	/// {type, titles:[5], rows:[{cells:[rank, 4 values], playerId, sex, self}], rank (the role's own, 0 when not in it)} (-4 an unknown type).
	/// The boat (each with {location}): 3019_010 the industries -> boat; 3019_011 opens one for its copper -> boat (-1 level too low, -2 copper short);
	/// 3019_012 the manager's four offers -> {location, offers:[{minutes, gold, amount, name, color}]}; 3019_013 a better set for gold -> the offers (-1 the best already, -2 gold short);
	/// 3019_014 {location, index 1-4} starts an offer -> boat (-1 not idle, -2 gold short); 3019_015 finishes it now for gold (a gold a started ten minutes) -> boat
	/// (-1 not producing); 3019_016 harvests a done industry, less what was robbed -> boat + {gained}. boat = {industries:[{location, name, state 0-3, time (ms left),
	/// amount, color, robCount, level, open}], purse}; -2 is also gold or copper short.
	/// Plunder: 3019_020 the sea -> sea; 3019_021 other boats, once the refresh time is past -> sea (-1 not yet); 3019_022 {indId (a target's user id), num}
	/// robs a fifth of the target's best unrobbed output (won when the role's power is at least half the target's) -> {result success|fail, num, robCount (plunders left), purse}
	/// (-1 none left today, -3 nothing to rob there); 3019_023 the log -> {log}. sea = {data:[<=5 {id, name, strength, content}], count, refreshTime (ms left), log}.
	/// Slaves (a slave serves an hour, earning its master a geste a minute, sixty at most): 3019_030 -> grip; 3019_031 {type ServantList|HelpList|SaveList}
	/// the roles to grip, the friends to free, the roles to ask -> {list:[{playerId, name, level, identity KING|CIVY|SLAVE, slaves, master, sex}]};
	/// 3019_032 {action, playerId, cage} -> grip + {message}: Dekaron grips a role into a cage (fighting its master, if any), Help frees a friend from its master,
	/// Save has a role fight the own master, Revolt fights it oneself (a fight is won with at least the other's power; each uses one of the day's tries);
	/// Receive takes a slave's geste (and frees it once its hour is up), Release frees it with its geste, Press frees it for gold (50 + 25 a press today)
	/// with the full sixty, lockedCage opens the second cage for 100 gold. -1 no tries left / not possible, -2 gold short, -3 the fight lost (logged).
	/// grip = {identity, cage1, cage2, servants:[{cageId, playerId, name, geste, left (ms), sex}], presses, hunts, huntsLeft, helps, helpsLeft, saves, savesLeft, log, purse}.
	/// </summary>
	public partial class Server
	{
		public const string FeedbackCode = "1002_102", FeedbackListCode = "1002_103", PersonInfoCode = "3019_001", RankingCode = "3019_002", BuyCode = "3019_003",
			BoatCode = "3019_010", BoatOpenCode = "3019_011", BoatOffersCode = "3019_012", BoatRefreshCode = "3019_013", BoatChooseCode = "3019_014", BoatSpeedCode = "3019_015", BoatGainCode = "3019_016";

		static readonly int[] OfferMinutes = { 10, 30, 60, 120 }, OfferGold = { 0, 0, 10, 20 };
		static readonly string[] TierColors = { "Green", "Blue", "Purple", "Orange" };
		const int RefreshGold = 10, RobsADay = 5, RobShare = 5, RobsAnIndustry = 2;
		const long SeaRefresh = 10 * 60000L;
		const int Tries = 5, CageGold = 100, MaxGeste = 60;
		const long Servitude = 3600000;
		public const string GripCode = "3019_030", GripListCode = "3019_031", GripActionCode = "3019_032";
		public const string SeaCode = "3019_020", SeaRefreshCode = "3019_021", PlunderCode = "3019_022", BoatLogCode = "3019_023";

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
			GameCodes[PersonInfoCode] = (area, data) => WithRole(area, data, role => Details(role));
			GameCodes[BuyCode] = (area, data) => WithRole(area, data, role =>
			{
				Details(role);
				string kind = Text(data, "kind");
				int num, big = Text(data, "type") == "1" ? 1 : 0;
				if (!int.TryParse(Text(data, "num"), out num) || num < 1)
					num = 1;
				if (kind == "hp")
					return role.hp >= role.MaxHp ? Fail(-1, "生命值已满") : role.gold < (10 + 10 * big) * num ? Fail(-2, "钻石不足")
						: Bought(role, (10 + 10 * big) * num, () => role.hp = Math.Min(role.MaxHp, role.hp + (100 + 400 * big) * num));
				bool health = kind == "health";
				if ((health ? role.healthBuys : role.staminaBuys) >= DayBuys)
					return Fail(-1, "今日购买次数已用完");
				if (health ? role.health >= role.MaxHealth : role.stamina >= role.MaxStamina)
					return Fail(-1, health ? "体力已满" : "精力已满");
				return role.gold < BuyGold ? Fail(-2, "钻石不足") : Bought(role, BuyGold, () =>
				{
					if (health)
						(role.health, role.healthBuys) = (Math.Min(role.MaxHealth, role.health + 50), role.healthBuys + 1);
					else
						(role.stamina, role.staminaBuys) = (Math.Min(role.MaxStamina, role.stamina + 50), role.staminaBuys + 1);
				});
			});
			GameCodes[RankingCode] = (area, data) => WithRole(area, data, role => Ranking(role, Text(data, "type")));
			AddPlunder();
			AddGrip();
			GameCodes[BoatCode] = (area, data) => WithIndustry(area, data, (role, ind, row) => BoatState(role));
			GameCodes[BoatOpenCode] = (area, data) => WithIndustry(area, data, (role, ind, row) =>
				ind.open ? BoatState(role) : role.level < Num(row, "level") ? Fail(-1, "等级" + Num(row, "level") + "开启") : Pay(role, 0, Num(row, "open"), () => ind.open = true));
			GameCodes[BoatOffersCode] = (area, data) => WithIndustry(area, data, (role, ind, row) => Offers(ind, row));
			GameCodes[BoatRefreshCode] = (area, data) => WithIndustry(area, data, (role, ind, row) =>
				ind.tier == TierColors.Length - 1 ? Fail(-1, "已是最好的经营策略") : role.gold < RefreshGold ? Fail(-2, "钻石不足") : Refresh(role, ind, row));
			GameCodes[BoatChooseCode] = (area, data) => WithIndustry(area, data, (role, ind, row) =>
			{
				int index;
				if (ind.State != 1 || !int.TryParse(Text(data, "index"), out index) || index < 1 || index > OfferMinutes.Length)
					return Fail(-1, "该产业不能经营");
				return Pay(role, OfferGold[index - 1], 0, () => { ind.producing = true; ind.offer = index; ind.end = NowMs() + OfferMinutes[index - 1] * 60000L; ind.robbed = ind.robCount = 0; });
			});
			GameCodes[BoatSpeedCode] = (area, data) => WithIndustry(area, data, (role, ind, row) =>
				ind.State != 2 ? Fail(-1, "该产业没有在经营") : Pay(role, SpeedGold(ind), 0, () => ind.end = NowMs()));
			GameCodes[BoatGainCode] = (area, data) => WithIndustry(area, data, (role, ind, row) =>
			{
				if (ind.State != 3)
					return Fail(-1, "该产业还没有产出");
				int gained = Amount(ind, row, ind.offer) - ind.robbed;
				Reward(role, Text(row, "reward"), gained);
				Log(role, "HARVEST", Text(row, "name"), null, gained + Text(row, "name"));
				ind.producing = false;
				JsonObject boat = BoatState(role);
				boat["content"]["gained"] = gained + Text(row, "name");
				return boat;
			});
		}

		void AddPlunder()
		{
			GameCodes[SeaCode] = (area, data) => WithModel(area, data, role => Sea(role, false));
			GameCodes[SeaRefreshCode] = (area, data) => WithModel(area, data, role => NowMs() < role.seaRefresh ? Fail(-1, "还不能刷新船只") : Sea(role, true));
			GameCodes[PlunderCode] = (area, data) => WithModel(area, data, role =>
			{
				RobsToday(role);
				int id;
				Role target = int.TryParse(Text(data, "indId"), out id) && role.sea.Contains(id) ? FindRole(role.area, id) : null;
				IndustryRecord ind = target == null ? null : Robbable(target).FirstOrDefault();
				if (role.robsLeft <= 0)
					return Fail(-1, "今日抢夺次数已用完");
				if (ind == null)
					return Fail(-3, "该船只已没有可抢夺的产出");
				role.robsLeft--;
				bool won = role.Power * 2 >= target.Power;
				if (won)
				{
					JsonObject row = Table("blackshop").OfType<JsonObject>().First(r => Num(r, "location") == ind.location);
					int share = Amount(ind, row, ind.offer) / RobShare;
					ind.robbed += share;
					ind.robCount++;
					Reward(role, Text(row, "reward"), share);
					Log(role, "ROB", Text(row, "name"), target.nickname, "获得" + share + Text(row, "name"));
					Log(target, "ROBBED", Text(row, "name"), role.nickname, "抢走了" + share + Text(row, "name"));
					role.sea.Remove(id);
				}
				return Ok(new JsonObject { ["result"] = won ? "success" : "fail", ["num"] = Text(data, "num"), ["robCount"] = role.robsLeft, ["purse"] = role.Purse() });
			});
			GameCodes[BoatLogCode] = (area, data) => WithRole(area, data, role => Ok(new JsonObject { ["log"] = new JsonArray(role.boatLog.Select(l => l.DeepClone()).ToArray()) }));
		}

		void AddGrip()
		{
			GameCodes[GripCode] = (area, data) => WithModel(area, data, role => Grip(role, null));
			GameCodes[GripListCode] = (area, data) => WithModel(area, data, role =>
			{
				Free(role);
				string type = Text(data, "type");
				IEnumerable<Role> list = Roles.Where(r => r.area == role.area && r != role && Free(r) != null);
				list = type == "HelpList" ? list.Where(r => role.friends.Contains(r.user_id) && r.master != null && r.master != role)
					: type == "SaveList" ? list.Where(r => r != role.master && r.master == null) : list.Where(r => r.master != role && r != role.master);
				return Ok(new JsonObject { ["list"] = new JsonArray(list.Take(20).Select(r => (JsonNode)new JsonObject { ["playerId"] = r.user_id, ["name"] = r.nickname, ["level"] = r.level,
					["identity"] = Identity(r), ["slaves"] = r.slaves.Count, ["master"] = r.master?.nickname, ["sex"] = r.sex }).ToArray()) });
			});
			GameCodes[GripActionCode] = (area, data) => WithModel(area, data, role =>
			{
				Free(role);
				int id;
				Role other = int.TryParse(Text(data, "playerId"), out id) ? FindRole(role.area, id) : null;
				switch (Text(data, "action"))
				{
					case "Dekaron":
						int cage;
						if (!int.TryParse(Text(data, "cage"), out cage) || cage < 1 || cage > 2 || (cage == 2 && !role.cage2) || role.slaves.Any(s => s.cage == cage) || role.master != null)
							return Fail(-1, "该牢笼不能关押俘虏");
						if (other == null || other == role || Free(other) == null || other.master == role)
							return Fail(-1, "不能俘虏该玩家");
						return role.huntsLeft-- <= 0 ? Tired(role) : Fight(role, role, other.master ?? other, other, () => Enslave(other, role, cage), "俘虏了", "被[" + role.nickname + "]俘虏了");
					case "Help":
						if (other == null || other.master == null || other.master == role || !role.friends.Contains(other.user_id))
							return Fail(-1, "不能解救该玩家");
						return role.helpsLeft-- <= 0 ? Tired(role) : Fight(role, role, other.master, other, () => Enslave(other, null, 0), "解救了", "被[" + role.nickname + "]解救了");
					case "Save":
						if (role.master == null || other == null || other == role.master)
							return Fail(-1, "不能向该玩家求救");
						return role.savesLeft-- <= 0 ? Tired(role) : Fight(role, other, role.master, role, () => Enslave(role, null, 0), "在[" + other.nickname + "]帮助下摆脱了", "");
					case "Revolt":
						return role.master == null ? Fail(-1, "你不是俘虏") : role.savesLeft-- <= 0 ? Tired(role) : Fight(role, role, role.master, role.master, () => Enslave(role, null, 0), "反抗成功,摆脱了", "[" + role.nickname + "]反抗成功");
					case "Receive":
					case "Release":
					case "Press":
						Role slave = role.slaves.FirstOrDefault(s => s.user_id == id);
						if (slave == null)
							return Fail(-1, "没有这个俘虏");
						string action = Text(data, "action");
						bool over = NowMs() - slave.slaveSince >= Servitude;
						if (action != "Receive" && over)
							return Fail(-1, "俘虏时间已到,只能领取");
						int gold = action == "Press" ? 50 + 25 * role.presses : 0;
						if (role.gold < gold)
							return Fail(-2, "钻石不足");
						role.gold -= gold;
						int geste = action == "Press" ? MaxGeste : Geste(slave);
						role.geste += geste;
						slave.slaveTaken = Math.Min(NowMs(), slave.slaveSince + Servitude);
						if (action == "Press")
							role.presses++;
						if (action != "Receive" || over)
							Enslave(slave, null, 0);
						GripLog(role, 3, "从[" + slave.nickname + "]获得" + geste + "声望");
						return Grip(role, "获得" + geste + "声望");
					case "lockedCage":
						if (role.cage2)
							return Grip(role, null);
						if (role.gold < CageGold)
							return Fail(-2, "钻石不足");
						role.gold -= CageGold;
						role.cage2 = true;
						return Grip(role, "开启了新的牢笼");
				}
				return Fail(-4, "参数错误");
			});
		}

		/// <summary>Today's tries; a slave whose hour is up with its geste taken goes free. The role, for filters.</summary>
		static Role Free(Role role)
		{
			int day = (int)(NowMs() / 86400000);
			if (role.gripDay != day)
			{
				role.gripDay = day;
				role.huntsLeft = role.helpsLeft = role.savesLeft = Tries;
				role.presses = 0;
			}
			return role;
		}

		static void Enslave(Role slave, Role master, int cage)
		{
			slave.master?.slaves.Remove(slave);
			slave.master = master;
			slave.cage = cage;
			slave.slaveSince = slave.slaveTaken = NowMs();
			master?.slaves.Add(slave);
		}

		static int Geste(Role slave)
		{
			return (int)((Math.Min(NowMs(), slave.slaveSince + Servitude) - slave.slaveTaken) / 60000);
		}

		static string Identity(Role role)
		{
			return role.master != null ? "SLAVE" : role.slaves.Count > 0 ? "KING" : "CIVY";
		}

		/// <summary>No try was left (the count taken below zero goes back).</summary>
		static JsonNode Tired(Role role)
		{
			role.huntsLeft = Math.Max(0, role.huntsLeft);
			role.helpsLeft = Math.Max(0, role.helpsLeft);
			role.savesLeft = Math.Max(0, role.savesLeft);
			return Fail(-1, "今日次数已用完");
		}

		/// <summary>The actor's try (its count already taken): the fighter against the defender; the change when won; the logs of the actor and of the one it is about.</summary>
		JsonNode Fight(Role actor, Role fighter, Role defender, Role about, Action won, string verb, string aboutText)
		{
			if (fighter.Power < defender.Power)
			{
				GripLog(actor, 2, "挑战[" + defender.nickname + "]失败");
				return Fail(-3, "对方实力太强,挑战失败");
			}
			won();
			GripLog(actor, 1, verb + "[" + about.nickname + "]");
			if (about != actor && aboutText != "")
				GripLog(about, 2, aboutText);
			return Grip(actor, verb + "[" + about.nickname + "]");
		}

		static void GripLog(Role role, int type, string content)
		{
			role.gripLog.Insert(0, new JsonObject { ["type"] = type, ["content"] = "<s:0.048><c:FFFFFF>" + content + "<n>" });
		}

		JsonObject Grip(Role role, string message)
		{
			Free(role);
			foreach (Role s in role.slaves.Where(s => NowMs() - s.slaveSince >= Servitude && Geste(s) == 0).ToList())
				Enslave(s, null, 0);
			return Ok(new JsonObject { ["identity"] = Identity(role), ["cage1"] = true, ["cage2"] = role.cage2, ["message"] = message, ["master"] = role.master?.nickname,
				["servants"] = new JsonArray(role.slaves.Select(s => (JsonNode)new JsonObject { ["cageId"] = s.cage, ["playerId"] = s.user_id, ["name"] = s.nickname, ["geste"] = Geste(s),
					["left"] = Math.Max(0, s.slaveSince + Servitude - NowMs()), ["sex"] = s.sex }).ToArray()),
				["presses"] = role.presses, ["hunts"] = Tries, ["huntsLeft"] = role.huntsLeft, ["helps"] = Tries, ["helpsLeft"] = role.helpsLeft, ["saves"] = Tries, ["savesLeft"] = role.savesLeft,
				["log"] = new JsonArray(role.gripLog.Select(l => l.DeepClone()).ToArray()), ["purse"] = role.Purse() });
		}

		static void RobsToday(Role role)
		{
			int day = (int)(NowMs() / 86400000);
			if (role.robDay != day)
			{
				role.robDay = day;
				role.robsLeft = RobsADay;
			}
		}

		/// <summary>A role's industries that can be robbed: running or done, robbed fewer than twice, best first.</summary>
		static IEnumerable<IndustryRecord> Robbable(Role role)
		{
			return role.industries.Where(i => i.producing && i.robCount < RobsAnIndustry).OrderByDescending(i => i.location);
		}

		/// <summary>Up to five other boats of the area with something to rob; a refresh takes the next ones.</summary>
		JsonObject Sea(Role role, bool refresh)
		{
			RobsToday(role);
			List<Role> boats = Roles.Where(r => r.area == role.area && r != role && Robbable(r).Any()).OrderBy(r => r.user_id).ToList();
			if (refresh || role.sea.Count == 0)
			{
				int after = refresh && role.sea.Count > 0 ? role.sea.Max() : 0;
				role.sea = boats.Where(r => r.user_id > after).Concat(boats.Where(r => r.user_id <= after)).Take(5).Select(r => r.user_id).ToList();
				role.seaRefresh = NowMs() + SeaRefresh;
			}
			JsonArray list = new JsonArray();
			foreach (Role r in role.sea.Select(id => FindRole(role.area, id)).Where(r => r != null && Robbable(r).Any()))
			{
				IndustryRecord ind = Robbable(r).First();
				JsonObject row = Table("blackshop").OfType<JsonObject>().First(t => Num(t, "location") == ind.location);
				list.Add(new JsonObject { ["id"] = r.user_id, ["name"] = r.nickname, ["strength"] = r.Power, ["content"] = "可抢夺" + Amount(ind, row, ind.offer) / RobShare + Text(row, "name") });
			}
			return Ok(new JsonObject { ["data"] = list, ["count"] = role.robsLeft, ["refreshTime"] = Math.Max(0, role.seaRefresh - NowMs()),
				["log"] = new JsonArray(role.boatLog.Select(l => l.DeepClone()).ToArray()) });
		}

		static void Log(Role role, string type, string storeName, string name, string content)
		{
			role.boatLog.Insert(0, new JsonObject { ["type"] = type, ["storeName"] = storeName, ["name"] = name, ["content"] = content, ["time"] = NowMs() });
		}

		/// <summary>The role and the industry at data's location (1 when absent) with its table row; -4 for another location.</summary>
		JsonNode WithIndustry(Area area, JsonObject data, Func<Role, IndustryRecord, JsonObject, JsonNode> answer)
		{
			return WithModel(area, data, role =>
			{
				int location;
				if (!int.TryParse(Text(data, "location"), out location))
					location = 1;
				JsonObject row = Table("blackshop").OfType<JsonObject>().FirstOrDefault(r => Num(r, "location") == location);
				return row == null ? Fail(-4, "参数错误") : answer(role, role.industries[location - 1], row);
			});
		}

		/// <summary>Takes the gold and copper, or -2; then the change, and the boat as it now is.</summary>
		JsonObject Pay(Role role, int gold, int copper, Action change)
		{
			if (role.gold < gold)
				return Fail(-2, "钻石不足");
			if (role.copper < copper)
				return Fail(-2, "贝里不足");
			role.gold -= gold;
			role.copper -= copper;
			change();
			return BoatState(role);
		}

		static int SpeedGold(IndustryRecord ind)
		{
			return (int)Math.Ceiling((ind.end - NowMs()) / 600000.0);
		}

		/// <summary>An offer's yield: the industry's output per ten minutes, for its minutes, raised half for each tier.</summary>
		static int Amount(IndustryRecord ind, JsonObject row, int index)
		{
			return Num(row, "each") * OfferMinutes[index - 1] / 10 * (2 + ind.tier) / 2;
		}

		void Reward(Role role, string reward, int amount)
		{
			if (reward == "geste")
				role.geste += amount;
			else if (reward == "copper")
				role.copper += amount;
			else if (reward == "exp")
				GainExp(role, amount);
			else
				role.bag[reward] = role.bag.GetValueOrDefault(reward) + amount;
		}

		JsonObject BoatState(Role role)
		{
			JsonArray list = new JsonArray();
			foreach (IndustryRecord ind in role.industries)
			{
				JsonObject row = Table("blackshop").OfType<JsonObject>().First(r => Num(r, "location") == ind.location);
				list.Add(new JsonObject { ["location"] = ind.location, ["name"] = Text(row, "name"), ["state"] = ind.State, ["time"] = Math.Max(0, ind.end - NowMs()),
					["amount"] = ind.producing ? Amount(ind, row, ind.offer) - ind.robbed : 0, ["color"] = TierColors[ind.tier], ["robCount"] = ind.robCount,
					["level"] = Num(row, "level"), ["open"] = Num(row, "open"), ["icon"] = row["icon"]?.DeepClone() });
			}
			return Ok(new JsonObject { ["industries"] = list, ["purse"] = role.Purse() });
		}

		JsonObject Offers(IndustryRecord ind, JsonObject row)
		{
			JsonArray offers = new JsonArray();
			for (int i = 1; i <= OfferMinutes.Length; i++)
				offers.Add(new JsonObject { ["minutes"] = OfferMinutes[i - 1], ["gold"] = OfferGold[i - 1], ["amount"] = Amount(ind, row, i), ["name"] = Text(row, "name"), ["color"] = TierColors[ind.tier] });
			return Ok(new JsonObject { ["location"] = ind.location, ["offers"] = offers });
		}

		JsonObject Refresh(Role role, IndustryRecord ind, JsonObject row)
		{
			role.gold -= RefreshGold;
			ind.tier++;
			JsonObject offers = Offers(ind, row);
			offers["content"]["purse"] = role.Purse();
			return offers;
		}

		const int DayBuys = 5, BuyGold = 20;

		JsonObject Details(Role role)
		{
			int day = (int)(NowMs() / 86400000);
			if (role.buyDay != day)
				(role.buyDay, role.healthBuys, role.staminaBuys) = (day, 0, 0);
			return Ok(new JsonObject { ["profile"] = role.Profile(), ["purse"] = role.Purse(), ["exp"] = role.exp, ["maxExp"] = MaxExp(role),
				["healthLeft"] = DayBuys - role.healthBuys, ["staminaLeft"] = DayBuys - role.staminaBuys });
		}

		JsonObject Bought(Role role, int gold, Action change)
		{
			role.gold -= gold;
			change();
			return Details(role);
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
