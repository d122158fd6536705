using System;

/// <summary>
/// Window ids, in the numbering the main menu's buttons use (2 = hero property, 3 = gather hero, ...);
/// the window manager builds each window by its id.
/// </summary>
public class HxWinIds : haxe.lang.HxObject
{
	public const int WIN_PeopleProperty = 2;
	public const int WIN_FireFight = 6;
	public const int WIN_HangUp = 8;
	public const int WIN_OnlineReward = 9;
	public const int WIN_Toy = 30;
	public const int WIN_GiftCommon = 220;
	public const int WIN_Market = 221;
	public const int WIN_Recharge = 222;
	public const int WIN_DiscountShop = 223;
	public const int WIN_GroupBuy = 224;
	public const int WIN_Vip = 225;
	public const int WIN_RechargePackage = 226;
	public const int WIN_VipTable = 227;
	public const int WIN_GameGift = 228;
	public const int WIN_ServicePacks = 229;
	public const int WIN_DiamondsTable = 230;
	public const int WIN_SenceDialogue = 90;
	public const int WIN_GameMenu = 91;
	public const int WIN_MainSceneTopInfo = 92;
	/// <summary>The main scene's new-feature panel.</summary>
	public const int WIN_NewMenu = 93;
	/// <summary>The new-feature pop of a new level.</summary>
	public const int WIN_NewSystem = 94;
	public const int WIN_GameLevels = 95;
	public const int WIN_MainTask = 96;
	public const int WIN_GatherHero = 180;
	public const int WIN_GatherBattleArray = 181;
	public const int WIN_BattleArray = 182;
	public const int WIN_BeforeBattlePrepare = 183;
	public const int WIN_StrengthHeroBattleArray = 184;
	public const int WIN_StrengthenHero_Succeed = 185;
	public const int WIN_PointHero = 186;
	public const int WIN_Mail = 100;
	public const int WIN_ChatPage = 101;
	/// <summary>The main scene's task list, with the way to the stages.</summary>
	public const int WIN_Mission = 200;
	/// <summary>The battle view (the fight scene; it stays once opened).</summary>
	public const int WIN_Fighter = 201;
	public const int WIN_Sweep = 202;
	/// <summary>Runes: the wheel, the bag, the shop; gems: inlay, refining; destiny; magic soul.</summary>
	public const int WIN_TattooTurntable = 140;
	public const int WIN_TattooBag = 141;
	public const int WIN_TattooShop = 142;
	public const int WIN_GemInlaid = 143;
	public const int WIN_GemWash = 144;
	public const int WIN_TianMing = 145;
	public const int WIN_DanSoul = 146;
	/// <summary>The guild: its pages, or the guild list to apply to.</summary>
	public const int WIN_Tong = 240;
	/// <summary>The guild escort's boat.</summary>
	public const int WIN_ChargeDart = 241;
	/// <summary>The money tree.</summary>
	public const int WIN_MoneyTree = 242;
	/// <summary>The camp war: choosing a camp, the war's panel.</summary>
	public const int WIN_SelectWarCamp = 243;
	public const int WIN_WarCamp = 244;
	/// <summary>The cross-server war.</summary>
	public const int WIN_CrossWar = 245;
	public const int WIN_Wing = 160;
	public const int WIN_Loyalty = 161;
	/// <summary>The bag (with strengthening) and the view of another role's equipment.</summary>
	public const int WIN_Bag = 120;
	public const int WIN_CheckEquip = 121;
	/// <summary>The activity hub and its pages.</summary>
	public const int WIN_ActivityCommon = 260;
	public const int WIN_EverydayActivity = 261;
	public const int WIN_Daily = 262;
	/// <summary>A task reward's effect (a view alone).</summary>
	public const int WIN_TaskRewardEffect = 263;
	public const int WIN_LimitActivity = 264;
	public const int WIN_BecomeStrong = 265;
	public const int WIN_Answer = 266;
	public const int WIN_Maze = 267;
	/// <summary>The zodiac (a view alone).</summary>
	public const int WIN_Zodiac = 268;
	/// <summary>Settings, rankings, the black-market boat.</summary>
	public const int WIN_SettingPage = 280;
	public const int WIN_Ranking = 281;
	public const int WIN_MainBoat = 282;
	/// <summary>The chapter's clearing rewards.</summary>
	public const int WIN_GameLevelsReward = 300;
	/// <summary>The description pop-up of a thing asked about (HxDes).</summary>
	public const int WIN_GameDes = 320;
	/// <summary>The world boss (a view alone; its number is the scene scripts' own, BossBattle's and the equipment view's).</summary>
	public const int WIN_BossBattle = 33;
}
