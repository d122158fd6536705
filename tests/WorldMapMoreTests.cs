using System.Linq;
using GameServer;
using haxe.lang;
using UnityEngine;
using Xunit;

/// <summary>The chapter's clearing rewards and their hero unlock; the new-feature pop.</summary>
public class WorldMapMoreTests : GameTest
{
	[Fact]
	public void AChapterClearedOnADifficultyGivesItsRewardAndUnlocksItsHero()
	{
		Role role = EnterMainScene();
		// Chapter 1 (stages 1-3) passed on the first difficulty, stage 1 on all three.
		role.stages["guanqia:1"] = 4; role.stages["guanqia:2"] = 2; role.stages["guanqia:3"] = 2;
		Play("click Game_New_Close", "wait 0.1", "click GameLevelsReward_Btn", "wait 0.3");
		Assert.Equal(1, ClickLayer.NowClickLayer);
		Assert.Equal(("故事通关进度：3/3（可领取）", "领 取"), (Text("RewardItem0/RewardProgress_Text"), Text("RewardItem0/GateBtn/Text")));
		Assert.Equal(("故事通关进度：1/3（未通关）", "未领取"), (Text("RewardItem1/RewardProgress_Text"), Text("RewardItem1/GateBtn/Text")));

		// Not cleared on the second: the server's tip.
		NotificationCenter.DefaultCenter().PostNotification(null, "main_on_event", HxMain.evt("UIGameLevelsReward", "GameLevels", "Receive", 1));
		Play("wait 0.3");
		Assert.Contains("未通关", Tip());

		// The first: the sword and the cook, whose unlock shows; the window closes with it.
		Play("click RewardItem0/GateBtn", "wait 0.3");
		Assert.Equal((1, true), (role.bag["eq:wuqi01"], role.heroes.Any(h => h.sampleId == "hero:103")));
		Assert.Contains("Cook", Text("HeroUnlock_Name_Text"));
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Play("click SureBtn", "wait 0.3");
		Assert.Null(GameObject.Find("V_GameLevelRewardHeroUnlock(Clone)"));
		Assert.Null(GameObject.Find("V_GameLevelsReward(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);

		// Taken once: shown so when it opens again, and closed with its button.
		Play("click GameLevelsReward_Btn", "wait 0.3");
		Assert.Equal("已领取", Text("RewardItem0/GateBtn/Text"));
		Play("click CloseBtn", "wait 0.3");
		Assert.Null(GameObject.Find("V_GameLevelsReward(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void ANewLevelThatOpensAFeaturePopsItOnceTheFirstPanelIsClosed()
	{
		Role role = EnterMainScene();
		int panels() => Host.Objects.Count(o => o.name == "Game_New_Function(Clone)" || o.name == "V_NewSystem(Clone)");
		// Level 8 opens the sweep and the arena while the first panel is up (the level gifts on the way are taken).
		role.level = 8;
		role.pointGifts.UnionWith(new[] { 2, 5 });
		HxRoleUser.instance().sendCodeUserInfo();
		Play("wait 0.3");
		Assert.Equal(1, panels());
		Play("click Game_New_Close", "wait 0.3");
		Assert.Equal((1, 1), (panels(), ClickLayer.NowClickLayer));
		Assert.Contains("Sweep", Colour("V_NewSystem(Clone)/Tips"));
		Play("click NewSystem_Close", "wait 0.1");
		Assert.Equal((0, 0), (panels(), ClickLayer.NowClickLayer));
		// The same level again opens none.
		HxRoleUser.instance().sendCodeUserInfo();
		Play("wait 0.3");
		Assert.Equal(0, panels());
	}
}
