using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The rune jobs (wheel, bag, shop), gems (inlay, refining), destiny and magic soul.</summary>
public class TattooGemTests : GameTest
{
	[Fact]
	public void TheRuneWheelTurnsForItsCostAndPutsTheRunesInTheBag()
	{
		Role role = MainMenu(10);
		role.copper = 50000;
		Menu(14);
		Assert.Equal(1, ClickLayer.NowClickLayer);
		Assert.Equal(("1000贝里", "0"), (Colour("TurnCost"), Colour("TurnPoints")));
		Assert.Contains(role.copper.ToString(), Text("TurnCopper"));

		// One turn: the copper goes, the rune lands in the bag, the wheel runs to its slot and stops.
		int copper = role.copper;
		Play("click TurnBtn", "wait 8");
		Assert.Equal((copper - 1000, 1, 1), (role.copper, role.runes.Count, role.runePoints));
		Assert.Equal("1", Colour("TurnPoints"));

		// Ten turns: the get pop names the ten runes.
		Play("click TurnTenBtn", "click TurnBtn", "wait 8");
		Assert.Equal(11, role.runes.Count);
		Assert.Equal(10, Colour("TurnGetText").Split(',').Length);
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Play("click TurnGetHideBtn", "wait 0.2");
		Assert.Equal(1, ClickLayer.NowClickLayer);

		// Not enough copper: the server's tip, nothing spent.
		role.copper = 500;
		Play("click TurnBtn", "wait 0.3");
		Assert.Contains("贝里不足", Tip());
		Assert.Equal(11, role.runes.Count);
		Play("click TurnHideBtn", "wait 0.2");
		Assert.Null(GameObject.Find("V_TattooTurntable(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	static string Prop(RuneRecord rune) => Program.Server.Row("tattoo", rune.sampleId)["prop"].ToString();

	[Fact]
	public void TheRuneBagWearsTakesOffTurnsRunesIntoPowerAndUpgrades()
	{
		Role role = MainMenu(20);
		role.copper = 50000;
		Menu(14);
		Play("click TurnTenBtn", "click TurnBtn", "wait 8", "click TurnGetHideBtn", "click TurnBagBtn", "wait 0.3");
		V_TattooBagItem[] items = Host.Objects.Select(o => o.GetComponent<V_TattooBagItem>()).Where(v => v != null && v.gameObject.activeInHierarchy).ToArray();
		Assert.Equal(10, items.Count(i => i.NameText.text != ""));
		Assert.Equal("当前可使用0符力", Text("TbPower").Substring(Text("TbPower").IndexOf('>') + 1).Split('<')[0]);

		// A rune of the bag worn by the hero shown (the role's): its property adds to the hero's.
		RuneRecord first = role.runes[0];
		string attack = Text("TbHeroAttack");
		Click(items[0].gameObject);
		Assert.Contains(Prop(first), Colour("TbInfoText"));
		Click(GameObject.Find("TbEquipBtn"));
		Assert.Equal((role.user_id + "hero:role" + role.sex, 0), (first.hero, first.slot));
		Assert.Equal(9, items.Count(i => i.NameText.text != ""));

		// A second rune of the same property: the server's tip, nothing worn.
		int same = role.runes.Where(r => r.hero == null).ToList().FindIndex(r => Prop(r) == Prop(first));
		Click(items[same].gameObject);
		Click(GameObject.Find("TbEquipBtn"));
		Assert.Contains("已装备同类符文", Tip());
		Assert.Single(role.runes, r => r.hero != null);

		// Taken off from its slot.
		Click(GameObject.Find("TbSlot0"));
		Click(GameObject.Find("TbEquipBtn"));
		Assert.Null(first.hero);

		// Two runes turned into rune power in the turning pop.
		Click(GameObject.Find("TbTurnBtn"));
		Click(items[1].gameObject);
		Click(items[2].gameObject);
		Click(GameObject.Find("TbTurnBtn"));
		Assert.Contains("符力", Text("TbCombineText"));
		Click(GameObject.Find("TbCombineOk"));
		Assert.Equal((8, 20), (role.runes.Count, role.runePower));

		// Worn again, it can be upgraded with the power.
		Click(items[0].gameObject);
		Click(GameObject.Find("TbEquipBtn"));
		Click(GameObject.Find("TbSlot0"));
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Click(GameObject.Find("TbUpgradeOk"));
		Assert.Equal((2, 0), (role.runes.First(r => r.hero != null).level, role.runePower));

		// Closing goes back to the wheel.
		Click(GameObject.Find("TbHideBtn"));
		Assert.Null(GameObject.Find("V_TattooBag(Clone)"));
		Assert.Equal((1, 14), (ClickLayer.NowClickLayer, Und3WindowId.Get_WIN_id()));
	}

	[Fact]
	public void TheRuneShopSellsANumberOfARuneForGoldOrPoints()
	{
		Role role = MainMenu(10);
		Menu(14);
		Play("click TurnStoreBtn", "wait 0.3");
		V_TattooShopItem[] items = Host.Objects.Select(o => o.GetComponent<V_TattooShopItem>()).Where(v => v != null && v.gameObject.activeInHierarchy).ToArray();
		Assert.Equal(12, items.Count(i => i.NameText.text != ""));
		Assert.Contains("日耀积分:" + role.gold, Text("TsOwn"));

		// Three of the first rune (quality 2, 20 gold each).
		Click(items[0].ExchangeButtonMove.gameObject);
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Play("click TsBuyPlus", "click TsBuyPlus", "click TsBuyPlus", "click TsBuyMinus");
		Assert.Contains(">60<", Text("TsBuyPrice"));
		Play("click TsBuyBtn", "wait 0.3");
		Assert.Equal((40, 3, 1), (role.gold, role.runes.Count, ClickLayer.NowClickLayer));
		Assert.Contains("日耀积分:40", Text("TsOwn"));

		// Not enough gold: the tip, nothing bought.
		Click(items[0].ExchangeButtonMove.gameObject);
		Play("click TsBuyPlus", "click TsBuyPlus", "click TsBuyBtn", "wait 0.3");
		Assert.Contains("钻石不足", Tip());
		Assert.Equal((40, 3), (role.gold, role.runes.Count));
		Play("click TsBuyHide", "click TsTag2", "wait 0.2");
		Assert.Contains("月耀积分:0", Text("TsOwn"));

		Play("click TsHideBtn", "wait 0.2");
		Assert.Null(GameObject.Find("V_TattooShop(Clone)"));
		Assert.Equal((1, 14), (ClickLayer.NowClickLayer, Und3WindowId.Get_WIN_id()));
	}

	static GameObject[] Named(string prefix) => Host.Objects.Where(o => o.name.StartsWith(prefix) && o.activeInHierarchy && o.transform.position.z > -1000).ToArray();

	[Fact]
	public void GemsGoIntoTheHerosEquipmentComeOutAndAreSold()
	{
		Role role = MainMenu(20);
		Menu(32);
		Play("click GemCloseBtn", "wait 0.2");
		// The role's hero wears the sword (as the bag's wearing does).
		role.equips[0].hero = role.user_id + "hero:role" + role.sex;
		Menu(32);
		Assert.Contains("4/48", Text("GemBagContent"));
		Assert.Equal(role.nickname, Text("GemRoleName"));

		// Bag gems clicked go into the sword's sockets; a second of a property is refused with the server's tip.
		Click(Named("GemInlaid_Gem0")[0].transform.Find("GemBgBox").gameObject);
		Assert.Equal((role.equips[0].uid, 1), (role.gems[0].equip, role.gems[0].loc));
		Assert.Contains("3/48", Text("GemBagContent"));
		Click(Named("GemInlaid_Gem0")[0].transform.Find("GemBgBox").gameObject);
		Click(Named("GemInlaid_Gem0")[0].transform.Find("GemBgBox").gameObject);
		Assert.Contains("已镶嵌同类宝石", Tip());
		Assert.Equal(2, role.gems.Count(g => g.equip != null));
		Assert.Equal(new[] { "Attack+10", "Health+80" }, Named("GemInlaidItem").Select(o => o.transform.Find("GemInlaid_Inlay_In_Center_Text").GetComponent<TextMesh>().text).OrderBy(t => t));

		// An inlaid gem clicked comes out.
		Click(Named("GemInlaidItem").First(o => o.transform.Find("GemInlaid_Inlay_In_Center_Text").GetComponent<TextMesh>().text == "Health+80").transform.Find("GemBgBox").gameObject);
		Assert.Null(role.gems[0].equip);

		// Held and dropped on the sword, it goes back in.
		Host.Press(Named("GemInlaid_Gem0")[0].transform.Find("GemBgBox").gameObject);
		Play("wait 0.5", "release GemEquipCenter", "wait 0.3");
		Assert.Equal(role.equips[0].uid, role.gems[0].equip);

		// Selling: marked bag gems go for their price (the second attack gem, 1000).
		int copper = role.copper;
		Play("click GemSellBtn", "wait 0.2");
		Click(Named("GemInlaid_Gem0")[0].transform.Find("GemBgBox").gameObject);
		Play("click GemSellBtn", "wait 0.3");
		Assert.Equal((3, copper + 1000), (role.gems.Count, role.copper));
		Play("click GemCloseBtn", "wait 0.2");
		Assert.Null(GameObject.Find("V_GemInlaid(Clone)"));
	}

	[Fact]
	public void RefiningRollsAGemForCopperOrGoldWithItsTalismans()
	{
		Role role = MainMenu(20);
		Menu(32);
		Play("click GemRefineBtn", "wait 0.3");
		Assert.Null(GameObject.Find("V_GemInlaid(Clone)"));
		Play("click GwWashBtn", "wait 0.2");
		Assert.Contains("请选择宝石", Tip());

		// The gem chosen shows its range and cost; a refining with the first talisman spends copper and one talisman.
		Click(Named("GwItem")[0]);
		Assert.Contains("Health gem 1", Text("GwInfoName"));
		Assert.Contains(">40-160<", Text("GwInfoScope"));
		int copper = role.copper;
		Play("click GwLock1", "click GwWashBtn", "wait 1.5");
		GemRecord gem = role.gems[0];
		Assert.Equal((copper - 1000, 2), (role.copper, role.talismans[0]));
		Assert.InRange(gem.value, 40, 160);
		Assert.Contains(">" + gem.value + "<", Text("GwInfoValue"));

		// A talisman the role has none of: the server's tip.
		Play("click GwLock5", "click GwWashBtn", "wait 0.3");
		Assert.Contains("符不足", Tip());

		// For gold the value never drops.
		int value = gem.value, gold = role.gold;
		Play("click GwLock0", "click GwUseGoldBtn", "click GwWashBtn", "wait 1.5");
		Assert.True(gem.value >= value);
		Assert.Equal(gold - 10, role.gold);
		Play("click GwInlaidBtn", "wait 0.3");
		Assert.Null(GameObject.Find("V_GemWash(Clone)"));
		Assert.NotNull(GameObject.Find("V_GemInlaid(Clone)"));
	}

	[Fact]
	public void DestinyTakesPillsRisesInLevelAndRaisesTheGems()
	{
		Role role = MainMenu(20);
		Menu(32);
		Play("click GemDestinyBtn", "wait 0.3");
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Assert.Equal(("0/50", "10"), (Text("TmProgressText"), Text("TmCurValue")));
		Play("click TmUpgradeBtn", "wait 0.2");
		Assert.Contains("请选择天命丹数量", Tip());

		// Six pills: level 1, with 10 over towards the next.
		Play("click TmPlusBtn", "click TmPlusBtn", "click TmPlusBtn", "click TmPlusBtn", "click TmPlusBtn", "click TmPlusBtn", "click TmUpgradeBtn", "wait 0.3");
		Assert.Equal((1, 10, 4), (role.destiny, role.destinyProgress, role.destinyPills));
		Assert.Equal("10/100", Text("TmProgressText"));

		// Closed, the gem window shows its gems 5% up.
		Play("click TmCloseBtn", "wait 0.3");
		Assert.Null(GameObject.Find("V_TianMing(Clone)"));
		Assert.Equal(1, ClickLayer.NowClickLayer);
		Assert.Equal("Health+84", Named("GemInlaid_Gem0")[0].transform.Find("GemItemText").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TheMagicSoulsShowTheirShareOfTheMagicStrengthAndTheirTips()
	{
		Role role = MainMenu(25);
		// The magic strength as its window left it: level 2 and 30 over, 180 in all.
		(role.magicLevel, role.magicExp) = (2, 30);
		Play("click UIMenuPeopleProperty", "wait 0.3", "click Moli", "wait 0.3");
		Assert.Equal(2, ClickLayer.NowClickLayer);
		// Health takes all 180 (40 + 80 for two levels, 60 of 120 over), attack 80% (144).
		Assert.Equal(("魔力等级: 2", "60 / 120", "24 / 120"), (Text("DshealthLevel"), Text("DshealthNum"), Text("DsattackNum")));

		Play("click DsattackView", "wait 0.2");
		Assert.Contains("攻击之魂 魔力等级: 2", Colour("DsTipText"));
		Assert.Contains("属性+20", Colour("DsTipText"));
		Play("click DsTipClose", "wait 0.2");
		Assert.Null(GameObject.Find("V_DanSoulDesContainer(Clone)"));
		Assert.Equal(2, ClickLayer.NowClickLayer);

		// Strengthening goes on to the magic strength.
		Play("click DsStrengthBtn", "wait 0.5");
		Assert.Null(GameObject.Find("V_DanSoul(Clone)"));
		Assert.NotNull(GameObject.Find("V_Loyalty(Clone)"));
	}
}
