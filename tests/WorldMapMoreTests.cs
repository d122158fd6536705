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
		// The sword is a second one beside the new role's, named in the tip.
		Assert.Equal((2, true, false), (role.equips.Count(e => e.id == "eq:wuqi01"), role.heroes.Any(h => h.sampleId == "hero:103"), role.bag.ContainsKey("eq:wuqi01")));
		Assert.Contains("Iron swordx1", Tip());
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
	public void ANewLevelThatOpensAFeaturePopsItAndItsMenuButtonOnce()
	{
		// The role just under level 5 (its level gifts on the way taken): stage 1's experience takes it there, which opens the sweep.
		Role role = WorldMapTests.OpenMap(r => { r.level = 4; r.exp = 320; r.pointGifts.UnionWith(new[] { 2, 5 }); });
		WorldMapTests.WinFirstStage();
		Assert.Equal((5, 1), (role.level, ClickLayer.NowClickLayer));
		Assert.Contains("Sweep", Colour("V_NewSystem(Clone)/Tips"));
		Play("click NewSystem_Close", "wait 0.3");
		Assert.Null(GameObject.Find("V_NewSystem(Clone)"));
		// The menu holds one button per window open at level 5 (and the turntable's).
		Assert.Equal(new[] { 2, 3, 7, 10, 77, 78 }, Host.Objects.Select(o => o.GetComponent<M_GameMenu_Btn>()).Where(b => b != null && b.Viewer.gameObject.activeInHierarchy).Select(b => b.Win_id).OrderBy(id => id));
	}
}
