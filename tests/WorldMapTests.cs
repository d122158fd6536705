using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using haxe.lang;
using UnityEngine;
using Xunit;

/// <summary>The world map and the stages: the map and its star rewards, a stage's run and battle, the guide's finger on them, sweep, idle.</summary>
public class WorldMapTests : GameTest
{
	static GameObject Dot(string gate) => Host.Objects.Single(o => o.activeInHierarchy && o.GetComponent<DotClick>() is DotClick d && d.PointType == gate);

	static string Text(GameObject go) => go.GetComponent<TextMesh>().text;

	static string Plain(string markup) => System.Text.RegularExpressions.Regex.Replace(markup, "<[^>]*>", "");

	/// <summary>From the main scene's task list to the sea map.</summary>
	internal static Role OpenMap(Action<Role> progress = null)
	{
		Role role = EnterMainScene();
		progress?.Invoke(role);
		HxTollgateManager.instance().init();
		Play("click Game_New_Close", "wait 0.1", "click DuplicateBtn", "wait 0.3");
		return role;
	}

	[Fact]
	public void TheMapShowsTheChapterFromTheProgressAndGivesItsStarReward()
	{
		// Stage 1 passed on its top difficulty (3 stars), stage 2 on the first (1 star): 4 of chapter 1's stars.
		// Another captain of the area at stage 4.
		Role role = OpenMap(r =>
		{
			r.stages["guanqia:1"] = 4; r.stages["guanqia:2"] = 2; r.stages["guanqia:3"] = 1; r.stages["guanqia:4"] = 1;
			Program.Server.Roles.Add(new Role { id = r.id + 100, user_id = r.user_id + 100, area = r.area, openid = "other", nickname = "Bob", level = 9,
				stages = new Dictionary<string, int> { ["guanqia:4"] = 1 }, heroes = new List<HeroRecord> { new HeroRecord { sampleId = "hero:role0", role = true } },
				starRewards = new Dictionary<string, List<int>>() });
		});
		Assert.Equal(new[] { "Bob" }, Host.Objects.Where(o => o.activeInHierarchy && o.name == "name" && o.transform.parent.parent.name == "AIShips").Select(Text));
		// The map opens on the chapter of the stage got to; the one before shows its stars.
		Assert.Equal(("2", "0/6"), (Text("ChapterName"), Text("Title_txt")));
		Play("click PreChapter", "wait 0.2");
		Assert.Equal(("1", "4/9"), (Text("ChapterName"), Text("Title_txt")));
		Assert.Equal(new[] { true, true, true }, new[] { 0, 1, 2 }.Select(i => Dot("guanqia:1").transform.parent.Find("Star" + i).gameObject.activeSelf));
		Assert.Equal(new[] { true, false, false }, new[] { 0, 1, 2 }.Select(i => Dot("guanqia:2").transform.parent.Find("Star" + i).gameObject.activeSelf));

		// The 4-star box: its rewards, taken once.
		int gold = role.gold;
		Play("click GiftBox1", "wait 0.2");
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Assert.Equal("4", Text("SubTitle/Num"));
		Play("click ChapterReceivedBtn", "wait 0.2");
		Assert.Equal(gold + 20, role.gold);
		Assert.Contains("领取奖励成功", Tip());
		Play("click ChapterReceivedBtn", "wait 0.2");
		Assert.Equal(gold + 20, role.gold);
		Play("click ChapterReward_Close", "wait 0.1");

		// A stage: the ship sails there and its window opens, with what it drops and its difficulties.
		Click(Dot("guanqia:2"), 0);
		Host.Run(2);
		Assert.Equal("Stage 2", Text("GameLevelsSelectItem_Title_name"));
		Play("click SeamapGameLevels_Close", "wait 0.2");
		Assert.Null(GameObject.Find("SeamapGameLevels(Clone)"));
	}

	/// <summary>The stage's window, its first difficulty: the stage's scene with its monsters.</summary>
	static void EnterStage(string gate)
	{
		Click(Dot(gate), 0);
		Host.Run(2);
		if (gate == "guanqia:1")
			Assert.Equal("点击挑战，开始战斗", GuideText());
		Play("click GameLevelsSelectItem_work_btn", "wait 0.5");
	}

	/// <summary>Stage 1's first pass won, its story skipped.</summary>
	internal static void WinFirstStage()
	{
		EnterStage("guanqia:1");
		Play("click Content3D/Hero_103(Clone)/VB", "wait 0.3", "click BeforeBattle_Fight", "wait 30", "click WinPanel(Clone)/CloseBtn", "wait 1");
		SkipStory();
	}

	static string GuideText() => Plain(Colour("V_NewTeach(Clone)/MainBg/TipsText"));

	static string[] Fighters() => Host.Objects.Where(o => o.activeInHierarchy && o.GetComponent<V_PeopleDoll>() != null && o.transform.parent.name == "ModleAll").Select(o => o.name.Replace("(Clone)", "")).ToArray();

	/// <summary>Stage 1's story on its first pass, line by line: two before the clearing, two after.</summary>
	internal static void SkipStory() => Play("click DialogueSkip", "wait 0.3", "click DialogueSkip", "wait 1", "click DialogueSkip", "wait 0.3", "click DialogueSkip", "wait 0.3");

	static string Line() => Text("V_SenceDialogue(Clone)/Box/Name") + "|" + Text("V_SenceDialogue(Clone)/Box/Des");

	[Fact]
	public void AStagesFirstPassHasItsStoryBeforeTheClearingAndAfterIt()
	{
		Role role = OpenMap();
		int copper = role.copper;
		EnterStage("guanqia:1");
		// The fight skipped: its result at once.
		Play("click Content3D/Hero_103(Clone)/VB", "wait 0.3", "click BeforeBattle_Fight", "wait 3", "click SkipViewBattleBt(Clone)", "wait 0.5");
		Assert.Equal("胜利", Text("WinPanel(Clone)/Result"));
		Play("click WinPanel(Clone)/CloseBtn", "wait 1");

		// The story before the clearing: the player, then the navigator; the stage is cleared when it ends.
		Assert.Equal(role.nickname + "|【" + role.nickname + "】: 第一次出海，就从这一关开始吧！", Line());
		Play("click DialogueSkip", "wait 0.3");
		Assert.Equal(("Navigator|前面的厨师挡住了去路，打倒他才能继续前进。", 1), (Line(), role.stages["guanqia:1"]));
		Play("click DialogueSkip", "wait 1");
		Assert.Equal(2, role.stages["guanqia:1"]);

		// The story after it, then the rewards; the step reached is saved.
		Assert.Equal(("Navigator|干得漂亮！这一关的敌人都倒下了。", copper), (Line(), HxRoleUser.instance().getcopper()));
		Play("click DialogueSkip", "wait 0.3", "click DialogueSkip", "wait 0.3");
		Assert.Null(GameObject.Find("V_SenceDialogue(Clone)"));
		Assert.Equal((copper + 200, "story:5", 0), (HxRoleUser.instance().getcopper(), role.storyId, ClickLayer.NowClickLayer));
	}

	[Fact]
	public void AStageIsFoughtPlayedBackAndItsClearingSaved()
	{
		Role role = OpenMap();
		int copper = role.copper, stones = role.bag["it:huobansp01"];
		// The new player's guide points at the map, then at the stage's window.
		Assert.Equal("点击第一关，打开关卡", GuideText());
		EnterStage("guanqia:1");
		Assert.Null(GameObject.Find("SeamapGameLevels(Clone)"));
		Play("click Content3D/Hero_103(Clone)/VB", "wait 0.3", "click BeforeBattle_Fight", "wait 1");
		Assert.Equal(new[] { "Role_1", "Hero_101", "Hero_103" }, Fighters());

		// Played back action by action, the server's report: the monster falls, the line-up wins.
		Play("wait 30");
		Assert.Equal(new[] { "Role_1", "Hero_101" }, Fighters());
		Assert.Equal("胜利", Text("WinPanel(Clone)/Result"));
		Play("click WinPanel(Clone)/ReplayBtn", "wait 1");
		Assert.Equal(new[] { "Role_1", "Hero_101", "Hero_103" }, Fighters());
		Play("wait 30", "click WinPanel(Clone)/CloseBtn", "wait 1");
		SkipStory();

		// Cleared: the progress and the rewards are the server's, the map opens again with the next stage.
		Assert.Equal((2, 1), (role.stages["guanqia:1"], role.stages["guanqia:2"]));
		Assert.Equal((copper + 200, stones + 2), (HxRoleUser.instance().getcopper(), HxBagControl.instance().getAmount("it:huobansp01")));
		Assert.Null(GameObject.Find("V_MainTask(Clone)"));
		Assert.Equal("Stage 2", Text(Dot("guanqia:2").transform.parent.Find("Name").gameObject));
	}

	[Fact]
	public void StageWinsGiveTheirExperienceAndTheLevelTheTableSetsShowsInTheTopBar()
	{
		Role role = OpenMap();
		// Stage 1's first difficulty, then its second (the window offers one a drop): 80 experience each, 100 takes level 1 to 2.
		WinFirstStage();
		Assert.Equal((1, 80, "1"), (role.level, role.exp, Text("Level")));
		Click(Dot("guanqia:1"), 0);
		Play("wait 2", "click GameLevelsSelectItem_1/GameLevelsSelectItem_work_btn", "wait 0.5", "click Content3D/Hero_103(Clone)/VB", "wait 0.3", "click BeforeBattle_Fight", "wait 30", "click WinPanel(Clone)/CloseBtn", "wait 1");
		Assert.Equal((2, 60, "2", 3), (role.level, role.exp, Text("Level"), role.stages["guanqia:1"]));
	}

	[Fact]
	public void ALostFightShowsTheFailurePageAndSavesNothing()
	{
		Role role = OpenMap(r => { r.stages["guanqia:1"] = 4; r.stages["guanqia:2"] = 4; r.stages["guanqia:3"] = 4; r.stages["guanqia:4"] = 1; });
		EnterStage("guanqia:4");
		Play("click Content3D/Hero_101(Clone)/VB", "wait 0.3", "click BeforeBattle_Fight", "wait 60");
		Assert.Equal("失败", Text("FailPanel(Clone)/Result"));
		Play("click FailPanel(Clone)/CloseBtn", "wait 1");
		Assert.Equal(-32f, GameObject.Find("V_Fight(Clone)/FailurePage").transform.localPosition.z);
		Assert.Equal(1, role.stages["guanqia:4"]);
		// Its way to a stronger line-up leaves the stage.
		Play("click FailurePage/UIMenuPeopleProperty", "wait 0.5");
		Assert.Equal(10000f, GameObject.Find("V_Fight(Clone)/FailurePage").transform.localPosition.z);
		Assert.Null(GameObject.Find("V_MainTask(Clone)"));
	}

	[Fact]
	public void APassedStageIsSweptForStaminaAndCools()
	{
		Role role = MainMenu(5);
		role.stages["guanqia:1"] = 4;
		role.stages["guanqia:2"] = 2;
		Click(Host.Objects.Select(o => o.GetComponent<M_GameMenu_Btn>()).Last(b => b != null && b.Win_id == 10 && b.Viewer.GameMenuBtn.gameObject.activeInHierarchy).Viewer.GameMenuBtn.gameObject, 0);
		Play("wait 0.3");
		// The stages passed that drop star stones, on the highest difficulty passed.
		Assert.Equal(new[] { "Stage 1", "Stage 2" }, Host.Objects.Where(o => o.activeInHierarchy && o.name == "Address").Select(o => Plain(Text(o))));
		Assert.Equal((role.stamina + "/" + role.MaxStamina, "Star stone 1"), (Text("AllManualText"), Plain(Text("Right/ItemName"))));

		int stamina = role.stamina, copper = role.copper, stones = role.bag["it:huobansp01"];
		Play("click SweepBtn", "wait 0.3");
		Assert.Equal((stamina - HxSweep.STAMINA, copper + 200, stones + 2), (role.stamina, role.copper, role.bag["it:huobansp01"]));
		Assert.Equal(stones + 2, HxBagControl.instance().getAmount("it:huobansp01"));
		Assert.Contains("Star stone 1 x2", Colour("ResultColorFont"));
		Play("click ResultSure", "wait 0.1", "click SweepBtn", "wait 0.3");
		Assert.Contains("扫荡冷却中", Tip());
		Assert.Equal(stamina - HxSweep.STAMINA, role.stamina);

		// The cooling ended for a gold; then a tab without drops has nothing to sweep.
		int gold = role.gold;
		Play("click CoolDown", "wait 0.2");
		Assert.Equal("1钻石", Text("SpendMoney"));
		Play("click TipSure", "wait 0.3");
		Assert.Equal(gold - 1, role.gold);
		Play("click EquipBtn3", "wait 0.3", "click SweepBtn", "wait 0.3");
		Assert.Contains("当前没有可供扫荡的物品", Tip());
		Play("click SweepHide", "wait 0.3");
		Assert.Null(GameObject.Find("V_Sweep(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void TheIdleBottleFillsOverTimeAndIsPouredIntoTheRole()
	{
		// Two hours away at level 25 (it opens the idle button on the boat page): 135 a minute.
		Role role = MainMenu(25);
		role.idleStart = Server.NowMs() - 2 * 3600000;
		Play("click BackBoatBtn", "wait 0.3", "click Game_menu_HangUp", "wait 0.5");
		Assert.Equal(("16200 / 64800", "135经验/分钟"), (Plain(Text("ProgressText")), Plain(Text("NotesText"))));
		Assert.NotNull(GameObject.Find("RoleContainer/Role_" + role.sex + "(Clone)"));

		// Poured: 16200 experience takes the role from level 25 (100 x level each) to 30 with 2700 over; the bottle starts again.
		Play("click HangUp_GetExp_Btn", "wait 0.3");
		Assert.Equal((30, 2700), (role.level, role.exp));
		Assert.Equal((30, "0 / 76800"), (HxRoleUser.instance().getLevel(), Plain(Text("ProgressText"))));
		Play("click HangUp_GetExp_Btn", "wait 0.3");
		Assert.Contains("没有可领取的经验", Tip());

		// A speed-up, after the tip, for 10 gold: twice the flow.
		int gold = role.gold;
		Play("click HangUp_UpSpeed_Btn", "wait 0.4");
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Play("click SureBtn", "wait 0.4");
		Assert.Equal((gold - 10, 1), (role.gold, role.idleSpeed));
		Assert.Equal("320经验/分钟", Plain(Text("NotesText")));
		Play("click HangUP_Hide", "wait 0.5");
		Assert.Null(GameObject.Find("V_HangUp(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}
}
