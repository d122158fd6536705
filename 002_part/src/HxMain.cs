/*
 * Routes each input of the logic layer to a module found by name at run time: event_in picks the
 * module through the Menus or Nodes table, php_in through Replies, and data_in through the Owner
 * named inside the request itself. Each lookup goes through module(), which resolves the class and
 * calls its static instance() again, so nothing here holds a module object. A table entry whose
 * class is absent only yields a log line. Answers go the other way through output, evt and
 * event_out into MainMc. The static root, set by the constructor, is the state every helper
 * shares, and init is the step that starts the modules and ends by asking for the role.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// The root of the logic layer. CoreMain makes it, gives it the player's account (Login_in, before
/// init), starts it (init) and feeds it: the screens' events (event_in), the server's replies
/// (php_in), the static data (data_in) and the frames (every_frame). The modules answer the screens
/// through event_out/event_out_asyn, which hand the event to MainMc unchanged.
/// Modules are found by class name (as Haxe's Type.resolveClass does), so a module whose class is
/// not in the build yet is skipped and its events are logged.
/// </summary>
public class HxMain : haxe.lang.HxObject
{
	/// <summary>
	/// The running root; the static helpers (HxCreate, HxLoading, HxMessageManager, HxDataManager)
	/// reach MainMc through it.
	/// </summary>
	public static HxMain root;

	/// <summary>
	/// The screen side every answer goes to; event_out and event_out_asyn dereference it directly,
	/// so it must be set before any module calls output.
	/// </summary>
	public CoreMain MainMc;

	/// <summary>
	/// The saved wing setting from Login_in, for the title module.
	/// </summary>
	public object showWing;

	/// <summary>
	/// Screen events by EventNode: the module whose event_in takes them.
	/// </summary>
	static readonly Dictionary<string, string> Nodes = new Dictionary<string, string> {
		{ "Bag", "HxBagFrame" }, { "BagFrame", "HxBagFrame" }, { "BagReel", "HxBagFrame" }, { "DesInstruct", "HxBagFrame" },
		{ "Strengthen", "HxStrengthen" }, { "CheckEquip", "HxCheckEquip" }, { "GameContainer", "HxCheckEquip" },
		{ "Mail", "HxMail" }, { "TongPanel", "HxTong" }, { "Gang", "HxTong" }, { "GangEscort", "HxGangEscort" }, { "MoneyTree", "HxMoneyTree" }, { "FireFighting", "HxFireFighting" }, { "SelectWarCamp", "HxSelectWarCamp" }, { "CrossWar", "HxCrossWar" }, { "Chat_Page", "HxChat" }, { "Friend_Page", "HxChat" },
		{ "Tattoo", "HxTattoo" }, { "TattooPack", "HxTattoo" }, { "TattooShop", "HxTattoo" }, { "GemPanel", "HxGem" }, { "GemSuccinct", "HxGem" }, { "TianMing", "HxTianMing" }, { "DanSoul", "HxDanSoul" },
		{ "Toy", "HxToy" }, { "PeopleProperty", "HxPeopleProperty" }, { "PersonQualityLvUp", "HxPeopleProperty" },
		{ "HeroStarUp", "HxPeopleProperty" }, { "SenceDialogue", "HxStoryManager" }, { "GameMenu", "HxMainMenu" },
		{ "GameLevels", "HxWorldMap" }, { "GatherHero", "HxGatherHero" }, { "StrengthHero", "HxGatherHero" }, { "PointHero", "HxPointHero" }, { "Battle_Array", "HxBattleArray" }, { "Battle_Array_Before_Battle_Prepare", "HxBeforeBattlePrepare" }, { "Market", "HxMarket" }, { "Recharge", "HxRecharge" }, { "DiscountShop", "HxDiscountShop" }, { "GroupBuy", "HxGroupBuy" }, { "Vip", "HxVip" }, { "RechargePackage", "HxRechargePackage" }, { "VipTable", "HxVipTable" }, { "OnlineReward", "HxOnlineReward" }, { "ServicePacks", "HxServicePacks" }, { "DiamondsTable", "HxVipTable" }, { "MainTaskScence", "HxDuplicate" },
		{ "Sobriquet", "HxWing" }, { "Loyalty", "HxLoyalty" },
		{ "Activity", "HxActivity" }, { "Daily", "HxDaily" }, { "Mission", "HxMission" }, { "LimitActivity", "HxLimitActivity" }, { "BecomeStrong", "HxBecomeStrong" }, { "Answer", "HxAnswer" }, { "Maze", "HxMaze" }, { "ManageUI", "HxZodiac" },
		{ "SettingPage", "HxSettingPage" }, { "Ranking", "HxRanking" }, { "BlackShop", "HxBlackShop" }, { "GripServant", "HxGripServant" },
		{ "UIFighter", "HxFighter" }, { "FailurePage", "HxDuplicate" }, { "Sweep", "HxSweep" }, { "HangUp", "HxHangUp" },
		{ "BossBattle", "HxBossBattle" },
		{ "Loding_Send", "HxLoading" },
	};

	/// <summary>
	/// "Menu"/"Show" events by EventFrom: the module and the method that opens the window (and its
	/// argument, if any: the hero window's -1 keeps its selection).
	/// </summary>
	static readonly Dictionary<string, string[]> Menus = new Dictionary<string, string[]> {
		{ "UIMenuBagFrame", new string[] { "HxBagFrame", "MenuOpen" } },
		{ "UIMenuMail", new string[] { "HxMail", "MenuOpen" } },
		{ "UITongPanel", new string[] { "HxTong", "MenuOpen" } },
		{ "UIMenuMoneyTree", new string[] { "HxMoneyTree", "MenuOpen" } },
		{ "UIMenuFireFight", new string[] { "HxFireFighting", "MenuOpen" } },
		{ "UISelectWarCamp", new string[] { "HxSelectWarCamp", "MenuOpen" } },
		{ "UICrossWar", new string[] { "HxCrossWar", "MenuOpen" } },
		{ "UIMenuTattoo", new string[] { "HxTattoo", "MenuOpen" } },
		{ "UIGemPanel", new string[] { "HxGem", "MenuOpen" } },
		{ "UIMenuDanSoul", new string[] { "HxDanSoul", "MenuOpen" } },
		{ "UIToy", new string[] { "HxGiftCommon", "toyOpen" } },
		{ "UIGiftCommon", new string[] { "HxGiftCommon", "MenuOpen" } },
		{ "UIMenuMarket", new string[] { "HxMarket", "MenuOpen" } },
		{ "UIRecharge", new string[] { "HxRecharge", "MenuOpen" } },
		{ "UIDiscountShop", new string[] { "HxDiscountShop", "MenuOpen" } },
		{ "UIGroupBuy", new string[] { "HxGroupBuy", "MenuOpen" } },
		{ "UIRechargePackage", new string[] { "HxRechargePackage", "MenuOpen" } },
		{ "UIVipTable", new string[] { "HxVipTable", "MenuOpen" } },
		{ "UIOnlineReward", new string[] { "HxOnlineReward", "MenuOpen" } },
		{ "UIMenuServicePacks", new string[] { "HxServicePacks", "MenuOpen" } },
		{ "UIDiamondsTable", new string[] { "HxVipTable", "diamondsOpen" } },
		{ "UIMenuNickName", new string[] { "HxWing", "MenuOpen" } },
		{ "UIMenuLoyalty", new string[] { "HxLoyalty", "MenuOpen" } },
		{ "UIMenuPeopleProperty", new string[] { "HxPeopleProperty", "MenuOpen", "-1" } },
		{ "UIGameLevels", new string[] { "HxWorldMap", "MenuOpen" } },
		{ "UIMenuSweep", new string[] { "HxSweep", "MenuOpen" } },
		{ "UIMenuHangUp", new string[] { "HxHangUp", "MenuOpen" } },
		{ "UIGameLevelsReward", new string[] { "HxGameLevelsReward", "MenuOpen" } },
		{ "UIMenuGatherHero", new string[] { "HxGatherHero", "MenuOpen" } },
		{ "UIMenuLineUp", new string[] { "HxBattleArray", "MenuOpen" } },
		{ "UIPointHero", new string[] { "HxPointHero", "MenuOpen" } },
		{ "UISettingPage", new string[] { "HxSettingPage", "MenuOpen" } }, { "UIRanking", new string[] { "HxRanking", "MenuOpen" } }, { "UIMenuBlackShop", new string[] { "HxBlackShop", "MenuOpen" } },
		{ "UIActivityCommon", new string[] { "HxActivityCommon", "MenuOpen" } },
		{ "UIActivity", new string[] { "HxActivity", "MenuOpen" } },
		{ "UIMenuDaily", new string[] { "HxDaily", "MenuOpen" } },
		{ "UILimitActivity", new string[] { "HxLimitActivity", "MenuOpen" } },
		{ "UIBecomeStrong", new string[] { "HxBecomeStrong", "MenuOpen" } },
		{ "UIMaze", new string[] { "HxMaze", "MenuOpen" } },
		{ "UIZodia", new string[] { "HxZodiac", "MenuOpen" } },
	};

	/// <summary>
	/// Server replies by message code: the module and its handler.
	/// </summary>
	static readonly Dictionary<string, string[]> Replies = new Dictionary<string, string[]> {
		{ HxMessageCode.BAG_INFO, new string[] { "HxBagFrame", "Dbag" } }, { HxMessageCode.BAG_SELL, new string[] { "HxBagFrame", "Dbag" } },
		{ HxMessageCode.BAG_USE, new string[] { "HxBagFrame", "Dbag" } }, { HxMessageCode.BAG_COMBINE, new string[] { "HxBagFrame", "Dbag" } },
		{ HxMessageCode.EQUIP_WEAR, new string[] { "HxBagFrame", "Dbag" } }, { HxMessageCode.EQUIP_UNWEAR, new string[] { "HxBagFrame", "Dbag" } },
		{ HxMessageCode.EQUIP_REEL, new string[] { "HxBagFrame", "Dbag" } }, { HxMessageCode.EQUIP_STRENGTHEN, new string[] { "HxStrengthen", "Dstrengthen" } },
		{ HxMessageCode.STRENGTHEN_CLEAR_COOLING, new string[] { "HxStrengthen", "Dstrengthen" } }, { HxMessageCode.CHECK_EQUIP, new string[] { "HxCheckEquip", "Dcheck" } },
		{ HxMessageCode.GUILD_INFO, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_LIST, new string[] { "HxTong", "Dlist" } }, { HxMessageCode.GUILD_CREATE, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_APPLY, new string[] { "HxTong", "Dapply" } }, { HxMessageCode.GUILD_SALARY, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_NOTICE, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_KICK, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_LEADER, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_LEAVE, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_DISMISS, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_ANSWER, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_RECRUIT, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_SOUL, new string[] { "HxTong", "Dinfo" } },
		{ HxMessageCode.DOJO_SELECT, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.DOJO_RAISE, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.DOJO_CHALLENGE, new string[] { "HxTong", "Dchallenge" } },
		{ HxMessageCode.DOJO_HELP, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.DOJO_ASK, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.DOJO_REFUSE, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.GUILD_FLAG, new string[] { "HxTong", "Dinfo" } }, { HxMessageCode.DOJO_GENERAL, new string[] { "HxTong", "Dinfo" } },
		{ HxMessageCode.ESCORT_INFO, new string[] { "HxGangEscort", "Dinfo" } }, { HxMessageCode.ESCORT_JOIN, new string[] { "HxGangEscort", "Djoin" } }, { HxMessageCode.ESCORT_HIT, new string[] { "HxGangEscort", "Dinfo" } },
		{ HxMessageCode.ESCORT_FIGHT, new string[] { "HxGangEscort", "Dfight" } }, { HxMessageCode.ESCORT_CLEAR, new string[] { "HxGangEscort", "Dinfo" } },
		{ HxMessageCode.MONEYTREE_INFO, new string[] { "HxMoneyTree", "Dinfo" } }, { HxMessageCode.MONEYTREE_SHAKE, new string[] { "HxMoneyTree", "Dshake" } },
		{ HxMessageCode.ARENA_INFO, new string[] { "HxFireFighting", "Dinfo" } }, { HxMessageCode.ARENA_FIGHT, new string[] { "HxFireFighting", "Dfight" } }, { HxMessageCode.ARENA_RECEIVE, new string[] { "HxFireFighting", "Dinfo" } },
		{ HxMessageCode.ARENA_REPLAY, new string[] { "HxFireFighting", "Dreplay" } }, { HxMessageCode.CROSS_REPLAY, new string[] { "HxCrossWar", "Dreplay" } },
		{ HxMessageCode.CAMP_CHOOSE, new string[] { "HxSelectWarCamp", "Dchoose" } }, { HxMessageCode.CAMP_WAR, new string[] { "HxSelectWarCamp", "Dwar" } },
		{ HxMessageCode.MAIL_LIST, new string[] { "HxMail", "Dlist" } }, { HxMessageCode.MAIL_DELETE, new string[] { "HxMail", "Dlist" } },
		{ HxMessageCode.MAIL_READ, new string[] { "HxMail", "Dread" } }, { HxMessageCode.MAIL_TAKE, new string[] { "HxMail", "Dtake" } },
		{ HxMessageCode.MAIL_WRITE, new string[] { "HxMail", "Dwrite" } }, { HxMessageCode.CHAT_LIST, new string[] { "HxChat", "Dlines" } },
		{ HxMessageCode.CHAT_SEND, new string[] { "HxChat", "Dsay" } }, { HxMessageCode.CHAT_ROLE, new string[] { "HxChat", "Drole" } },
		{ HxMessageCode.FRIEND_LIST, new string[] { "HxChat", "Dfriends" } }, { HxMessageCode.FRIEND_ADD, new string[] { "HxChat", "DfriendAdded" } },
		{ HxMessageCode.FRIEND_DELETE, new string[] { "HxChat", "DfriendRemoved" } },
		{ HxMessageCode.TATTOO_INIT, new string[] { "HxTattoo", "DruneInit" } },
		{ HxMessageCode.TATTOO_TURN, new string[] { "HxTattoo", "Dturn" } },
		{ HxMessageCode.TATTOO_WEAR, new string[] { "HxTattoo", "Dbag" } },
		{ HxMessageCode.TATTOO_TAKEOFF, new string[] { "HxTattoo", "Dbag" } },
		{ HxMessageCode.TATTOO_CONVERT, new string[] { "HxTattoo", "Dconvert" } },
		{ HxMessageCode.TATTOO_UPGRADE, new string[] { "HxTattoo", "Dupgrade" } },
		{ HxMessageCode.TATTOO_BUY, new string[] { "HxTattoo", "Dbuy" } },
		{ HxMessageCode.GEM_INIT, new string[] { "HxGem", "DgemInit" } },
		{ HxMessageCode.GEM_INLAY, new string[] { "HxGem", "Dgems" } },
		{ HxMessageCode.GEM_TAKEOUT, new string[] { "HxGem", "Dgems" } },
		{ HxMessageCode.GEM_SELL, new string[] { "HxGem", "Dgems" } },
		{ HxMessageCode.GEM_REFINE, new string[] { "HxGem", "Drefine" } },
		{ HxMessageCode.DESTINY_INIT, new string[] { "HxTianMing", "Ddestiny" } },
		{ HxMessageCode.DESTINY_UPGRADE, new string[] { "HxTianMing", "Ddestiny" } },
		{ HxMessageCode.SOUL_INFO, new string[] { "HxDanSoul", "Dsouls" } },
		{ HxMessageCode.WING_LIST, new string[] { "HxWing", "DwingList" } },
		{ HxMessageCode.WING_UPGRADE, new string[] { "HxWing", "DwingChange" } },
		{ HxMessageCode.WING_INHERIT, new string[] { "HxWing", "DwingChange" } },
		{ HxMessageCode.LOYALTY_INFO, new string[] { "HxLoyalty", "Dmagic" } },
		{ HxMessageCode.LOYALTY_UPGRADE, new string[] { "HxLoyalty", "Dmagic" } },
		{ HxMessageCode.USER_INFO, new string[] { "HxRoleUser", "DuserInfo" } },
		{ HxMessageCode.USER_PURSE, new string[] { "HxRoleUser", "DrefreshPurse" } },
		{ HxMessageCode.TOY_INIT, new string[] { "HxToy", "DtoyInit" } },
		{ HxMessageCode.LEVELS_REWARD_INFO, new string[] { "HxGameLevelsReward", "Dinfo" } }, { HxMessageCode.LEVELS_REWARD_TAKE, new string[] { "HxGameLevelsReward", "Dtake" } },
		{ HxMessageCode.TOY_LOTTERY, new string[] { "HxToy", "Dlottery" } },
		{ HxMessageCode.TOY_CLEAN_LOTTERY, new string[] { "HxToy", "Dlottery" } },
		{ HxMessageCode.TOY_CALLHERO_INIT, new string[] { "HxToy", "DcallheroInit" } },
		{ HxMessageCode.TOY_CALLHERO, new string[] { "HxToy", "Dcallhero" } },
		{ HxMessageCode.TOY_ALCHEMY, new string[] { "HxToy", "DalchemyInit" } },
		{ HxMessageCode.TOY_COMPOSE, new string[] { "HxToy", "DcomposeDrug" } },
		{ HxMessageCode.TOY_SELL_SP, new string[] { "HxToy", "DsellPiece" } },
		{ HxMessageCode.MARKET_BUY, new string[] { "HxMarket", "Dbuy" } },
		{ HxMessageCode.DISCOUNT_LIST, new string[] { "HxDiscountShop", "DdiscountList" } },
		{ HxMessageCode.DISCOUNT_BUY, new string[] { "HxDiscountShop", "Dbuy" } },
		{ HxMessageCode.GROUPBUY_INFO, new string[] { "HxGroupBuy", "DgroupBuy" } },
		{ HxMessageCode.GROUPBUY_ACTIVE, new string[] { "HxGroupBuy", "DgroupBuy" } },
		{ HxMessageCode.GROUPBUY_BUY, new string[] { "HxGroupBuy", "DgroupBuy" } },
		{ HxMessageCode.GROUPBUY_RECEIVE, new string[] { "HxGroupBuy", "DgroupBuy" } },
		{ HxMessageCode.VIP_INFO, new string[] { "HxVip", "DvipInfo" } },
		{ HxMessageCode.PACK_LIST, new string[] { "HxRechargePackage", "Dpacks" } },
		{ HxMessageCode.PACK_TAKE, new string[] { "HxRechargePackage", "Dpacks" } },
		{ HxMessageCode.WHEEL_INFO, new string[] { "HxVipTable", "Dwheel" } },
		{ HxMessageCode.WHEEL_TURN, new string[] { "HxVipTable", "Dwheel" } },
		{ HxMessageCode.ONLINE_INFO, new string[] { "HxOnlineReward", "Donline" } },
		{ HxMessageCode.ONLINE_TAKE, new string[] { "HxOnlineReward", "Donline" } },
		{ HxMessageCode.POINTGIFT_INFO, new string[] { "HxPointGift", "Dgift" } },
		{ HxMessageCode.POINTGIFT_TAKE, new string[] { "HxPointGift", "Dgift" } },
		{ HxMessageCode.SERVICEPACK_TAB, new string[] { "HxServicePacks", "Dpacks" } },
		{ HxMessageCode.SERVICEPACK_TAKE, new string[] { "HxServicePacks", "Dpacks" } },
		{ HxMessageCode.DIAMOND_INFO, new string[] { "HxVipTable", "Dwheel" } },
		{ HxMessageCode.DIAMOND_TURN, new string[] { "HxVipTable", "Dwheel" } },
		{ HxMessageCode.U_UPDATE_QUALITY, new string[] { "HxPeopleProperty", "D_CodeQualityUp" } },
		{ HxMessageCode.U_UPDATE_STAR, new string[] { "HxPeopleProperty", "D_CodeStarUp" } },
		{ HxMessageCode.INIT_HEROTITLE, new string[] { "HxPeopleProperty", "DinitHeroTitle" } },
		{ HxMessageCode.ACTIVITE_HEROTITLE, new string[] { "HxPeopleProperty", "DactiviteHeroTitle" } },
		{ HxMessageCode.GET_STAR_REWARD, new string[] { "HxWorldMapControl", "DgetStarReward" } },
		{ HxMessageCode.USER_TOLLGATE_DATA, new string[] { "HxWorldMapControl", "DgetMapUserData" } },
		{ HxMessageCode.TOLLGATE_INFO, new string[] { "HxTollgateManager", "DtollgateInfo" } },
		{ HxMessageCode.U_SAVE_STORY_NODE, new string[] { "HxTollgateManager", "DsaveStory" } },
		{ HxMessageCode.TOLLGATE_PASS, new string[] { "HxDuplicate", "DfirstPass" } },
		{ HxMessageCode.HERO_LIST, new string[] { "Hx_Hero_HeroManager", "DheroList" } },
		{ HxMessageCode.BAG_LIST, new string[] { "HxBagControl", "DbagList" } },
		{ HxMessageCode.TASK_LIST, new string[] { "HxTaskList", "DtaskList" } },
		{ HxMessageCode.ACTIVITY_LIST, new string[] { "HxActivity", "Dlist" } }, { HxMessageCode.ACTIVITY_JOIN, new string[] { "HxActivity", "Djoin" } },
		{ HxMessageCode.DAILY_LIST, new string[] { "HxDaily", "Dlist" } }, { HxMessageCode.DAILY_REWARD, new string[] { "HxDaily", "Dreward" } }, { HxMessageCode.DAILY_QUICK, new string[] { "HxDaily", "Dquick" } },
		{ HxMessageCode.MISSION_LIST, new string[] { "HxMission", "Dlist" } }, { HxMessageCode.MISSION_REWARD, new string[] { "HxMission", "Dreward" } },
		{ HxMessageCode.LIMIT_LIST, new string[] { "HxLimitActivity", "Dlist" } }, { HxMessageCode.LIMIT_RECEIVE, new string[] { "HxLimitActivity", "Dreceive" } },
		{ HxMessageCode.QUIZ, new string[] { "HxAnswer", "Dinfo" } }, { HxMessageCode.QUIZ_ANSWER, new string[] { "HxAnswer", "Danswer" } },
		{ HxMessageCode.MAZE, new string[] { "HxMaze", "Dmaze" } }, { HxMessageCode.MAZE_MOVE, new string[] { "HxMaze", "Dmaze" } }, { HxMessageCode.MAZE_CLEAR, new string[] { "HxMaze", "Dmaze" } }, { HxMessageCode.MAZE_BUY, new string[] { "HxMaze", "Dmaze" } }, { HxMessageCode.MAZE_REWARD, new string[] { "HxMaze", "Dmaze" } },
		{ HxMessageCode.BATTLE, new string[] { "HxFighter", "Dfight" } },
		{ HxMessageCode.SWEEP_LIST, new string[] { "HxSweep", "DsweepList" } },
		{ HxMessageCode.SWEEP, new string[] { "HxSweep", "Dsweep" } },
		{ HxMessageCode.SWEEP_COOL, new string[] { "HxSweep", "DsweepCool" } },
		{ HxMessageCode.IDLE, new string[] { "HxHangUp", "Didle" } },
		{ HxMessageCode.IDLE_GAIN, new string[] { "HxHangUp", "DidleGain" } },
		{ HxMessageCode.IDLE_SPEED, new string[] { "HxHangUp", "DidleSpeed" } },
		{ HxMessageCode.GATHER_INFO, new string[] { "HxGatherHero", "DgatherInfo" } },
		{ HxMessageCode.BUY_HERO, new string[] { "HxGatherHero", "DbuyHero" } },
		{ HxMessageCode.GATHER_HERO, new string[] { "HxGatherHero", "DgatherHero" } },
		{ HxMessageCode.LINEUP_MOVE, new string[] { "HxLineupControl", "DlineupMove" } },
		{ HxMessageCode.YELL_WORDS, new string[] { "HxBattleArray", "DyellWords" } },
		{ HxMessageCode.STAGE_FIRST_PASS, new string[] { "HxBeforeBattlePrepare", "DfirstPass" } },
		{ HxMessageCode.STRENGTH_HERO, new string[] { "HxGatherHero", "DstrengthHero" } },
		{ HxMessageCode.POINT_INFO, new string[] { "HxPointHero", "Dstate" } },
		{ HxMessageCode.POINT_START, new string[] { "HxPointHero", "Dstate" } },
		{ HxMessageCode.POINT_CHANGE, new string[] { "HxPointHero", "Dstate" } },
		{ HxMessageCode.POINT_REWARD, new string[] { "HxPointHero", "Dstate" } },
		{ HxMessageCode.PERSON_INFO, new string[] { "HxSettingPage", "DpersonInfo" } }, { HxMessageCode.PERSON_BUY, new string[] { "HxSettingPage", "DpersonInfo" } },
		{ HxMessageCode.RANKING_LIST, new string[] { "HxRanking", "DrankingList" } },
		{ HxMessageCode.BOAT_INFO, new string[] { "HxBlackShop", "Dboat" } }, { HxMessageCode.BOAT_OPEN, new string[] { "HxBlackShop", "Dopen" } }, { HxMessageCode.BOAT_OFFERS, new string[] { "HxBlackShop", "Doffers" } },
		{ HxMessageCode.BOAT_REFRESH, new string[] { "HxBlackShop", "Doffers" } }, { HxMessageCode.BOAT_CHOOSE, new string[] { "HxBlackShop", "Dchoose" } }, { HxMessageCode.BOAT_SPEED, new string[] { "HxBlackShop", "Dspeed" } }, { HxMessageCode.BOAT_GAIN, new string[] { "HxBlackShop", "Dgain" } },
		{ HxMessageCode.SEA_INFO, new string[] { "HxBlackShop", "Dsea" } }, { HxMessageCode.SEA_REFRESH, new string[] { "HxBlackShop", "Dsea" } }, { HxMessageCode.PLUNDER, new string[] { "HxBlackShop", "Dplunder" } }, { HxMessageCode.BOAT_LOG, new string[] { "HxBlackShop", "Dlog" } },
		{ HxMessageCode.GRIP_INFO, new string[] { "HxGripServant", "Dgrip" } }, { HxMessageCode.GRIP_LIST, new string[] { "HxGripServant", "Dlist" } }, { HxMessageCode.GRIP_ACTION, new string[] { "HxGripServant", "Dgrip" } },
		{ HxMessageCode.WORLD_BOSS, new string[] { "HxBossBattle", "Dinfo" } }, { HxMessageCode.WORLD_BOSS_FIGHT, new string[] { "HxBossBattle", "Dfight" } }, { HxMessageCode.WORLD_BOSS_CLEAR, new string[] { "HxBossBattle", "Dinfo" } },
	};

	public HxMain()
	{
		// Each new HxMain replaces the static root, so the last one constructed is the one every
		// helper and output call reaches; HxMail.instance compares its saved root with this field
		// and builds a fresh mailbox when they differ, dropping the old one's mails and selection.
		HxMain.root = this;
	}

	/// <summary>
	/// The singleton of a module class (its static instance()), or null when the class is not built.
	/// </summary>
	public static object module(string name)
	{
		// Type.GetType with a bare name searches only the calling assembly and the core library,
		// and matches a type in the global namespace; "HxMail" yields the HxMail class, while a
		// class not compiled in yields null.
		Type type = Type.GetType(name);
		// Only a public static instance() taking no parameters qualifies; FlattenHierarchy lets
		// one declared on a base class count, and a class without such a method also ends in null.
		System.Reflection.MethodInfo get = type == null ? null : type.GetMethod("instance", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy, null, Type.EmptyTypes, null);
		// Invoking with a null target runs the static method, so the module's own instance()
		// decides whether a singleton is made or reused; every call to module() runs it again,
		// which also creates the singleton on first use.
		return get == null ? null : get.Invoke(null, null);
	}

	static object call(object o, string method, object arg)
	{
		// The method is called by name through the Haxe runtime's field hash; a null arg is sent
		// as no argument at all and any other value as the single argument, so every handler
		// reached here takes zero or one parameter.
		return Runtime.callField(o, method, Runtime.hash(method), arg == null ? new Array<object>() : new Array<object>(new object[] { arg }));
	}

	/// <summary>
	/// The event shape both ways: {EventType, EventNode, EventFrom, EventThingsName, EventParam}.
	/// </summary>
	public static DynamicObject evt(string from, string node, string thingsName, object param)
	{
		// A new object is built on each call, so an event handed out is never shared with a later
		// one.
		DynamicObject e = new DynamicObject();
		// EventType is always "click", whichever way the event travels.
		Reflect.setField(e, "EventType", "click");
		Reflect.setField(e, "EventNode", node);
		Reflect.setField(e, "EventFrom", from);
		Reflect.setField(e, "EventThingsName", thingsName);
		// The field is set even when param is null, so readers find EventParam present but empty.
		Reflect.setField(e, "EventParam", param);
		return e;
	}

	/// <summary>
	/// A module's answer to the screens: the event evt(from, node, thingsName, param) through event_out.
	/// </summary>
	public static void output(string from, string node, string thingsName, object param)
	{
		// Example: HxLoyalty calling output("HxLoyalty_Init", "Init", info) through its helper
		// adds the node "Loyalty" and becomes {EventType "click", EventNode "Loyalty", EventFrom
		// "HxLoyalty_Init", EventThingsName "Init", EventParam info}, handed to root's event_out.
		HxMain.root.event_out(HxMain.evt(from, node, thingsName, param));
	}

	/// <summary>
	/// An object of the name, value pairs given.
	/// </summary>
	public static DynamicObject obj(params object[] pairs)
	{
		DynamicObject o = new DynamicObject();
		// The arguments alternate name, value: obj("SelectNum", 0) gives {SelectNum: 0}. The loop
		// reads pairs[i + 1], so the count must be even, and each name is cast to string.
		for (int i = 0; i < pairs.Length; i += 2)
		{
			// A name given twice keeps the later value, since the field is simply set again.
			Reflect.setField(o, (string)pairs[i], pairs[i + 1]);
		}
		return o;
	}

	/// <summary>
	/// {account, userId, showWing}; runs before init, so it only keeps them.
	/// </summary>
	public virtual void Login_in(DynamicObject v)
	{
		// userId is read twice: as a string for the role's login record here, and converted to an
		// int for HxMessage.UserId below.
		HxRoleUser.instance().setLogin(Std.@string(Reflect.field(v, "account")), Std.@string(Reflect.field(v, "userId")));
		HxMessage.UserId = Runtime.toInt(Reflect.field(v, "userId"));
		// Kept exactly as received, with no conversion, for the title module to read later.
		this.showWing = Reflect.field(v, "showWing");
	}

	/// <summary>
	/// Starts the modules, opens the main scene's windows and asks the server for the role; the
	/// main scene fills in when that reply arrives (HxRoleUser.DuserInfo).
	/// </summary>
	public virtual void init()
	{
		HxLaucher.isGameInit = true;
		// Zeroes the loading locks so a count left from an earlier run cannot hold the overlay;
		// with every count at zero, the next Register shows the overlay again.
		HxLoading.reset();
		// The timer and window helpers are reset here too, before any module init below can
		// register with them.
		HxTimer.reset();
		HxCreate.reset();
		// These three get root assigned before their init runs, so their init can already reach
		// this HxMain; a class that is not built is skipped without a log.
		foreach (string name in new string[] { "HxToy", "HxPeopleProperty", "HxStoryManager" })
		{
			object m = HxMain.module(name);
			if (m != null)
			{
				Reflect.setField(m, "root", this);
				call(m, "init", null);
			}
		}
		// The guide view is not looked up as a singleton: a new object is made with its public
		// parameterless constructor, given root, and started through its capitalised Init.
		Type guideView = Type.GetType("HxNewGuideView");
		if (guideView != null)
		{
			object view = Activator.CreateInstance(guideView);
			Reflect.setField(view, "root", this);
			call(view, "Init", null);
		}
		// Called directly rather than through module(), so the main menu class must be in the
		// build for init to compile and run.
		HxMainMenu.instance().init();
		// These modules start in the listed order without root being assigned; HxMail's init, for
		// one, clears its open flag and asks the server for the mail list so the top bar's mail
		// light can be set.
		foreach (string name in new string[] { "Hx_Hero_HeroManager", "HxBagControl", "HxTollgateManager", "HxTaskList", "HxFighter", "HxMail", "HxMission" })
		{
			object m = HxMain.module(name);
			if (m != null)
			{
				call(m, "init", null);
			}
		}
		// The last step: the role request goes out only after every module above has had its init.
		HxRoleUser.instance().sendCodeUserInfo();
	}

	public virtual void every_frame()
	{
		// Each frame only advances HxTimer; nothing else here runs per frame.
		HxTimer.every_frame();
	}

	public virtual void event_in(object v)
	{
		string node = Std.@string(Reflect.field(v, "EventNode"));
		string from = Std.@string(Reflect.field(v, "EventFrom"));
		string[] open;
		// "Create" events go to HxCreate whatever their EventFrom, before either table is
		// consulted.
		if (node == "Create")
		{
			HxCreate.created(v);
		}
		else if (node == "Menu" && Menus.TryGetValue(from, out open) && HxMain.module(open[0]) != null)
		{
			// Only UIMenuPeopleProperty carries a third entry: "-1" is parsed to an int, so
			// HxPeopleProperty.MenuOpen(-1) runs, while other windows open with no argument.
			// module() runs twice here, once in the test and once for the call.
			call(HxMain.module(open[0]), open[1], open.Length > 2 ? (object)int.Parse(open[2]) : null);
		}
		else if (node != "Menu" && Nodes.ContainsKey(node) && HxMain.module(Nodes[node]) != null)
		{
			// The whole event goes to the module's event_in, e.g. EventNode "Loyalty" reaches
			// HxLoyalty.event_in. "Menu" is excluded from this branch, so a menu event whose
			// EventFrom is not in Menus is logged rather than sent on.
			call(HxMain.module(Nodes[node]), "event_in", v);
		}
		else
		{
			// Reached when the node is unlisted, the listed class is not built, or a Menu source
			// is unknown; the event is dropped after this line.
			HxMessageManager.print("HxMain: no module takes " + node + "/" + from + "/" + Std.@string(Reflect.field(v, "EventThingsName")));
		}
	}

	/// <summary>
	/// A reply {Code, ServerData:{code, content}}: ServerData goes to the handler of its code.
	/// </summary>
	public virtual void php_in(object v)
	{
		// Read as a string so it matches the HxMessageCode keys of Replies.
		string code = Std.@string(Reflect.field(v, "Code"));
		string[] handler;
		// Example: a MAIL_TAKE reply maps to HxMail and Dtake. An unknown code and a listed but
		// unbuilt module both leave m null.
		object m = Replies.TryGetValue(code, out handler) ? HxMain.module(handler[0]) : null;
		if (m == null)
		{
			HxMessageManager.print("HxMain: no handler for reply " + code);
			return;
		}
		// Only ServerData goes to the handler; Code itself is not forwarded, which is why several
		// codes can share one handler such as HxMail.Dlist.
		call(m, handler[1], Reflect.field(v, "ServerData"));
	}

	/// <summary>
	/// A read {EventThingsName: the request, EventParam: rows} goes to the DataReady of the request's
	/// Owner (set by HxDataManager); a request marked Rows gets the rows alone.
	/// </summary>
	public virtual void data_in(object v)
	{
		// EventThingsName carries the request object back rather than a name; its Owner field
		// names the module class that receives the rows.
		object req = Reflect.field(v, "EventThingsName");
		object m = HxMain.module(Std.@string(Reflect.field(req, "Owner")));
		if (m == null)
		{
			// The log names the request's Table so the unclaimed read can be identified.
			HxMessageManager.print("HxMain: no owner for data " + Std.@string(Reflect.field(req, "Table")));
			return;
		}
		// With Rows true only EventParam, the rows, is passed; otherwise DataReady gets the whole
		// event, request included.
		call(m, "DataReady", Runtime.eq(Reflect.field(req, "Rows"), true) ? Reflect.field(v, "EventParam") : v);
	}

	public virtual void event_out(object v)
	{
		// The cast needs a DynamicObject; evt always builds one, so every event sent through
		// output fits.
		this.MainMc.event_out((DynamicObject)v);
	}

	public virtual void event_out_asyn(object v)
	{
		// Delivery is deferred; HxMail's write uses this so its form, which starts a frame later,
		// still receives the recipient.
		this.MainMc.event_out_asyn((DynamicObject)v);
	}
}
