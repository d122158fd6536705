/*
 * Drives the world boss window end to end against an in-process server whose boss record the test
 * seeds directly and then reads back. The test opens the boss from the activity hub, challenges it
 * twice with a gold-paid cooldown clear in between, and checks that the server's damage totals
 * match the progress text and the ranking. It ends by opening a ranked player's equipment view and
 * closing everything back to click layer 0.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The world boss, joined from the activity hub's row.</summary>
public class WorldBossTests : GameTest
{
	/// <summary>
	/// Only rows whose parent sits below local z 1000 count, so parked copies are skipped; Single
	/// throws unless exactly one row matches.
	/// </summary>
	static BossBattle_Button_Property Ranked(string name) => Host.Objects.Select(o => o.GetComponent<BossBattle_Button_Property>()).Single(p => p != null && p.gameObject.activeInHierarchy && p.PlayerName == name && p.transform.parent.localPosition.z < 1000);

	[Fact]
	public void TheHubsRowOpensTheBossWhoseChallengesWearItDown()
	{
		Role role = MainMenu(), bob = Other(role, "Bob");
		// Whole days since the epoch make this today's record; 39500 of 40000 health leaves
		// exactly Bob's 500 damage missing.
		WorldBossRecord boss = Program.Server.WorldBosses[role.area] = new WorldBossRecord { day = Server.NowMs() / 86400000, health = 39500 };
		boss.hurt[bob] = 500;
		Play("click UIActivityCommon", "wait 0.5");
		Click(Host.Objects.Select(o => o.GetComponent<V_Activity_Item>()).Single(v => v != null && v.gameObject.activeInHierarchy && Reflect.field(v.ActivityInfo, "Id") as string == "activity:4").Activity_Button.gameObject, 0.5f);
		Assert.Null(GameObject.Find("V_ActivityCommon(Clone)"));
		Assert.Equal(("深海神兽  39500/40000", 1), (Text("BossBattle_ProgressTf"), ClickLayer.NowClickLayer));
		Assert.Equal("500", Ranked("Bob").transform.parent.Find("BossBattle_Text_Hurt").GetComponent<TextMesh>().text);

		// A challenge is fought by the line-up and played in the battle view; the window is back when it closes.
		Transform window = GameObject.Find("BossBattle(Clone)").transform;
		Play("click BossBattle_RightBottom/BossBattle_Button_Challenge", "wait 0.5");
		Assert.Contains("对BOSS造成" + boss.hurt[role] + "点伤害", Tip());
		// While the battle plays, the window is parked at x 10000; it returns to 0 once the fail
		// panel closes.
		Assert.Equal(10000f, window.localPosition.x);
		Play("wait 40", "click FailPanel(Clone)/CloseBtn", "wait 1");
		Assert.Equal((1, 0f), (ClickLayer.NowClickLayer, window.localPosition.x));
		Assert.Equal("深海神兽  " + boss.health + "/40000", Text("BossBattle_ProgressTf"));
		Play("click BossBattle_RightBottom/BossBattle_Button_Challenge", "wait 0.5");
		// A challenge straight after the first one is refused while cooling.
		Assert.Contains("挑战冷却中", Tip());

		// Clearing the cooling takes gold (too little: the tip); then the second challenge.
		role.gold = 5;
		Play("click BossBattle_Button_Cooling", "wait 0.5");
		Assert.Contains("钻石不足", Tip());
		role.gold = 100;
		Play("click BossBattle_Button_Cooling", "wait 0.5", "click BossBattle_RightBottom/BossBattle_Button_Challenge", "wait 40", "click FailPanel(Clone)/CloseBtn", "wait 1");
		// 100 minus 90 means the clear cost 10 gold, and the count of 2 means Bob's entry plus the
		// role's.
		Assert.Equal((90, 2), (role.gold, boss.hurt.Count));
		// Both challenges add to one damage entry, which exceeds Bob's 500, so the role ranks
		// first.
		Assert.True(39500 - boss.health == boss.hurt[role] && boss.hurt[role] > 500);
		Assert.Equal(("深海神兽  " + boss.health + "/40000", "对Boss造成的伤害：" + boss.hurt[role]), (Text("BossBattle_ProgressTf"), Text("BossBattle_HurtTf")));

		// The ranking: most damage first; a row shows its role's equipment.
		Assert.True(Ranked(role.nickname).transform.parent.localPosition.y < Ranked("Bob").transform.parent.localPosition.y);
		Click(Ranked("Bob").gameObject, 0.5f);
		Assert.Contains("Bob", Text("Check_NickName"));
		Play("click Check_Hide", "wait 0.5");
		Assert.Equal(1, ClickLayer.NowClickLayer);

		Play("click BossBattle_Button_Close", "wait 1");
		Assert.Null(GameObject.Find("BossBattle(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}
}
