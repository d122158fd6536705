using System;

/// <summary>
/// The game server's message codes ("area_request"); a reply carries the code of its request, and
/// HxMain.php_in hands it to that code's handler.
/// </summary>
public class HxMessageCode : haxe.lang.HxObject
{
	/// <summary>The game link's login (the transport sends it when the main scene opens).</summary>
	public const string USER_LOGIN = "2001_001";
	/// <summary>The role: profile, purse, buffs, timers, tasks.</summary>
	public const string USER_INFO = "2001_002";
	public const string USER_PURSE = "2001_003";

	public const string TOY_INIT = "2002_001";
	public const string TOY_LOTTERY = "2002_002";
	public const string TOY_CLEAN_LOTTERY = "2002_003";
	public const string TOY_CALLHERO_INIT = "2002_004";
	public const string TOY_CALLHERO = "2002_005";
	public const string TOY_ALCHEMY = "2002_006";
	public const string TOY_COMPOSE = "2002_007";
	public const string TOY_SELL_SP = "2002_008";

	public const string MARKET_BUY = "3016_001";
	public const string DISCOUNT_LIST = "3016_002";
	public const string DISCOUNT_BUY = "3016_003";
	public const string GROUPBUY_INFO = "3016_004";
	public const string GROUPBUY_ACTIVE = "3016_005";
	public const string GROUPBUY_BUY = "3016_006";
	public const string GROUPBUY_RECEIVE = "3016_007";
	public const string VIP_INFO = "3016_008";
	public const string PACK_LIST = "3016_009";
	public const string PACK_TAKE = "3016_010";
	public const string WHEEL_INFO = "3016_011";
	public const string WHEEL_TURN = "3016_012";
	public const string ONLINE_INFO = "3016_013";
	public const string ONLINE_TAKE = "3016_014";
	public const string POINTGIFT_INFO = "3016_015";
	public const string POINTGIFT_TAKE = "3016_016";
	public const string SERVICEPACK_TAB = "3016_017";
	public const string SERVICEPACK_TAKE = "3016_018";
	public const string DIAMOND_INFO = "3016_019";
	public const string DIAMOND_TURN = "3016_020";

	public const string U_UPDATE_QUALITY = "2003_001";
	public const string U_UPDATE_STAR = "2003_002";
	public const string INIT_HEROTITLE = "2003_003";
	public const string ACTIVITE_HEROTITLE = "2003_004";

	public const string GET_STAR_REWARD = "2004_001";
	public const string USER_TOLLGATE_DATA = "2004_002";
	public const string U_SAVE_STORY_NODE = "2004_003";
	public const string TOLLGATE_INFO = "2004_004";
	public const string TOLLGATE_PASS = "2004_005";

	public const string HERO_LIST = "2005_001";
	public const string BAG_LIST = "2005_002";
	public const string TASK_LIST = "2005_003";

	/// <summary>A stage's battle, computed by the server: {stageId, difficulty} -> the report.</summary>
	public const string BATTLE = "3015_001";
	/// <summary>The sweeps: the stages passed, stamina, cooling; a sweep {stageId, difficulty, times}; the cooling ended for gold.</summary>
	public const string SWEEP_LIST = "3015_002";
	public const string SWEEP = "3015_003";
	public const string SWEEP_COOL = "3015_004";
	/// <summary>The idle bottle: its state; poured into the role; a speed-up bought.</summary>
	public const string IDLE = "3015_005";
	public const string IDLE_GAIN = "3015_006";
	public const string IDLE_SPEED = "3015_007";
	/// <summary>Mail: the box, delete, read, take the goods, write; chat: a channel's lines, say a line, a role by name; friends: list, add, remove.</summary>
	public const string MAIL_LIST = "3010_001";
	public const string MAIL_DELETE = "3010_002";
	public const string MAIL_READ = "3010_003";
	public const string MAIL_TAKE = "3010_004";
	public const string MAIL_WRITE = "3010_005";
	public const string CHAT_LIST = "3010_010";
	public const string CHAT_SEND = "3010_011";
	public const string CHAT_ROLE = "3010_012";
	public const string FRIEND_LIST = "3010_020";
	public const string FRIEND_ADD = "3010_021";
	public const string FRIEND_DELETE = "3010_022";
	/// <summary>Runes: the wheels, a turn.</summary>
	public const string TATTOO_INIT = "3012_001";
	public const string TATTOO_TURN = "3012_002";
	/// <summary>Runes: wearing one, taking it off, turning runes into rune power, upgrading one.</summary>
	public const string TATTOO_WEAR = "3012_003";
	public const string TATTOO_TAKEOFF = "3012_004";
	public const string TATTOO_CONVERT = "3012_005";
	public const string TATTOO_UPGRADE = "3012_006";
	/// <summary>Runes: buying in the rune shop.</summary>
	public const string TATTOO_BUY = "3012_007";
	/// <summary>Gems: the gems and equipment, inlaying one, taking it out, selling.</summary>
	public const string GEM_INIT = "3012_010";
	public const string GEM_INLAY = "3012_011";
	public const string GEM_TAKEOUT = "3012_012";
	public const string GEM_SELL = "3012_013";
	/// <summary>Gems: refining one.</summary>
	public const string GEM_REFINE = "3012_014";
	/// <summary>Destiny: its state, feeding it pills.</summary>
	public const string DESTINY_INIT = "3012_020";
	public const string DESTINY_UPGRADE = "3012_021";
	/// <summary>The magic souls.</summary>
	public const string SOUL_INFO = "3012_030";
	/// <summary>Wings: the list, feeding one, passing one's experience on; magic strength: its level, an upgrade.</summary>
	public const string WING_LIST = "3013_001";
	public const string WING_UPGRADE = "3013_002";
	public const string WING_INHERIT = "3013_003";
	public const string LOYALTY_INFO = "3013_004";
	public const string LOYALTY_UPGRADE = "3013_005";
	/// <summary>Gathering heroes: the gather state, buying a hero, gathering one.</summary>
	public const string GATHER_INFO = "3014_001";
	public const string BUY_HERO = "3014_002";
	public const string GATHER_HERO = "3014_003";
	/// <summary>Moving a hero on the line-up's grid.</summary>
	public const string LINEUP_MOVE = "3014_004";
	/// <summary>The words the role shouts on its line-up.</summary>
	public const string YELL_WORDS = "3014_005";
	/// <summary>A stage's first clearer.</summary>
	public const string STAGE_FIRST_PASS = "3014_006";
	/// <summary>The fight that strengthens a hero.</summary>
	public const string STRENGTH_HERO = "3014_007";
	/// <summary>The point-hero stage: its state, drawing five heroes, drawing some again, its reward.</summary>
	public const string POINT_INFO = "3014_008";
	public const string POINT_START = "3014_009";
	public const string POINT_CHANGE = "3014_010";
	public const string POINT_REWARD = "3014_011";
	/// <summary>Guilds: the role's guild, the guild list, founding, applying, salary, notice, kicking, giving the lead, leaving, dismissing, answering an application, recruiting.</summary>
	public const string GUILD_INFO = "3017_001";
	public const string GUILD_LIST = "3017_002";
	public const string GUILD_CREATE = "3017_003";
	public const string GUILD_APPLY = "3017_004";
	public const string GUILD_SALARY = "3017_005";
	public const string GUILD_NOTICE = "3017_006";
	public const string GUILD_KICK = "3017_007";
	public const string GUILD_LEADER = "3017_008";
	public const string GUILD_LEAVE = "3017_009";
	public const string GUILD_DISMISS = "3017_010";
	public const string GUILD_ANSWER = "3017_011";
	public const string GUILD_RECRUIT = "3017_012";
	/// <summary>Guilds: an offering to the soul ball.</summary>
	public const string GUILD_SOUL = "3017_013";
	/// <summary>The guild's dojo: choosing and raising the enemy's quality, a challenge, cheering a member on, asking one, letting a helper go.</summary>
	public const string DOJO_SELECT = "3017_014";
	public const string DOJO_RAISE = "3017_015";
	public const string DOJO_CHALLENGE = "3017_016";
	public const string DOJO_HELP = "3017_017";
	public const string DOJO_ASK = "3017_018";
	public const string DOJO_REFUSE = "3017_019";
	/// <summary>Guilds: raising the guild's flag on a stage of the sea map.</summary>
	public const string GUILD_FLAG = "3017_020";
	/// <summary>The guild's dojo: a famous general for the next challenge.</summary>
	public const string DOJO_GENERAL = "3017_021";
	/// <summary>The guild escort: the boat, joining it, repairing or damaging it, attacking a player on it, clearing the attack cooldown.</summary>
	public const string ESCORT_INFO = "3017_030";
	public const string ESCORT_JOIN = "3017_031";
	public const string ESCORT_HIT = "3017_032";
	public const string ESCORT_FIGHT = "3017_033";
	public const string ESCORT_CLEAR = "3017_034";
	/// <summary>The money tree: its shakes left today, a shake (or ten).</summary>
	public const string MONEYTREE_INFO = "3017_040";
	public const string MONEYTREE_SHAKE = "3017_041";
	/// <summary>The arena: the ranks round the role, a challenge, the day's reward.</summary>
	public const string ARENA_INFO = "3017_050";
	public const string ARENA_FIGHT = "3017_051";
	public const string ARENA_RECEIVE = "3017_052";
	/// <summary>Replays: an arena report's fight, a cross-server war bout.</summary>
	public const string ARENA_REPLAY = "3027_001";
	public const string CROSS_REPLAY = "3027_002";
	/// <summary>The camp war: choosing a camp, the war.</summary>
	public const string CAMP_CHOOSE = "3017_060";
	public const string CAMP_WAR = "3017_061";
	/// <summary>The bag: its goods and equipment, sell, use, combine, wear, take off, reel; strengthen, clear its cooling; another role's equipment.</summary>
	public const string BAG_INFO = "3011_001";
	public const string BAG_SELL = "3011_002";
	public const string BAG_USE = "3011_003";
	public const string BAG_COMBINE = "3011_004";
	public const string EQUIP_WEAR = "3011_005";
	public const string EQUIP_UNWEAR = "3011_006";
	public const string EQUIP_REEL = "3011_007";
	public const string EQUIP_STRENGTHEN = "3011_010";
	public const string STRENGTHEN_CLEAR_COOLING = "3011_011";
	public const string CHECK_EQUIP = "3011_020";
	/// <summary>Activities: the day's list, joining one.</summary>
	public const string ACTIVITY_LIST = "3018_001";
	public const string ACTIVITY_JOIN = "3018_002";
	/// <summary>Daily tasks: the list, receiving a reward, completing one for gold.</summary>
	public const string DAILY_LIST = "3018_003";
	public const string DAILY_REWARD = "3018_004";
	public const string DAILY_QUICK = "3018_005";
	/// <summary>The main scene's tasks: the list, receiving a task's reward.</summary>
	public const string MISSION_LIST = "3018_006";
	public const string MISSION_REWARD = "3018_007";
	/// <summary>Limited activities: the list, receiving a reward.</summary>
	public const string LIMIT_LIST = "3018_008";
	public const string LIMIT_RECEIVE = "3018_009";
	/// <summary>The quiz: its question, answering it.</summary>
	public const string QUIZ = "3018_010";
	public const string QUIZ_ANSWER = "3018_011";
	/// <summary>The maze: its state, moving on, clearing the cool-down, buying an action, the end's reward.</summary>
	public const string MAZE = "3018_012";
	public const string MAZE_MOVE = "3018_013";
	public const string MAZE_CLEAR = "3018_014";
	public const string MAZE_BUY = "3018_015";
	public const string MAZE_REWARD = "3018_016";
	/// <summary>Settings, rankings, the black-market boat.</summary>
	public const string PERSON_INFO = "3019_001";
	public const string RANKING_LIST = "3019_002";
	public const string PERSON_BUY = "3019_003";
	public const string BOAT_INFO = "3019_010";
	public const string BOAT_OPEN = "3019_011";
	public const string BOAT_OFFERS = "3019_012";
	public const string BOAT_REFRESH = "3019_013";
	public const string BOAT_CHOOSE = "3019_014";
	public const string BOAT_SPEED = "3019_015";
	public const string BOAT_GAIN = "3019_016";
	public const string SEA_INFO = "3019_020";
	public const string SEA_REFRESH = "3019_021";
	public const string PLUNDER = "3019_022";
	public const string BOAT_LOG = "3019_023";
	public const string GRIP_INFO = "3019_030";
	public const string GRIP_LIST = "3019_031";
	public const string GRIP_ACTION = "3019_032";
	public const string LEVELS_REWARD_INFO = "3025_001";
	public const string LEVELS_REWARD_TAKE = "3025_002";
	/// <summary>The world boss: its state, a challenge, clearing the cooling.</summary>
	public const string WORLD_BOSS = "3031_001";
	public const string WORLD_BOSS_FIGHT = "3031_002";
	public const string WORLD_BOSS_CLEAR = "3031_003";
}
