using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>Fights between roles played back: an arena challenge and its report, a cross-server war bout; the war's status window closing; its rounds fought by its clock.</summary>
public class SiegeTests : GameTest
{
	static int Fighters() => Host.Objects.Count(o => o.activeInHierarchy && o.GetComponent<V_PeopleDoll>() != null && o.transform.parent.name == "ModleAll");

	[Fact]
	public void AnArenaChallengeAndItsReportPlayTheFightThatDecidedIt()
	{
		Role role = MainMenu(15);
		Role bob = Other(role, "Bob", 10);
		Program.Server.ArenaRanks[role.area] = new System.Collections.Generic.List<Role> { bob };
		Menu(6);
		Click(Host.Objects.Select(o => o.GetComponent<M_FireFighting_Item>()).First(m => m != null && m.Viewer.Name.GetComponent<TextMesh>().text.Contains("Bob")).Viewer.ItemBtn.gameObject);
		Play("click ChallengeBtn", "wait 0.3");
		Assert.Contains("挑战胜利", Tip());
		Play("wait 40", "click WinPanel(Clone)/CloseBtn", "wait 1");
		Assert.Equal(1, ClickLayer.NowClickLayer);

		// Bob's report is the same fight, lost from his side; the role's plays back both line-ups and ends as it did.
		Assert.Equal((true, false), ((bool)role.arenaReports[0].battle["win"], (bool)bob.arenaReports[0].battle["win"]));
		Play("click FightInfoBtn", "wait 0.3", "click ViewBtn", "wait 1");
		Assert.Equal(4, Fighters());
		Play("wait 40");
		Assert.Equal("胜利", Text("WinPanel(Clone)/Result"));
		Play("click WinPanel(Clone)/CloseBtn", "wait 1");
		// Back on the report list (no stage is cleared): it closes.
		Assert.Equal((2, 1), (ClickLayer.NowClickLayer, role.stages.Count));
		Play("click ReportClose", "wait 0.3", "click CloseBtn", "wait 0.3");
		Assert.Null(GameObject.Find("V_FireFighting(Clone)"));
	}

	[Fact]
	public void ACrossServerWarBoutIsReplayedFromABetAndTheStatusWindowCloses()
	{
		Role role = MainMenu(35);
		role.copper = 20000;
		foreach (int level in new[] { 80, 70, 60, 30, 25, 20, 10 })
			Other(role, "P" + level, level);
		Menu(67);
		// A bet on the semi-final P80 - P70, fought by the war's clock.
		Play("wait 0.3", "click CrossWar_Fight5", "wait 0.5", "click WarStatus_Check_Left_Btn", "wait 0.3", "click WarStatus_Close", "wait 0.5");
		Assert.Null(GameObject.Find("V_WarStatus(Clone)"));
		Program.Server.PlayCrossRound();

		// The bet's first bout: its fight's status, whose bout replays the fight.
		Play("click CrossWar_MyGuess", "wait 0.5", "click MyGuessItem(Clone)/MyGuessItem_1_Btn", "wait 0.5");
		Assert.Equal(("P70", "P80"), (Text("WarStatus_Right_Hero_Name_Text"), Text("FightInfo0")));
		Play("click Check0", "wait 1");
		Assert.Equal(4, Fighters());
		Play("wait 40", "click WinPanel(Clone)/CloseBtn", "wait 1");
		Assert.Equal(2, ClickLayer.NowClickLayer);
		Play("click WarStatus_Close", "wait 0.5");
		Assert.Null(GameObject.Find("V_WarStatus(Clone)"));
	}

	static string Fights() => string.Join(" ", Program.Server.CrossFights.Select(f => f.id));

	[Fact]
	public void ACrossServerWarOfFewerRolesHasByesAndFightsEachRoundWhenItsTimeComes()
	{
		Role role = MainMenu(35);
		role.copper = 20000;
		Other(role, "P80", 80);
		Other(role, "P10", 10);
		Menu(67);
		// Three roles: byes in the quarter-finals, the semi-final P80 - the role; a bet on P80 (the top bar follows).
		Play("wait 0.3", "click CrossWar_Fight5", "wait 0.5", "click WarStatus_Check_Left_Btn", "wait 0.3", "click WarStatus_Close", "wait 0.5");
		Assert.Equal(("5", "10000"), (Fights(), Text("Money")));

		// A minute after the draw the semi-final is fought and the final drawn; the bet pays.
		Program.Server.CrossDrawn -= Server.CrossRoundGap;
		Play("click CrossWar_MyGuess", "wait 0.5", "click MyGuessItem(Clone)/MyGuessItem_Btn_Receive", "wait 0.5");
		Assert.Equal(("5 7", 30000, "30000"), (Fights(), role.copper, Text("Money")));
	}
}
