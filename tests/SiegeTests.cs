using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>Fights between roles replayed: an arena report, a cross-server war bout; the war's status window closing.</summary>
public class SiegeTests : GameTest
{
	static Role MainMenu(int level)
	{
		Role role = EnterMainScene();
		role.level = level;
		Play("click Game_New_Close", "wait 0.1");
		HxRoleUser.instance().sendCodeUserInfo();
		Play("wait 0.3", "click Game_New_Close", "wait 0.1");
		return role;
	}

	static Role Other(Role like, string name, int level)
	{
		Role other = new Role { id = like.id + 100 + Program.Server.Roles.Count, user_id = like.user_id + 100 + Program.Server.Roles.Count, area = like.area, openid = "other", nickname = name, level = level };
		Program.Server.Roles.Add(other);
		return other;
	}

	static void Click(GameObject button)
	{
		Host.Press(button);
		Host.Frame();
		Host.Release();
		Host.Frame();
		Host.Run(0.3f);
	}

	static void Menu(int id) => Click(Host.Objects.Select(o => o.GetComponent<M_GameMenu_Btn>()).First(b => b != null && b.Win_id == id).Viewer.gameObject);

	static int Fighters() => Host.Objects.Count(o => o.activeInHierarchy && o.GetComponent<V_PeopleDoll>() != null && o.transform.parent.name == "ModleAll");

	[Fact]
	public void AnArenaReportReplaysTheFightThatDecidedIt()
	{
		Role role = MainMenu(15);
		Role bob = Other(role, "Bob", 10);
		Program.Server.ArenaRanks[role.area] = new System.Collections.Generic.List<Role> { bob };
		Menu(6);
		Click(Host.Objects.Select(o => o.GetComponent<M_FireFighting_Item>()).First(m => m != null && m.Viewer.Name.GetComponent<TextMesh>().text.Contains("Bob")).Viewer.ItemBtn.gameObject);
		Play("click ChallengeBtn", "wait 0.3");
		Assert.Contains("挑战胜利", Tip());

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
	public void ACrossServerWarBoutIsReplayedAndTheStatusWindowCloses()
	{
		Role role = MainMenu(35);
		foreach (int level in new[] { 80, 70, 60, 30, 25, 20, 10 })
			Other(role, "P" + level, level);
		Menu(67);
		Play("wait 0.3", "click CrossWar_Fight4", "wait 0.5");
		Assert.Equal(("P30", role.nickname), (Text("WarStatus_Right_Hero_Name_Text"), Text("FightInfo0")));
		Play("click Check0", "wait 1");
		Assert.Equal(4, Fighters());
		Play("wait 40", "click WinPanel(Clone)/CloseBtn", "wait 1", "click WarStatus_Close", "wait 0.5");
		Assert.Null(GameObject.Find("V_WarStatus(Clone)"));
		Assert.Equal(1, ClickLayer.NowClickLayer);
	}
}
