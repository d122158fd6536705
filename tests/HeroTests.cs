using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The hero jobs: the hero properties window, star-up, aptitude, titles, wings, loyalty.</summary>
public class HeroTests : GameTest
{
	/// <summary>A new role in the main scene, its new-feature panel closed, the logic past its start.</summary>
	static new Role EnterMainScene()
	{
		Role role = GameTest.EnterMainScene();
		Play("click Game_New_Close", "wait 1");
		return role;
	}

	[Fact]
	public void ThePropertiesWindowShowsTheLineUpAndSelectsAHero()
	{
		Role role = EnterMainScene();
		Play("click UIMenuPeopleProperty", "wait 0.3");
		GameObject[] heroes = Host.Objects.Where(o => o.name == "PeoplePropertyCenter(Clone)").ToArray();
		Assert.Equal(2, heroes.Length);
		Assert.Equal(role.nickname, Text("PeoplePropertyCenter(Clone)/TitleName"));
		Assert.Equal("Swordsman", heroes[1].transform.Find("TitleName").GetComponent<TextMesh>().text);
		Assert.Equal("100", heroes[1].transform.Find("Left/HealthMultiNum").GetComponent<TextMesh>().text);
		Assert.NotNull(heroes[1].transform.Find("Role/Hero_101(Clone)"));

		// A click on the second head selects the second hero, in the screen and in the logic.
		Play("click V_PeoplePropertyIconContainer(Clone)/Hero1/Btn", "wait 1");
		Assert.Equal(2, HxPeopleProperty.instance().selectedIndex);
		Assert.True(heroes[1].transform.Find("BlueEdge").gameObject.activeSelf);
		Assert.False(heroes[0].transform.Find("BlueEdge").gameObject.activeSelf);

		// A skill not open yet at star 0 tells how to open it.
		Play("click PeoplePropertyCenter(Clone)/Skills/Skill0", "wait 0.1");
		Assert.Contains("将伙伴霸气提升到一阶即可开启", Tip());
		Play("click Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_PeopleProperty(Clone)"));
	}

	[Fact]
	public void AStarUpTakesStonesThenGoldAndShowsTheNewSkill()
	{
		Role role = EnterMainScene();
		HeroRecord hero = role.heroes.First(h => h.role);
		Play("click UIMenuPeopleProperty", "wait 0.3", "click ImproveBaqi", "wait 0.3");
		Assert.Equal("5/1", Text("diaNum"));
		Play("click upgradeBtn", "wait 0.5");
		Assert.Equal((1, 4), (hero.star, role.bag["it:huobansp01"]));
		Assert.Equal("<color=#ffffff>Broadside</color>", Text("skill_name"));
		Play("click btn_close", "wait 0.2", "click ImproveBaqi", "wait 0.3", "click upgradeBtn", "wait 0.5", "click btn_close", "wait 0.2");
		Assert.Equal((2, 0), (hero.star, role.bag["it:huobansp01"]));

		// The third star needs 16 stones: without the gold box ticked, the code's tip and no request.
		Play("click ImproveBaqi", "wait 0.3", "click upgradeBtn", "wait 0.5");
		Assert.Contains("升星石不足", Tip());
		Assert.Equal(2, hero.star);
		Assert.Equal("（32钻石）", Text("starPrice"));
		Play("click selectBoxBtn", "click upgradeBtn", "wait 0.5");
		Assert.Equal((3, 68), (hero.star, role.gold));

		// Reopened with the first hero at the most stars: the window's own tip, no upgrade window.
		Play("click btn_close", "wait 0.2", "click Close", "wait 0.3", "click UIMenuPeopleProperty", "wait 0.3", "click ImproveBaqi", "wait 0.3");
		Assert.Contains("霸气值已满", Tip());
	}

	[Fact]
	public void AnAptitudeUpgradeTakesAPillOrGold()
	{
		Role role = EnterMainScene();
		HeroRecord hero = role.heroes.First(h => h.role);
		Play("click UIMenuPeopleProperty", "wait 0.3", "click ImproveProperty", "wait 0.3");
		Assert.Equal(("<color=#d1c7a7>20</color>", "<color=#d1c7a7>100%</color>", "1/1"), (Text("CurrentQValue"), Text("CurrentPValue"), Text("DrugNumObj")));
		Play("click UpgradeBtn", "wait 0.5");
		Assert.Equal((21, 0), (hero.qualityLevel, role.bag["it:zizhi01"]));
		Assert.Equal("<color=#d1c7a7>21</color>", Text("CurrentQValue"));

		// No pill and gold not chosen: the code's prompt, no request; with gold chosen, its price is paid.
		Play("click UpgradeBtn", "wait 0.5");
		Assert.Contains("没有资质丹", ((ColorTextMain)Commands.Find("V_QU_SystemPrompt(Clone)/Text", TextWriter.Null).GetComponent("ColorTextMain")).Text);
		Assert.Equal(21, hero.qualityLevel);
		Play("click DrugBtn", "click UpgradeBtn", "wait 0.5");
		Assert.Equal(90, role.gold);
	}

	[Fact]
	public void TheAptitudeExplainShowsTheCharmsDescriptionUntilItsBackgroundClosesIt()
	{
		Role role = EnterMainScene();
		HeroRecord hero = role.heroes.First(h => h.role);
		Play("click UIMenuPeopleProperty", "wait 0.3", "click ImproveProperty", "wait 0.3", "click ProtectPicObj", "wait 0.1");
		Assert.Equal("Keeps growth from falling when an upgrade fails.\nFrom the shop and chapter star boxes.", Colour("V_GameDesContainer(Clone)/LongTips/LongText"));

		// The window under it answers only once the pop-up is closed.
		Play("click UpgradeBtn", "wait 0.5");
		Assert.Equal(20, hero.qualityLevel);
		Play("click BgClick", "wait 0.2", "click UpgradeBtn", "wait 0.5");
		Assert.Null(GameObject.Find("V_GameDesContainer(Clone)"));
		Assert.Equal(21, hero.qualityLevel);
	}

	[Fact]
	public void TheTitlesListMineAndAllAndWearTheChosen()
	{
		Role role = EnterMainScene();
		role.stages["guanqia:1"] = 2;
		Play("click UIMenuPeopleProperty", "wait 0.3", "click Title", "wait 0.5");
		Assert.Equal("<color=#edbb5a>Rookie</color>", Text("V_TitleListObj(Clone)/TitleName"));
		Play("click V_TitleListObj(Clone)/CheckBox", "click ConfirmBtn", "wait 0.5");
		Assert.Equal(new[] { "title:1" }, role.activeTitles);
		Assert.Contains("称号设置成功", Tip());
		Play("click V_TitleListObj(Clone)/CheckBox", "click ConfirmBtn", "wait 0.5");
		Assert.Empty(role.activeTitles);

		// All titles, with how far the role is on each.
		Play("click TotalTitleBtn", "wait 0.5");
		Assert.Contains("<color=#563003>Have three heroes (2/3)</color>", Host.Objects.Where(o => o.name == "Des" && o.activeInHierarchy).Select(o => o.GetComponent<TextMesh>().text));
		Assert.Single(Host.Objects, o => o.name == "AchievedTag" && o.activeInHierarchy); // the earned Rookie alone
		Play("click CloseBtn", "wait 0.2");
		Assert.Null(GameObject.Find("V_PeopleTitle(Clone)"));
		Assert.NotNull(GameObject.Find("V_PeopleProperty(Clone)"));
	}

	[Fact]
	public void TheWingsListFeedShowAndPassOnTheirExperience()
	{
		Role role = MainMenu(22);
		Play("wait 0.5");
		Menu(56);
		Assert.Equal(("<color=#754201>Feather wings</color>", "<color=#bea679>1000</color>"), (Text("WingItem0/WingName"), Text("currentExperiences")));
		Assert.Equal("Lv.40 开启", ((ColorTextMain)Commands.Find("WingItem2/WingCondition", TextWriter.Null).GetComponent("ColorTextMain")).Text);

		// Feeding 400: level 2 with 200 over; more than is left: the server's tip.
		Play("click Experience_plus", "click Button_Upgrade", "wait 0.3");
		Assert.Equal(new[] { 2, 200, 600 }, role.wings["wing:1"].Append(role.wingExp));
		Assert.Equal("<color=#00ff00>200/400</color>", Text("rate_value"));
		// Half way: five of the ten stars lit, on the upgrade panel and on the wing's own bar.
		float Z(string star) => Commands.Find(star, TextWriter.Null).transform.localPosition.z;
		Assert.Equal((1.1f, 1.1f, false), (Z("Stars/s5"), Z("wing_stars/star5"), Z("Stars/s6") == 1.1f));
		Play("click Experience_plus", "click Experience_plus", "click Experience_plus", "click Experience_plus", "click Button_Upgrade", "wait 0.3");
		Assert.Contains("经验不足", Tip());
		Play("click WingItem1", "wait 0.2");
		Assert.True(GameObject.Find("zhujue/Wing2").activeSelf);

		// Passing on: the heads dragged onto the two slots, half the experience (400 in all) without gold.
		Play("click titleBtn3", "wait 0.3", "press Wing_cut_prop5/Wing_Head_Bmp_Btn", "wait 0.5", "drag -277 128", "wait 0.1", "release", "wait 0.2",
			"press Wing_cut_prop6/Wing_Head_Bmp_Btn", "wait 0.5", "drag -205 128", "wait 0.1", "release", "wait 0.2", "click btn_cc", "wait 0.5");
		Assert.Equal("<color=#ffff00>继承经验值为200点，确定传承吗？</color>", Text("Tips2Text"));
		Play("click ConfirmBtn", "wait 0.5");
		Assert.Equal(new[] { 1, 0, 2, 0 }, role.wings["wing:1"].Concat(role.wings["wing:2"]));
		Play("click btn_hide", "wait 0.3");
		Assert.Null(GameObject.Find("V_Wing(Clone)"));
	}

	[Fact]
	public void TheMagicStrengthTakesTheChosenStones()
	{
		Role role = MainMenu();
		role.bag["it:monengshi"] = 7;
		// From the hero screen's magic souls, their strengthen button.
		Play("click UIMenuPeopleProperty", "wait 0.3", "click Moli", "wait 0.3", "click DsStrengthBtn", "wait 0.5");
		Assert.Equal(("0/50", "7"), (Text("moliProgressNum"), Text("maxMnNum")));

		// Six stones, 10 each: level 1 (50) with 10 toward the next 100.
		Play("click plusBtn", "click plusBtn", "click plusBtn", "click plusBtn", "click plusBtn", "click plusBtn", "click moliStrengthBtn", "wait 0.3");
		Assert.Equal((1, 10, 1), (role.magicLevel, role.magicExp, role.bag["it:monengshi"]));
		Assert.Equal(("魔力强化等级：1 级", "当前等级：魔力效果 +2%"), (Text("moliStrengthLv"), Text("curLvEffect")));
		Play("click moliStrengthBtn", "wait 0.3");
		Assert.Contains("魔能石不足", Tip());
		Play("click closeBtn", "wait 0.3");
		Assert.Null(GameObject.Find("V_Loyalty(Clone)"));
	}
}
