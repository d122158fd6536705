/*
 * Exercises the shop and reward screens by clicking named objects, then checks the in-process
 * server's Role record. Where the client keeps its own copy (HxRoleUser, HxBagControl), the test
 * also checks that copy against the server, so both sides must agree after each purchase. Most
 * tests open a window from the main menu, act, read the shown texts and close the window,
 * expecting the global ClickLayer.NowClickLayer back at 0. Paying is two steps: the client places
 * an order, and only Program.Server.MarkPaid credits it. The VIP, pack and wheel tests rely on
 * that step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The shops: the gift frame and its pages (market, toy, recharge, VIP), and the other reward screens.</summary>
public class ShopTests : GameTest
{
	/// <summary>
	/// Only objects active in the hierarchy count, so hidden copies of a list item stay out of
	/// lengths and indexes.
	/// </summary>
	static GameObject[] Active(string name) => Host.Objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();

	[Fact]
	public void TheMarketSellsItsGoodsByTypeAndNumber()
	{
		Role role = MainMenu();
		Play("click UIMenuMarket", "wait 0.3");
		Assert.NotNull(GameObject.Find("V_GiftCommon(Clone)"));
		// The gift frame raises the click layer to 1. Closing it must bring the layer back to 0.
		Assert.Equal(1, ClickLayer.NowClickLayer);
		// All the market table's goods, each at its item's gold price; a type shows its own.
		GameObject[] names = Active("Market_item_name_text");
		Assert.Equal(7, names.Length);
		Assert.Contains("Star stone 1", names[0].GetComponent<TextMesh>().text);
		Assert.Equal("2", Active("Market_item_price_text")[0].GetComponent<TextMesh>().text);
		Play("click Market_Drugs", "wait 0.2");
		Assert.Equal(3, Active("Market_item_name_text").Length);
		Assert.Contains("Growth pill 1", Active("Market_item_name_text")[0].GetComponent<TextMesh>().text);

		// Quick buy takes one; the details panel buys the number chosen, at that many times the price.
		int gold = role.gold, pills = role.bag.GetValueOrDefault("it:zizhi01");
		Click(Active("Market_buy_btn")[0]);
		// Quick buy of the first drug gives one pill for 10 gold.
		Assert.Equal((gold - 10, pills + 1), (role.gold, role.bag["it:zizhi01"]));
		Click(Active("Market_Item_pic")[0]);
		// The count starts at one: plus, plus, minus, plus gives 1+1+1-1+1 = 3, so the price is 3
		// × 10 = 30 gold.
		Play("click Market_Info_Plus", "click Market_Info_Plus", "click Market_Info_Reduction", "click Market_Info_Plus");
		Assert.Equal(("3", "30"), (Text("Market_Item_Info_nums_text"), Text("Market_Item_Info_prices_text")));
		Play("click Market_Info_Buy", "wait 0.2");
		// Both buys together cost 10 + 30 = 40 gold for 1 + 3 = 4 pills.
		Assert.Equal((gold - 40, pills + 4), (role.gold, role.bag["it:zizhi01"]));
		// The client's cached gold must match the server's after the buy.
		Assert.Equal(role.gold, HxRoleUser.instance().getgold());
		Assert.Null(GameObject.Find("V_MarketBuyInfo(Clone)"));

		// Too little gold: the shop's notice, and nothing bought.
		role.gold = 5;
		// Five gold is less than the 10 a pill costs, so the buy is refused and the pill count
		// stays at pills + 4.
		Click(Active("Market_buy_btn")[0]);
		Assert.Contains("钻石不足", Tip());
		Assert.Equal(pills + 4, role.bag["it:zizhi01"]);

		Play("click Gift_Close", "wait 0.1");
		Assert.Null(GameObject.Find("V_Market(Clone)"));
		Assert.Null(GameObject.Find("V_GiftCommon(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}
	[Fact]
	public void TheToyDrawsCallsHeroesBrewsAndSellsFragments()
	{
		Role role = MainMenu();
		Play("click UIGiftCommon", "wait 0.3");
		Assert.Equal(("10", "免费次数：5/5"), (Text("Lottery_Normal_costgold"), Text("Lottery_Normal_count")));

		// The free draw starts the cool-down; the next one pays copper to clear it; ten draws cost gold.
		// (The rewards show one each half second.)
		int gold = role.gold, copper = role.copper;
		Play("click Lottery_Normal_one", "wait 0.3");
		Assert.Equal("免费次数：4/5", Text("Lottery_Normal_count"));
		Assert.Equal("免费时间：00:10:00", Text("Lottery_Normal_time"));
		Assert.Single(Active("ToyItem_Name"));
		// Toy_RewardConfirm clears the reward panel before the next draw. The second single draw
		// shows a copper prompt instead of drawing at once.
		Play("wait 0.5", "click Toy_RewardConfirm", "click Lottery_Normal_one", "wait 0.1");
		Assert.Contains("500铜钱", Text("Lottery_TipsText"));
		// The 5.5 second wait gives the ten rewards, shown half a second apart, time to appear.
		// The asserted fall of 90 gold covers all three draws.
		Play("click Lottery_TipsConfirm", "wait 0.8", "click Toy_RewardConfirm", "click Lottery_Normal_ten", "click Lottery_TipsConfirm", "wait 5.5");
		Assert.Equal(10, Active("ToyItem_Name").Length);
		Assert.Equal(gold - 90, role.gold);
		Assert.Equal(role.gold, HxRoleUser.instance().getgold());
		// The advanced ten-draw is refused, and gold stays at gold - 90.
		Play("click Toy_RewardConfirm", "click Lottery_Advance_ten", "click Lottery_TipsConfirm", "wait 0.3");
		Assert.Contains("钻石不足", Tip());
		Assert.Equal(gold - 90, role.gold);

		// Twelve fragments call their hero (ten and its copper); the rest are sold.
		foreach (string sp in new[] { "it:sp101", "it:sp102", "it:sp103" })
			role.bag[sp] = 0;
		// The other fragment kinds were zeroed just above, so only sp102's twelve fill the list.
		role.bag["it:sp102"] = 12;
		copper = role.copper;
		Play("click Toy_CallHero", "wait 0.3");
		// The page on show starts at slot 30 (slots 0-29 hold the page before).
		M_ToyItem first = Host.Objects.Select(o => o.GetComponent<M_ToyItem>()).Where(m => m != null).ElementAt(30);
		// A count of 12 and index 0 confirm this slot is the first item of the page on show,
		// holding sp102.
		Assert.Equal(("12", 0), (first.Viewer.NumText.text, first.GetIndex()));
		Click(first.Viewer.ButtonMove.gameObject);
		Play("click CallHero_Yellow", "click CallHero_TipsConfirm", "wait 0.3");
		Assert.Contains(role.heroes, h => h.sampleId == "hero:102");
		Assert.NotNull(GameObject.Find("V_GetHeroEffect(Clone)"));
		Play("click GetHeroEffect_Confirm", "wait 0.1");
		// Calling took 10 of the 12 fragments and 2000 copper, leaving 12 - 10 = 2.
		Assert.Equal((2, copper - 2000), (role.bag["it:sp102"], role.copper));
		Play("click CallHero_Green");
		Click(first.Viewer.SellSelectBtn.gameObject);
		Play("click CallHero_Yellow", "wait 0.3");
		// The two fragments left sell for 100 copper in all, so copper ends 100 above its value
		// after the call.
		Assert.Equal((0, copper - 2000 + 100), (role.bag["it:sp102"], role.copper));

		// Brewing: five fragments of a quality make one star stone of it, for its copper.
		role.bag["it:sp101"] = 10;
		// stones comes from the server and known from the client's cache. The brew must raise both
		// by the same amount.
		int stones = role.bag["it:huobansp01"], known = HxBagControl.instance().getAmount("it:huobansp01");
		copper = role.copper;
		Play("click Toy_ComposeDrug", "wait 0.3", "click Drug_OneKey");
		// One-key brewing takes all ten sp101 fragments: 10 / 5 = 2 stones.
		Assert.Equal("2", Text("Drug_TipsNums"));
		Play("click Drug_TipsConfirm", "wait 0.3");
		// Each stone costs 100 copper of brewing: 2 × 100 = 200.
		Assert.Equal((0, stones + 2, copper - 200), (role.bag["it:sp101"], role.bag["it:huobansp01"], role.copper));
		Assert.Equal(known + 2, HxBagControl.instance().getAmount("it:huobansp01"));

		Play("click Gift_Close", "wait 0.1");
		Assert.Null(GameObject.Find("V_Toy(Clone)"));
		Assert.Null(GameObject.Find("V_GiftCommon(Clone)"));
	}
	[Fact]
	public void TheGiftFramesTabsSwapItsPages()
	{
		MainMenu();
		Play("click UIGiftCommon", "wait 0.3", "click Gift_Prop", "wait 0.3");
		// Tabs swap the page inside the frame, so only one of the toy and market pages exists at a
		// time.
		Assert.Null(GameObject.Find("V_Toy(Clone)"));
		Assert.NotNull(GameObject.Find("V_Market(Clone)"));
		Play("click Gift_Toy", "wait 0.3");
		Assert.Null(GameObject.Find("V_Market(Clone)"));
		Assert.NotNull(GameObject.Find("V_Toy(Clone)"));
		Play("click Gift_Close", "wait 0.1");
		Assert.Null(GameObject.Find("V_Toy(Clone)"));
		Assert.Null(GameObject.Find("V_GiftCommon(Clone)"));
		// Opened again, the frame comes back with its page.
		Play("click UIMenuMarket", "wait 0.3");
		// Opened from the market menu button, the frame comes back with the market page.
		Assert.NotNull(GameObject.Find("V_GiftCommon(Clone)"));
		Assert.NotNull(GameObject.Find("V_Market(Clone)"));
	}
	[Fact]
	public void ARechargeIsOrderedButNothingIsCreditedUntilPaid()
	{
		Role role = MainMenu();
		// asked counts the payment requests the platform already holds, so Skip leaves only this
		// test's request.
		int gold = role.gold, asked = Bonjour.Orders.Count;
		Play("click ChargeButton", "wait 0.3");
		Assert.NotNull(GameObject.Find("V_GiftCommon(Clone)"));
		Play("click Recharge_30", "wait 0.5");
		// The order for 300 diamonds is on the server, and the platform was asked to pay it; it stays unpaid.
		string order = role.orders.Single(o => o.Value == 300).Key;
		haxe.lang.DynamicObject pay = Bonjour.Orders.Skip(asked).Single();
		// The request is a Haxe dynamic object, read with Reflect. Its goods carry the server's
		// order id and the 300 diamonds, and paid is false.
		Assert.Equal((order, 300, false), ((string)Reflect.field(Reflect.field(pay, "goods"), "orderId"), haxe.lang.Runtime.toInt(Reflect.field(Reflect.field(pay, "goods"), "nums")), (bool)Reflect.field(pay, "paid")));
		Assert.Equal((gold, 0), (role.gold, role.paid));
		// Only a payment credits it.
		Assert.True(Program.Server.MarkPaid(order));
		Assert.Equal((gold + 300, 300), (role.gold, role.paid));
		Assert.False(Program.Server.MarkPaid(order));
		Play("click Gift_Close", "wait 0.1");
		Assert.Null(GameObject.Find("V_Recharge(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}
	[Fact]
	public void TheDiscountShopSellsTodaysGoodsWhileTheyLast()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5", "click Activity_Tab_DiscountShop", "wait 0.5");
		Assert.Equal(3, Active("Discount_nameText").Length);
		Assert.Equal(("Growth pill 2", "20", "12", "5", "倒计时：永久"), (Text("Discount_nameText"), Text("Discount_priceText"), Text("Discount_discountText"), Text("Discount_numText"), Text("Discount_timeText")));
		int gold = role.gold;
		// One plus two presses buys 3 at the shown 12 rather than the listed 20: 3 × 12 = 36 gold,
		// and 5 - 3 = 2 remain.
		Play("click Discount_Buy", "click Discount_Plus", "click Discount_Plus", "click Discount_InfoSure", "wait 0.3");
		Assert.Equal((gold - 36, 3, "2"), (role.gold, role.bag["it:zizhi02"], Text("Discount_numText")));
		// Asking for 3 again with only 2 left is refused, and no gold is taken.
		Play("click Discount_Buy", "click Discount_Plus", "click Discount_Plus", "click Discount_InfoSure", "wait 0.3");
		Assert.Contains("数量不够", Tip());
		Assert.Equal(gold - 36, role.gold);
		Play("click Activity_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_DiscountStore(Clone)"));
		Assert.Null(GameObject.Find("V_ActivityCommon(Clone)"));
	}
	[Fact]
	public void AGroupBuysPriceFallsWithItsBuyersAndRefundsTheDifference()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5", "click Activity_Tab_GroupBuy", "wait 0.5");
		Assert.Equal(2, Active("GroupBuyItem_name_text").Length);
		Assert.Contains("Navigator", Text("GroupBuyItem_name_text"));
		Assert.Equal("60", Text("GroupBuyItem_Text_Price"));
		Assert.Contains("激 活", Text("GroupBuyItem_Text_BuyTf"));
		// Joining, then buying after the tip: the hero is the role's, and the next buyer's price falls.
		Click(Active("GroupBuyItem_Button_Buy")[0]);
		Assert.Contains("购 买", Text("GroupBuyItem_Text_BuyTf"));
		Click(Active("GroupBuyItem_Button_Buy")[0]);
		Assert.Contains("60钻石", Colour("GroupBuyHero_Content"));
		int gold = role.gold;
		Play("click GroupBuyHero_Button_Confirm", "wait 0.3");
		Assert.Equal(gold - 60, role.gold);
		Assert.Contains(role.heroes, h => h.sampleId == "hero:102");
		// With one buyer in, the next buyer's price drops from 60 to 55, and the role heads the
		// ranking.
		Assert.Equal("55", Text("GroupBuyItem_Text_Price"));
		Assert.Equal(role.nickname, Text("GroupBuy_RankOne/Name"));
		Assert.NotNull(Hx_Hero_HeroManager.instance().getHeroByProtoId("hero:102"));
		// Another player buys it at 55: the difference is the role's to take.
		Role other = new Role { id = 2, user_id = 2, area = role.area, nickname = "other" };
		other.groupBuys["hero:102"] = 55;
		Program.Server.Roles.Add(other);
		// Switching tabs away and back reloads the group buy from the server.
		Play("click Activity_Tab_DiscountShop", "wait 0.5", "click Activity_Tab_GroupBuy", "wait 0.5");
		// The role paid 60 and the price is now 55, so 60 - 55 = 5 is the role's to take back.
		Assert.Equal("5", Text("GroupBuy_CurGold"));
		Play("click GroupBuy_Button_Receive", "wait 0.3");
		// After receiving, gold is gold - 60 + 5 = gold - 55. Nothing is left pending, and the
		// total taken back is 5.
		Assert.Equal((gold - 55, "0", "5"), (role.gold, Text("GroupBuy_CurGold"), Text("GroupBuy_AllGold")));
		Play("click GroupBuy_Explain_Button", "wait 0.1", "click GroupBuyExplain_Close", "wait 0.1", "click Activity_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_GroupBuy(Clone)"));
	}
	[Fact]
	public void TheVipLevelFollowsWhatTheRoleHasPaid()
	{
		Role role = MainMenu();
		Play("click Vip", "wait 0.3");
		// Before any payment: VIP 0, nothing paid, and 100 needed for the first level.
		Assert.Equal(("0", "0钻石", "0/100"), (Text("Vip_Gradetext"), Text("Vip_Goldtext"), Text("Vip_FrameText")));
		// Charging goes to the recharge page; a paid order raises the level.
		Play("click Vip_charge0", "wait 0.3");
		Assert.Null(GameObject.Find("V_Vip(Clone)"));
		Play("click Recharge_10", "wait 0.5");
		// Recharge_10 places a single order; paying it credits 100 diamonds.
		Assert.True(Program.Server.MarkPaid(role.orders.Keys.Single()));
		Play("click Gift_Vip", "wait 0.3");
		// A payment of 100 reaches VIP 1. The next threshold is 500, so 500 - 100 = 400 remain.
		Assert.Equal(("1", "100钻石", "100/500", "400"), (Text("Vip_Gradetext"), Text("Vip_Goldtext"), Text("Vip_FrameText"), Text("Vip_GoldText2")));
		Assert.Equal(1, role.vip);
		Play("click Gift_Close", "wait 0.1");
		Assert.Null(GameObject.Find("V_Vip(Clone)"));
	}
	[Fact]
	public void APaidPackageIsTakenOnceTheRoleHasPaidForIt()
	{
		Role role = MainMenu();
		Play("click UIGiftCommon", "wait 0.3", "click Gift_FirstCharge", "wait 0.3");
		Assert.Equal("马上充值", Text("Pack_Button0/Text"));
		// Not paid yet: its button goes to recharge; once an order is paid, it is taken, once.
		Click(GameObject.Find("Pack_Button0"));
		Assert.NotNull(GameObject.Find("V_Recharge(Clone)"));
		Play("click Recharge_10", "wait 0.5");
		Assert.True(Program.Server.MarkPaid(role.orders.Keys.Single()));
		int copper = role.copper;
		Play("click Gift_FirstCharge", "wait 0.3");
		// After one paid order the first pack can be taken, while the second still asks for a
		// payment.
		Assert.Equal(("立即领取", "马上充值"), (Text("Pack_Button0/Text"), Text("Pack_Button1/Text")));
		Click(GameObject.Find("Pack_Button0"));
		// Taking the pack gives 10000 copper and 10 sp102 fragments, and the client's copper
		// follows.
		Assert.Equal((copper + 10000, 10), (role.copper, role.bag["it:sp102"]));
		Assert.Equal(role.copper, HxRoleUser.instance().getcopper());
		Click(GameObject.Find("Pack_Button1"));
		Assert.NotNull(GameObject.Find("V_Recharge(Clone)"));
		Assert.Contains(role.packsTaken, p => p == "pack:1");
	}
	[Fact]
	public void TheVipWheelTurnsOnceADayForEachVipLevel()
	{
		Role role = MainMenu();
		// The wheel's menu button is picked by its window id, 77, and its viewer object is the one
		// clicked.
		GameObject wheel = Host.Objects.Select(o => o.GetComponent<M_GameMenu_Btn>()).Single(b => b != null && b.Win_id == 77).Viewer.gameObject;
		// Without VIP the wheel shows the VIP panel.
		Click(wheel);
		Assert.Equal("免费次数：0", Text("VipTable_Free"));
		// Without VIP the wheel shows its VIP panel at z 8 and lifts the click layer to 2.
		Assert.Equal(new Vector3(0, 0, 8), GameObject.Find("VipTable_Vip").transform.localPosition);
		Assert.Equal(2, ClickLayer.NowClickLayer);
		// VIP 1 (100 diamonds paid): one turn today; it lands on the server's reward, which the role gets.
		Play("click VipTable_VipClose", "wait 0.1", "click ChargeButton", "wait 0.3", "click Recharge_10", "wait 0.5");
		// Paying the 100 diamond order makes the role VIP 1, which is worth one turn a day.
		Assert.True(Program.Server.MarkPaid(role.orders.Keys.Single()));
		Play("click Gift_Close", "wait 0.1");
		Click(wheel);
		Assert.Equal("免费次数：1", Text("VipTable_Free"));
		// The prize may be copper, items or gold, so all three are noted, and a rise in any one is
		// enough.
		int copper = role.copper, items = role.bag.Values.Sum(), gold = role.gold;
		// Three seconds let the spin land and show its tip; three more pass before the count and
		// the log are read.
		Play("click VipTable_Turn", "wait 3");
		Assert.Contains("恭喜你获得", Tip());
		Play("wait 3");
		Assert.Equal("免费次数：0", Text("VipTable_Free"));
		Assert.True(role.copper > copper || role.bag.Values.Sum() > items || role.gold > gold);
		Assert.Contains(role.nickname, Colour("VipTable_LogText"));
		Play("click VipTable_Turn", "wait 0.3");
		Assert.Contains("没有活动", Tip());
		Play("click VipTable_Close", "wait 0.1");
		Assert.Null(GameObject.Find("V_VipTable(Clone)"));
	}
	[Fact]
	public void OnlineRewardsComeWithTimeOnlineAndDaysLoggedIn()
	{
		Role role = MainMenu();
		Play("click UIOnlineReward", "wait 0.3");
		Assert.Equal("1", Text("Online_Days"));
		// The ten-minute countdown may already have ticked a few seconds, so 09:xx is accepted as
		// well.
		Assert.Matches(@"^00:(10:00|09:\d\d)$", Text("Online_Time"));
		Assert.Equal(6, Active("Online_Gain").Length);
		// The first day's reward is reached; the ten minutes online one is not yet, and cannot be pressed.
		GameObject[] gains = Active("Online_Gain");
		// The first day's reward, gains[3], is on click layer 1 and can be pressed. The ten-minute
		// one, gains[0], is on layer 0.
		Assert.Equal((0, 1), (gains[0].GetComponent<GuiButtonWithEvent>().MyClickLayer, gains[3].GetComponent<GuiButtonWithEvent>().MyClickLayer));
		int copper = role.copper;
		Click(gains[3]);
		// The day's reward pays 2000 copper and is recorded as days:1.
		Assert.Equal(copper + 2000, role.copper);
		Assert.Contains("days:1", role.onlineTaken);
		// Ten minutes later the online one is reached too.
		role.logintime -= 600;
		Play("click Online_Close", "wait 0.1", "click UIOnlineReward", "wait 0.3");
		Click(Active("Online_Gain")[0]);
		// The online reward adds 1000, for 2000 + 1000 = 3000 above the start.
		Assert.Equal(copper + 3000, role.copper);
		Assert.Equal(role.copper, HxRoleUser.instance().getcopper());
		Play("click Online_Close", "wait 0.1");
		Assert.Null(GameObject.Find("V_OnlineReward(Clone)"));
	}
	[Fact]
	public void ALevelGiftPopsUpWhenItsLevelIsReachedAndIsTakenOnce()
	{
		// The role 20 experience short of level 2: stage 1's 80 takes it there, and its gift pops up with its three rewards.
		Role role = WorldMapTests.OpenMap(r => r.exp = 20);
		Assert.Null(GameObject.Find("V_GameGift(Clone)"));
		WorldMapTests.WinFirstStage();
		// Half a second lets the level check open the gift.
		Host.Run(0.5f);
		Assert.NotNull(GameObject.Find("V_GameGift(Clone)"));
		// The gift window lifts the click layer to 5; taking the gift brings it back to 0.
		Assert.Equal(5, ClickLayer.NowClickLayer);
		Assert.Equal(-0.49455f, GameObject.Find("Gift_Pro2").transform.localPosition.y, 3);
		Play("click Gift_Pic1", "wait 0.1");
		Assert.Contains("Star stone 1x3", Tip());
		int copper = role.copper, stones = role.bag["it:huobansp01"];
		// Three seconds let the gift hand out 3000 copper and 3 star stones and then close.
		Play("click Gift_Sure", "wait 3");
		Assert.Equal((copper + 3000, stones + 3), (role.copper, role.bag["it:huobansp01"]));
		// Level 2 is recorded as taken, so the check below finds nothing to show.
		Assert.Contains(2, role.pointGifts);
		Assert.Null(GameObject.Find("V_GameGift(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
		// Taken: it does not come back.
		HxPointGift.instance().check();
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("V_GameGift(Clone)"));
	}
	[Fact]
	public void OpenServerPacksComeByDaysFromJoiningAndByVip()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5", "click Activity_Tab_ServicePacks", "wait 0.5");
		Assert.Equal(("Celebration", "VIP"), (Text("SP_Type0/Text"), Text("SP_Type1/Text")));
		// The celebration gift of the first days is due; taken, it is past.
		int copper = role.copper;
		// The celebration gift pays 5000 copper, and once taken its button drops to layer 0.
		Play("click SP_Gain", "wait 0.5");
		Assert.Equal(copper + 5000, role.copper);
		Assert.Equal(0, GameObject.Find("SP_Gain").GetComponent<GuiButtonWithEvent>().MyClickLayer);
		// The VIP gifts need VIP levels; day 2's gift comes tomorrow.
		Play("click SP_Type1", "wait 0.3");
		Assert.Equal(new[] { "VIP1", "VIP2", "VIP3" }, Active("SP_Request").Select(o => o.GetComponent<TextMesh>().text));
		// The role has no VIP, so every VIP row's button is on layer 0.
		Assert.All(Active("SP_RowGain"), b => Assert.Equal(0, b.GetComponent<GuiButtonWithEvent>().MyClickLayer));
		Play("click SP_Tab1", "wait 0.5");
		Assert.Equal("Day 2", Text("SP_Type0/Text"));
		// Day 2's gift is not yet due, so its button is on layer 0 as well.
		Assert.Equal(0, GameObject.Find("SP_Gain").GetComponent<GuiButtonWithEvent>().MyClickLayer);
		Play("click Activity_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_ServicePacks(Clone)"));
	}
	[Fact]
	public void TheDiamondsTableTurnsForItsGold()
	{
		Role role = MainMenu();
		// The diamonds table is reached through the menu button with window id 78.
		Click(Host.Objects.Select(o => o.GetComponent<M_GameMenu_Btn>()).Single(b => b != null && b.Win_id == 78).Viewer.gameObject);
		Assert.NotNull(GameObject.Find("V_DiamondsTable(Clone)"));
		int gold = role.gold;
		Play("click Diamonds_Turn", "wait 3");
		Assert.Contains("恭喜你获得", Tip());
		// The bounds allow a cost of 10 gold and a win of 0 to 15 back, so gold lands between gold
		// - 10 and gold + 5.
		Assert.True(role.gold <= gold - 10 + 15 && role.gold >= gold - 10);
		Assert.Equal(role.gold, HxRoleUser.instance().getgold());
		role.gold = 5;
		// After the first spin has finished, a turn with only 5 gold is refused with a tip.
		Play("wait 3", "click Diamonds_Turn", "wait 0.3");
		Assert.Contains("钻石不足", Tip());
		Play("click Diamonds_Close", "wait 0.1");
		Assert.Null(GameObject.Find("V_DiamondsTable(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}
}
