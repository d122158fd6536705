using System;
using System.IO;
using System.Linq;
using GameServer;
using haxe.lang;
using UnityEngine;
using Xunit;

/// <summary>The logic layer's game model: heroes' attributes, goods stacks, stage progress, rewards.</summary>
public class ModelTests : GameTest
{
	static object Json(string text) => haxe.Json.parse(text);

	[Fact]
	public void AHerosAttributesComeFromItsPrototypeStarAndGrowth()
	{
		object proto = Json("{\"quality\":4,\"hp\":300,\"attack\":40,\"armor\":30,\"speed\":20,\"accuracy\":10,\"crit\":5,\"miss\":5,\"ignore\":0,\"hpMulti\":120,\"attackMulti\":110,\"armorMulti\":100,\"speedMulti\":90}");
		HxRoleUser.instance().level = 10;
		Hx_Hero_Hero hero = new Hx_Hero_Hero(Json("{\"id\":\"1hero:1\",\"sampleId\":\"hero:1\",\"star\":0,\"qualityLevel\":0}"), proto);
		object a = hero.hmodel.getAttributes(default(Null<bool>));
		Assert.Equal(new object[] { 120, 1500, 150, 130, 110, 560 }, new[] { "HealthMulti", "Hp", "Attack", "Armor", "Speed", "FightPower" }.Select(k => Reflect.field(a, k)));
		Assert.Equal(4, hero.getQuality());

		// Two stars and growth 30: aptitudes x1.3, each star +5 to accuracy, crit, miss and ignore; quality follows growth.
		hero.hmodel.setStar(2);
		hero.hmodel.setGrowth(30);
		a = hero.hmodel.getAttributes(default(Null<bool>));
		Assert.Equal(new object[] { 156, 1860, 183, 160, 137, 20, 10, 726 }, new[] { "HealthMulti", "Hp", "Attack", "Armor", "Speed", "Accuracy", "Ignore", "FightPower" }.Select(k => Reflect.field(a, k)));
		Assert.Equal(160, hero.hmodel.getSumAttribute(HxHeroAttributeKey.ATTR_DEFENCE));
		Assert.Equal(HxConstant.getQualityByGrowth(30), hero.getQuality());
	}

	[Fact]
	public void AGoodsStackNeverGoesBelowNoneAndKeepsItsChanges()
	{
		Hx_Goods_Goods loose = new Hx_Goods_Goods("it:x", null, -3);
		loose.addAmount(5);
		loose.addAmount(-7);
		Assert.Equal(0, loose.getAmount());

		Role role = EnterMainScene();
		HxBagControl bag = HxBagControl.instance();
		Assert.Equal(role.bag["it:huobansp01"], bag.getAmount("it:huobansp01"));
		// An item the role lacks is an empty stack that keeps what later lands on it.
		Hx_Goods_Goods pill = bag.getGoodByProtoId("it:zizhi02");
		Assert.Equal(0, pill.getAmount());
		bag.addGoods("it:zizhi02", 2);
		Assert.Same(pill, bag.getGoodByProtoId("it:zizhi02"));
		Assert.Equal(2, bag.getAmount("it:zizhi02"));
		Assert.DoesNotContain(bag.getGoodsList(), g => ((Hx_Goods_Goods)g).getAmount() == 0);
	}

	[Fact]
	public void ClearingAStageOpensTheNextAndGivesItsRewardsOnce()
	{
		Role role = EnterMainScene();
		HxTollgateManager stages = HxTollgateManager.instance();
		Assert.Equal((1, 0, "guanqia:1"), (stages.getMaxTollgateIndex(), stages.GetMaxStageIndex(), stages.getCurrentPoint()));
		Assert.Null(stages.getTollgateByGateId("guanqia:2"));
		int stones = HxBagControl.instance().getAmount("it:huobansp01"), copper = HxRoleUser.instance().getcopper();

		// Difficulty 2 needs difficulty 1 passed first: nothing changes.
		HxDuplicate.instance().firstPass(Json("{\"point\":\"guanqia:1\",\"difficulty\":\"2\"}"));
		Host.Run(0.3f);
		Assert.Equal(HxTollgateType.LEVEL_NORMAL, stages.getTollgateByGateId("guanqia:1").getPassStatus());

		HxDuplicate.instance().firstPass(Json("{\"point\":\"guanqia:1\",\"difficulty\":\"1\"}"));
		Host.Run(0.3f);
		Assert.Equal(2, stages.getTollgateByGateId("guanqia:1").getPassStatus());
		Assert.Equal(HxTollgateType.LEVEL_NORMAL, stages.getTollgateByGateId("guanqia:2").getPassStatus());
		Assert.Equal((2, 1, "guanqia:2", 1), (stages.getMaxTollgateIndex(), stages.GetMaxStageIndex(), stages.getCurrentPoint(), stages.chapterStars[1]));
		Assert.Equal((stones + 2, copper + 200), (HxBagControl.instance().getAmount("it:huobansp01"), HxRoleUser.instance().getcopper()));
		Assert.Equal((role.bag["it:huobansp01"], role.copper), (stones + 2, copper + 200));

		// Clearing the same difficulty again gives nothing.
		HxDuplicate.instance().firstPass(Json("{\"point\":\"guanqia:1\",\"difficulty\":\"1\"}"));
		Host.Run(0.3f);
		Assert.Equal((stones + 2, copper + 200), (HxBagControl.instance().getAmount("it:huobansp01"), HxRoleUser.instance().getcopper()));
	}

	[Fact]
	public void ARewardGoesToThePurseTheBagAndTheHeroes()
	{
		EnterMainScene();
		HxRoleUser user = HxRoleUser.instance();
		int gold = user.getgold(), geste = user.getGeste(), charms = HxBagControl.instance().getAmount("it:zizhibh");
		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Json("{\"content\":[{\"type\":\"ITEM\",\"code\":\"it:zizhibh\",\"amount\":2},{\"type\":\"CURRENCY\",\"code\":\"geste\",\"amount\":30},"
			+ "{\"type\":\"CURRENCY\",\"code\":\"gold\",\"amount\":5},{\"type\":\"HERO\",\"code\":\"hero:102\",\"amount\":1,\"content\":{\"id\":\"7hero:102\",\"sampleId\":\"hero:102\"}}]}"));
		result.Deal(new Null<int>(2, true));
		Assert.Equal((gold + 5, geste + 30, charms + 2), (user.getgold(), user.getGeste(), HxBagControl.instance().getAmount("it:zizhibh")));
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroByProtoId("hero:102");
		Assert.Equal(("7hero:102", -1), (hero.id, hero.hmodel.getLineupPos()));
	}
}
