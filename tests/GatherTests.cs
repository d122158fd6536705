using System.Linq;
using System.Text.Json.Nodes;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>Gathering heroes, the line-ups, the pre-battle and hero fights, the point-hero stage.</summary>
public class GatherTests : GameTest
{
	static M_GatherHeroInfo[] Cards() => Host.Objects.Select(o => o.GetComponent<M_GatherHeroInfo>()).Where(m => m != null).ToArray();

	/// <summary>Holds a head until it may be dragged, drags it by a world offset and lets go.</summary>
	static void Drag(GameObject head, Vector3 by)
	{
		Vector3 d = Camera.main.WorldToScreenPoint(by) - Camera.main.WorldToScreenPoint(Vector3.zero);
		Host.Press(head);
		Host.Run(0.5f);
		Host.Drag(new Vector3(d.x, d.y, 0));
		Host.Frame();
		Host.Frame();
		Host.Release();
		Play("wait 0.3");
	}

	/// <summary>Drags a line-up cell's head onto another cell.</summary>
	static void DragCell(string view, int from, int to)
	{
		Transform v = GameObject.Find(view).transform;
		Drag(v.Find("Box" + from).gameObject, v.Find("P" + to).position - v.Find("P" + from).position);
	}

	[Fact]
	public void GatheringHeroesBuysAndGathersAChaptersHero()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1");
		Menu(3);
		// Chapter 1 is open on its two heroes: the role's companion and one to buy; chapter 2's hero stays locked.
		Assert.Equal("第1章", Text("V_GatherChapter(Clone)/GatherHero_Chapter_Btn/Text_Con/TitleTxt"));
		Assert.Equal("0/2", Text("V_GatherChapter(Clone)/GatherHero_Chapter_Btn/Text_Con/CollectTxt"));
		M_GatherHeroInfo[] cards = Cards();
		Assert.Equal(new[] { "100", "200" }, cards.Select(c => c.Viewer.HashMap["Count"].text.text));
		Assert.True(cards[1].Viewer.GatherHero_status_Buy.renderer.enabled);

		// The hero to buy: its legend, then the buy window with its cost; the role has no geste yet.
		Click(cards[1].Viewer.HashMap["Btn"].GameObj);
		Play("click GatherHero_Buy_Button", "wait 0.3");
		Assert.Contains("Navigator", Text("V_GatherInfoExplain(Clone)/Info/Name"));
		Assert.Contains("200", Colour("Page/ColorFont"));
		Play("click GatherBuyHero_Button_Confirm", "wait 0.3");
		Assert.Contains("声望不足", Tip());
		Assert.DoesNotContain(role.heroes, h => h.sampleId == "hero:102");

		role.geste = 250;
		Play("click GatherBuyHero_Button_Confirm", "wait 0.5");
		Assert.Contains(role.heroes, h => h.sampleId == "hero:102");
		Assert.Equal((50, 50), (role.geste, HxRoleUser.instance().getGeste()));
		Assert.Contains("Navigator", Text("V_GetHeroEffect(Clone)/NameText"));
		Assert.Null(GameObject.Find("GatherBuyHero_Button_Confirm"));
		Play("click GetHeroEffect_Confirm", "wait 0.1");
		Assert.Null(GameObject.Find("V_GetHeroEffect(Clone)"));

		// The legend now offers to gather it; chapter 2's page shows its hero locked.
		Assert.Contains("参 悟", Text("V_GatherInfoExplain(Clone)/GatherHero_Done_Button"));
		Play("click V_GatherInfoExplain(Clone)/GatherHero_Button_Close", "wait 0.1");
		Click(Host.Objects.Select(o => o.GetComponent<M_GatherChapter>()).Where(m => m != null).ElementAt(1).Viewer.HashMap["Btn"].GameObj);
		Assert.Contains("Cook", Cards()[0].Viewer.HashMap["Name"].text.text);
		Assert.True(Cards()[0].Viewer.GatherHero_HeadBackShieldLock.renderer.enabled);
		Play("click V_GatherHero(Clone)/GatherHero_Button_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_GatherHero(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void GatheringAHeroIsWonByTheLineUpAgainstIt()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1");
		Menu(3);
		Click(Cards()[0].Viewer.HashMap["Btn"].GameObj);
		Play("click GatherHero_Done_Button", "wait 0.3");
		Assert.Contains("Swordsman", Text("GatherEnemyName"));
		Assert.NotNull(GameObject.Find("V_GatherBattleArray(Clone)/Enemy4/Hero_101(Clone)"));
		Assert.NotNull(GameObject.Find("V_GatherBattleArray(Clone)/My1/Hero_101(Clone)"));

		// The companion dragged onto the empty middle cell moves there (and stays in the line-up).
		DragCell("V_GatherBattleArray(Clone)", 1, 4);
		Assert.Equal(4, role.heroes.Single(h => h.sampleId == "hero:101").lineupPos);
		Assert.NotNull(GameObject.Find("V_GatherBattleArray(Clone)/My4/Hero_101(Clone)"));
		Assert.Null(GameObject.Find("V_GatherBattleArray(Clone)/My1/Hero_101(Clone)"));

		// The role's hero alone is too weak: the fight is lost and nothing is gathered.
		role.heroes.Single(h => h.sampleId == "hero:101").lineupPos = -1;
		Play("click GatherBattleArray_Fight", "wait 0.3");
		Assert.Contains("挑战失败", Tip());
		Assert.Empty(role.gathered);
		role.heroes.Single(h => h.sampleId == "hero:101").lineupPos = 4;
		Play("click GatherBattleArray_Fight", "wait 0.3");
		Assert.Equal(new[] { "hero:101" }, role.gathered);
		Assert.Null(GameObject.Find("V_GatherBattleArray(Clone)"));
		Assert.Equal("+10", Text("V_GatherHero(Clone)/Add/At"));
		Assert.Contains("已参悟", Text("V_GatherInfoExplain(Clone)/GatherHero_Done_Button"));
		Assert.Equal(3, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void TheTopBarsPowerFollowsTheLineUp()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1", "click UIMenuLineUp", "wait 0.3");
		const string power = "V_MainSceneTopInfo(Clone)/Power";
		int before = role.Power;
		Assert.Equal(before.ToString(), Text(power));

		// The companion leaves the line-up: the top bar shows the power of the rest, as the server counts it.
		Drag(GameObject.Find("V_BattleArray(Clone)/Box1"), new Vector3(-4, 0, 0));
		Play("click UnEquip_Confirm", "wait 0.3");
		Assert.True(role.Power < before);
		Assert.Equal(role.Power.ToString(), Text(power));
	}

	[Fact]
	public void TheLineUpTakesHeroesInOutAndBetweenItsCells()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1", "click UIMenuLineUp", "wait 0.3");
		const string view = "V_BattleArray(Clone)";
		M_BattleArray_Card[] cards = Host.Objects.Select(o => o.GetComponent<M_BattleArray_Card>()).Where(c => c != null).ToArray();
		Assert.Equal(2, cards.Length);
		Assert.Contains("Swordsman", ((TextMesh)cards[1].Viewer.Name.GetComponent(typeof(TextMesh))).text);
		Assert.NotNull(GameObject.Find(view + "/Bottle1/Hero_101(Clone)"));

		// Dragged off the grid, after the ask page: the companion leaves the line-up.
		Drag(GameObject.Find(view + "/Box1"), new Vector3(-4, 0, 0));
		Play("click UnEquip_Confirm", "wait 0.3");
		Assert.Equal(-1, role.heroes.Single(h => h.sampleId == "hero:101").lineupPos);
		Assert.Null(GameObject.Find(view + "/Bottle1/Hero_101(Clone)"));

		// Its card dragged onto the middle cell brings it back there; then it trades cells with the role's hero.
		Transform card = cards[1].Viewer.CardBtn.transform;
		Drag(card.gameObject, GameObject.Find(view + "/P4").transform.position - card.position);
		Assert.Equal(4, role.heroes.Single(h => h.sampleId == "hero:101").lineupPos);
		DragCell(view, 4, 0);
		Assert.Equal((0, 4), (role.heroes.Single(h => h.sampleId == "hero:101").lineupPos, role.heroes.Single(h => h.role).lineupPos));
		Assert.NotNull(GameObject.Find(view + "/Bottle4/Role_" + role.sex + "(Clone)"));

		// The role's own hero may not leave: the server's tip, nothing changes.
		Drag(GameObject.Find(view + "/Box4"), new Vector3(-6, 0, 0));
		Play("click UnEquip_Confirm", "wait 0.3");
		Assert.Contains("主角不能下阵", Tip());
		Assert.Equal(4, role.heroes.Single(h => h.role).lineupPos);

		// A hero's card, the shout, closing.
		Click(card.gameObject);
		Assert.Equal("Swordsman", Text(view + "/HeroInfo/Name"));
		Play("click HeroInfo_Close", "wait 0.3");
		Play("click " + view + "/HanhuaText", "type Onward!", "click Hanhua_Btn", "wait 0.3", "click BattleArray_Close", "wait 0.2");
		Assert.Equal("Onward!", role.yellWords);
		Assert.Null(GameObject.Find(view));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	/// <summary>From the sea map, stage 1's first difficulty, its monster clicked: the pre-battle line-up.</summary>
	static void PreBattle()
	{
		Click(Host.Objects.Single(o => o.activeInHierarchy && o.GetComponent<DotClick>() is DotClick d && d.PointType == "guanqia:1"));
		Play("wait 2", "click GameLevelsSelectItem_work_btn", "wait 0.5", "click Content3D/Hero_103(Clone)/VB", "wait 0.3");
	}

	[Fact]
	public void ThePreBattleLineUpSetsTheLineUpAgainstTheStageAndStartsItsFight()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1", "click DuplicateBtn", "wait 0.3");
		PreBattle();
		const string view = "V_BeforeBattlePrepare(Clone)";
		Assert.NotNull(GameObject.Find(view + "/Enemy0/Hero_103(Clone)"));
		Assert.Equal(("364", "178", "无"), (Text(view + "/MyForcesNum"), Text(view + "/EnemyForcesNum"), Text(view + "/FirstPassPlayerText")));
		DragCell(view, 1, 4);
		Assert.Equal(4, role.heroes.Single(h => h.sampleId == "hero:101").lineupPos);
		Assert.NotNull(GameObject.Find(view + "/My4/Hero_101(Clone)"));

		// The fight: the pre-battle closes, the stage is won and cleared; its first clearer is the role.
		Play("click BeforeBattle_Fight", "wait 0.3");
		Assert.Null(GameObject.Find(view));
		Play("wait 30", "click WinPanel(Clone)/CloseBtn", "wait 1");
		WorldMapTests.SkipStory();
		Assert.Equal(2, role.stages["guanqia:1"]);
		PreBattle();
		Assert.Equal(role.nickname, Text(view + "/FirstPassPlayerText"));
		Play("click BeforeBattle_FirstPass", "wait 0.1");
		Assert.Contains(role.nickname, Tip());
		Play("click BeforeBattle_Close", "wait 0.2");
		Assert.Null(GameObject.Find(view));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void AThreeStarHeroIsStrengthenedByBeatingItsStrongerSelf()
	{
		Role role = EnterMainScene();
		HeroRecord swordsman = role.heroes.Single(h => h.sampleId == "hero:101");
		swordsman.star = 3;
		Hx_Hero_HeroManager.instance().init();
		Play("click Game_New_Close", "wait 0.1");
		Menu(3);
		Click(Cards()[0].Viewer.HashMap["Btn"].GameObj);
		Assert.Contains("强化训练", Text("V_GatherInfoExplain(Clone)/GatherHero_Streng_Button"));
		Play("click GatherHero_Streng_Button", "wait 0.3");
		Assert.Contains("Swordsman", Text("V_StrengthHeroBattleArray(Clone)/GatherEnemyName"));
		Assert.NotNull(GameObject.Find("V_StrengthHeroBattleArray(Clone)/Enemy4/Hero_101(Clone)"));

		// Won: a level more, shown on its result window, which closes back to the legend.
		Play("click StrengthHero_Fight", "wait 0.3");
		Assert.Equal(1, swordsman.strengthLevel);
		Assert.Null(GameObject.Find("V_StrengthHeroBattleArray(Clone)"));
		Assert.Equal(("0", "1"), (Text("P1/StrengthenLevel_old"), Text("P1/StrengthenLevel_result")));
		Play("click StrengthenHero_Succeed_Confirm", "wait 0.2");
		Assert.Null(GameObject.Find("V_StrengthenHero_Succeed(Clone)"));
		Assert.NotNull(GameObject.Find("V_GatherHero(Clone)"));
		Assert.Equal(("+1", 3), (Text("V_GatherInfoExplain(Clone)/Info/StrengNum"), ClickLayer.NowClickLayer));

		// The next level is stronger than the line-up: lost, nothing changes; the line-up closes.
		Play("click GatherHero_Streng_Button", "wait 0.3", "click StrengthHero_Fight", "wait 0.3");
		Assert.Contains("挑战失败", Tip());
		Assert.Equal(1, swordsman.strengthLevel);
		Play("click StrengthHero_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_StrengthHeroBattleArray(Clone)"));
		Assert.Equal(3, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void ThePointHeroStageDrawsFiveHeroesAndPaysTheirHand()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1");
		// The activity hub's point-hero tab opens it.
		Play("click UIActivityCommon", "wait 0.5", "click Activity_Tab_PointHero", "wait 0.3");
		Assert.Equal("<color=#00c8ff>Scattered crew</color>", Text("RewardOne/name"));
		Assert.Contains("3", Text("CheckHero_righ_button_text_value"));
		Play("click CheckHero_right_Certain_PointHero_red", "wait 0.3");
		Assert.Equal((2, 5), (role.pointType, role.pointBalls.Count));
		JsonObject tier = Program.Server.Row("pointhero", Server.Tier(role.pointBalls).ToString());
		Assert.Equal((string)tier["name"], Text("CheckHero_reward_name"));

		// Drawing again needs a hero picked; one picked is drawn again for gold.
		Play("click CheckHero_right_change_button_pic", "wait 0.1");
		Assert.Contains("请选择需要更换的海贼标志", Tip());
		int gold = role.gold;
		Play("click CheckHero_Ball_Item1", "click CheckHero_right_change_button_pic", "wait 0.3");
		Assert.Equal((gold - 10, gold - 10), (role.gold, HxRoleUser.instance().getgold()));

		int copper = role.copper;
		tier = Program.Server.Row("pointhero", Server.Tier(role.pointBalls).ToString());
		Play("click CheckHero_right_Reward_button", "wait 0.5");
		Assert.Equal((copper + (int)tier["copper"], 1, 2), (role.copper, role.pointType, role.pointResidue));

		Play("click CheckHero_Info_Btn", "wait 0.1");
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Play("click CommonTip_cannel_btn", "wait 0.1");
		Assert.Equal(1, ClickLayer.NowClickLayer);
		Assert.Null(GameObject.Find("V_CheckHero(Clone)/Introduce"));
		Play("click Activity_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_CheckHero(Clone)"));
	}
}
