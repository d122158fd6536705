// Stands in for the game server's game link: the role's login, and the role's state (profile, purse, buffs, timers, tasks) it keeps and answers from.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Role
	{
		/// <summary>The game link's session, given by the game login.</summary>
		public string sid;
		public int vip, camp, gold = 100, copper = 10000, geste, hp = -1, health = -1, stamina = -1;
		/// <summary>Buff id -> end time (ms since 1970).</summary>
		public Dictionary<string, long> buffs;
		/// <summary>Left-box timer (Duel, Online, Strengthen, Experience, BlackStore) -> end time (ms).</summary>
		public Dictionary<string, long> timers = new Dictionary<string, long>();
		/// <summary>Task id -> "IN_PROGRESS" or "COMPLETE".</summary>
		public Dictionary<string, string> tasks;

		public int MaxHp { get { return 100 + 10 * level; } }
		public int MaxHealth { get { return 100; } }
		public int MaxStamina { get { return 100 + 2 * level; } }
		/// <summary>The line-up's fight power, as the client's hero model counts it at the role's level with what each hero wears (until the
		/// role has heroes, the line-up it starts with).</summary>
		public int Power { get { return (heroes ?? new List<HeroRecord> { new HeroRecord { sampleId = "hero:role" + sex, qualityLevel = 20, lineupPos = 0 },
			new HeroRecord { sampleId = "hero:101", lineupPos = 1 } }).Where(h => h.lineupPos >= 0).Sum(h => FightPower(h, level, Worn(h.id))); } }

		static readonly Dictionary<string, JsonArray> Tables = new Dictionary<string, JsonArray>();

		static JsonObject Row(string table, string id)
		{
			JsonArray rows;
			lock (Tables)
				if (!Tables.TryGetValue(table, out rows))
					Tables[table] = rows = JsonNode.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(Server.DataDir, table + ".json"))) as JsonArray;
			return rows.OfType<JsonObject>().FirstOrDefault(r => (string)r["id"] == id);
		}

		static int N(JsonObject row, string key) => row?[key] == null ? 0 : (int)row[key];

		/// <summary>What a hero wears adds to its properties (HxBagFrame.attributes): each piece its value and its growth a strengthen level
		/// and five a deify level, the gems in it their value, 5% more a destiny level, its runes their value a level.</summary>
		Dictionary<string, int> Worn(string hero)
		{
			Dictionary<string, int> add = new Dictionary<string, int>();
			Action<JsonObject, string, int> plus = (row, key, n) => { string p = (string)row[key] == "Health" ? "Hp" : (string)row[key]; add[p] = add.GetValueOrDefault(p) + n; };
			foreach (EquipRecord e in (equips ?? new List<EquipRecord>()).Where(e => hero != null && e.hero == hero))
			{
				plus(Row("equip", e.id), "attr", N(Row("equip", e.id), "value") + N(Row("equip", e.id), "grow") * (e.level + 5 * e.deify));
				foreach (GemRecord g in (gems ?? new List<GemRecord>()).Where(g => g.equip == e.uid))
					plus(Row("gem", g.sampleId), "prop", g.value * (100 + 5 * destiny) / 100);
			}
			foreach (RuneRecord r in runes.Where(r => hero != null && r.hero == hero))
				plus(Row("tattoo", r.sampleId), "prop", N(Row("tattoo", r.sampleId), "value") * r.level);
			return add;
		}

		/// <summary>A hero's FightPower (Hx_Hero_HeroModel.getOwnAttributes and HxBagFrame.attributes): hp / 10 + attack, armor, speed, accuracy,
		/// crit, miss and ignore, the aptitudes 10% more a star and 1% a growth point above 20, a level adding an aptitude to hp and a tenth of
		/// one to the others, with what it wears.</summary>
		static int FightPower(HeroRecord h, int level, Dictionary<string, int> worn)
		{
			JsonObject p = Row("hero", h.sampleId);
			Func<string, int> n = key => N(p, key) + worn.GetValueOrDefault(char.ToUpper(key[0]) + key.Substring(1));
			double k = 1 + 0.1 * h.star + 0.01 * Math.Max(0, h.qualityLevel - 20);
			Func<string, int> multi = key => (int)Math.Floor(N(p, key + "Multi") * k + 0.5);
			return (n("hp") + multi("hp") * level) / 10 + n("attack") + multi("attack") * level / 10 + n("armor") + multi("armor") * level / 10
				+ n("speed") + multi("speed") * level / 10 + n("accuracy") + n("crit") + n("miss") + n("ignore") + 20 * h.star;
		}

		public JsonObject Profile()
		{
			return new JsonObject { ["nickname"] = nickname, ["level"] = level, ["sex"] = sex, ["vip"] = vip, ["power"] = Power, ["camp"] = camp };
		}

		public JsonObject Purse()
		{
			return new JsonObject { ["gold"] = gold, ["copper"] = copper, ["geste"] = geste, ["hp"] = hp, ["maxHp"] = MaxHp, ["health"] = health, ["maxHealth"] = MaxHealth, ["stamina"] = stamina, ["maxStamina"] = MaxStamina };
		}
	}

	/// <summary>
	/// Game-link codes (each message's ServerData carries "sid" after the login):
	/// 2001_001 login {userId, openid, sessionid} -> {sid}; 2001_002 the role -> {profile, purse, buffs:[{id, endTime}],
	/// timers:{name: endTime}, tasks:[{id, state}]}; 2001_003 the purse -> {purse}. A message without a valid sid gets code -4.
	/// </summary>
	public partial class Server
	{
		public const string GameLoginCode = "2001_001", RoleInfoCode = "2001_002", PurseCode = "2001_003";

		/// <summary>A new role's buff: the newcomer's bonus, for three days from joining.</summary>
		const long NewcomerBuff = 3L * 24 * 3600 * 1000;
		/// <summary>The online reward comes ten minutes after each login.</summary>
		const long OnlineReward = 10L * 60 * 1000;

		int gameSessions;

		partial void AddGameLink()
		{
			GameCodes[GameLoginCode] = GameLogin;
			GameCodes[RoleInfoCode] = (area, data) => WithRole(area, data, role => Ok(new JsonObject {
				["profile"] = role.Profile(),
				["purse"] = role.Purse(),
				["buffs"] = new JsonArray(role.buffs.Select(b => (JsonNode)new JsonObject { ["id"] = b.Key, ["endTime"] = b.Value }).ToArray()),
				["timers"] = new JsonObject(role.timers.Select(t => new KeyValuePair<string, JsonNode>(t.Key, t.Value))),
				["tasks"] = new JsonArray(role.tasks.Select(t => (JsonNode)new JsonObject { ["id"] = t.Key, ["state"] = t.Value }).ToArray()),
			}));
			GameCodes[PurseCode] = (area, data) => WithRole(area, data, role => Ok(new JsonObject { ["purse"] = role.Purse() }));
			AddGameModel();
			AddShop();
			AddTattoo();
			AddMail();
			AddGather();
			AddHero();
			AddBag();
			AddGuild();
			AddBattle();
			AddActivity();
			AddBoat();
			AddBoss();
			AddReplays();
			AddWorldBoss();
		}

		public static long NowMs()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		/// <summary>The role user_id of the signed-in account in this area gets a game session.</summary>
		JsonNode GameLogin(Area area, JsonObject data)
		{
			Account account = Session(data);
			int userId;
			Role role = int.TryParse(Text(data, "userId"), out userId) ? FindRole(area.Id, userId) : null;
			if (account == null || role == null || role.openid != account.OpenId)
				return Fail(-4, "参数错误");
			if (role.buffs == null)
			{
				role.buffs = new Dictionary<string, long> { ["buff:1"] = role.jointime * 1000 + NewcomerBuff };
				role.tasks = new Dictionary<string, string> { ["tasktrunk:601"] = "IN_PROGRESS" };
			}
			if (role.hp < 0)
			{
				role.hp = role.MaxHp;
				role.health = role.MaxHealth;
				role.stamina = role.MaxStamina;
			}
			role.logintime = NowMs() / 1000;
			role.timers["Online"] = NowMs() + OnlineReward;
			role.sid = "g" + role.user_id + "x" + ++gameSessions;
			account.LastAreaId = area.Id;
			return Ok(new JsonObject { ["sid"] = role.sid });
		}

		/// <summary>The role of the message's game session, or code -4.</summary>
		public JsonNode WithRole(Area area, JsonObject data, Func<Role, JsonNode> answer)
		{
			string sid = Text(data, "sid");
			Role role = Roles.FirstOrDefault(r => r.area == area.Id && r.sid != null && r.sid == sid);
			return role == null ? Fail(-4, "参数错误") : answer(role);
		}
	}
}
