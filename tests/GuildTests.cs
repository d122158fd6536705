using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The guild jobs: the guild list and founding one, the guild's pages and the leader's actions.</summary>
public class GuildTests : GameTest
{
	[Fact]
	public void TheGuildListAppliesAndFoundsAGuildThatPaysItsSalary()
	{
		Role role = MainMenu(15);
		role.copper = 60000;
		Role bob = Other(role, "Bob");
		GuildRecord sea = Program.Server.FoundGuild(bob, "Sea");
		GuildRecord bay = Program.Server.FoundGuild(Other(role, "Carl"), "Bay");
		Menu(11);
		M_TongInitationTongItem Row(string name) => Host.Objects.Select(o => o.GetComponent<M_TongInitationTongItem>()).First(m => m != null && m.Viewer.TongNameText.text.Contains(name));
		M_TongInitationTongItem row = Row("Sea");
		Assert.Contains("Bob", row.Viewer.TongMasterText.text);
		Click(row.Viewer.gameObject);
		Assert.Equal(role, sea.applicants.Single());
		Assert.Contains("已经申请", row.Viewer.ApplyBtnText.text);
		// Another guild's row keeps its own state: its press applies there too.
		Click(Row("Bay").Viewer.gameObject);
		Assert.Equal(role, bay.applicants.Single());

		// Founding: the name is checked first, then the copper is paid.
		Play("click CreateTongBtn", "wait 0.2", "click ConfirmBtn", "wait 0.2");
		Assert.Contains("请输入联盟名称", Tip());
		Play("click EditBtn", "type Wave", "wait 0.1", "click CopperCreatelBtn", "click ConfirmBtn", "wait 0.5");
		GuildRecord wave = role.guild;
		Assert.Equal(("Wave", 10000), (wave.name, role.copper));
		Assert.Empty(sea.applicants);
		Assert.Null(Live("V_TongCreateTongPop(Clone)"));
		Assert.Contains("Wave", Text("tong_name"));
		Assert.Equal("盟主", Text("roleDuty"));

		// The salary once a day.
		Play("click GetSalaryBtn", "wait 0.3");
		Assert.Equal(10500, role.copper);
		Play("click GetSalaryBtn", "wait 0.3");
		Assert.Contains("今天已经领取过佣金了", Tip());

		Play("click HideBtn", "wait 0.3");
		Assert.Null(Live("V_TongPage(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void TheLeaderKicksAnswersApplicationsAndWritesTheNotice()
	{
		Role role = MainMenu(15);
		GuildRecord wave = Program.Server.FoundGuild(role, "Wave");
		Role bob = Other(role, "Bob"), carl = Other(role, "Carl"), dave = Other(role, "Dave");
		Program.Server.Join(wave, bob);
		wave.applicants.AddRange(new[] { carl, dave });
		Menu(11);
		Assert.Equal("2/20", Text("tong_member_num"));

		// Bob's line, the leader's menu, kicking him out after the question.
		M_TongPageMemberInfo line = Host.Objects.Select(o => o.GetComponent<M_TongPageMemberInfo>()).First(m => m != null && m.Viewer.TongNameWarp.or_text == "Bob");
		Click(line.Viewer.gameObject);
		Play("click BtnLeaderKickOut", "wait 0.1", "click PopOk", "wait 0.3");
		Assert.Null(bob.guild);
		Assert.Equal("1/20", Text("tong_member_num"));

		// The applications: Carl let in, Dave refused.
		Play("click Page5Btn", "wait 0.3");
		M_TongPlayerApplyItem Apply(string name) => Host.Objects.Select(o => o.GetComponent<M_TongPlayerApplyItem>()).First(m => m != null && m.Viewer.NameText.Text == name);
		Click(Apply("Carl").Viewer.AgreenBtn.gameObject);
		Click(Apply("Dave").Viewer.RefuseBtn.gameObject);
		Assert.Equal((wave, null, 0), (carl.guild, dave.guild, wave.applicants.Count));

		Play("click Page1Btn", "wait 0.2", "click EditNoticeBtn", "type Ahoy", "wait 0.3");
		Assert.Equal("Ahoy", wave.notice);
		Assert.Contains("Ahoy", Text("TongNotice"));

		// The leader cannot leave; alone he could dismiss it, not with Carl in.
		Play("click LeaveTongBtn", "wait 0.1", "click PopOk", "wait 0.3");
		Assert.Contains("盟主不能退出联盟", Tip());
		Play("click DeleteTongBtn", "wait 0.1", "click PopOk", "wait 0.3");
		Assert.Contains("联盟还有其他成员", Tip());
		Assert.Equal(wave, role.guild);

		// Leadership handed to Carl: the dissolve button leaves this role's page.
		Click(Host.Objects.Select(o => o.GetComponent<M_TongPageMemberInfo>()).First(m => m != null && m.Viewer.TongNameWarp.or_text == "Carl").Viewer.gameObject);
		Play("click BtnLeaderGiven", "wait 0.1", "click PopOk", "wait 0.3");
		Assert.Equal(carl, wave.owner);
		Assert.Equal(-1100, GameObject.Find("DeleteTongBtn").transform.position.z);
	}

	[Fact]
	public void TheSoulBallTakesOfferingsAndWakesItsBalls()
	{
		Role role = MainMenu(15);
		GuildRecord wave = Program.Server.FoundGuild(role, "Wave");
		wave.soul = 90;
		Menu(11);
		Play("click Page3Btn", "wait 0.3");
		Assert.Equal("90", Text("TotalSoulText"));

		// The free offering once a day, then the copper one; each is asked first.
		Play("click btn_free", "wait 0.1", "click PopConfirmBtn", "wait 0.3");
		Assert.Equal(("100", 10), (Text("TotalSoulText"), role.soulExploit));
		Assert.Equal("LV.1", Text("Ball1/BallLevelBox/BallLevelText"));
		Play("click btn_free", "wait 0.1", "click PopConfirmBtn", "wait 0.3");
		Assert.Contains("今天的次数已经用完了", Tip());
		Play("click btn_money", "wait 0.1");
		Assert.Contains("10000", Text("PopMoneyText"));
		Play("click PopConfirmBtn", "wait 0.3");
		Assert.Equal((0, 120), (role.copper, wave.soul));
		Play("click btn_money", "wait 0.1", "click PopConfirmBtn", "wait 0.3");
		Assert.Contains("贝里不足", Tip());
	}

	[Fact]
	public void TheDojoTakesHelpersAndIsChallenged()
	{
		Role role = MainMenu(15);
		GuildRecord wave = Program.Server.FoundGuild(role, "Wave");
		Role bob = Other(role, "Bob"), carl = Other(role, "Carl");
		Program.Server.Join(wave, bob);
		Program.Server.Join(wave, carl);
		bob.sid = "online";
		role.dojoProgress = 8;
		Menu(11);
		Play("click Page4Btn", "wait 0.3");
		Assert.Contains("第8关守将", Text("EnemyNameText"));

		// Cheering Bob on, asking him for help (a mail); then the challenge, lost alone.
		M_TongDojoMember line = Host.Objects.Select(o => o.GetComponent<M_TongDojoMember>()).Single(m => m != null && m.Viewer.MemberNameText.text == "Bob");
		Click(line.Viewer.GiveHelpBtnMove.gameObject);
		Assert.Contains(role, bob.helpers);
		Click(line.Viewer.RequireHelpBtnMove.gameObject);
		Assert.Equal("请求援助", bob.mails.Single().theme);
		Play("click btn_challenge", "wait 0.3");
		Assert.Contains("挑战失败", Tip());

		// A famous general, hired for gold after the question, wins the stage.
		int copper = role.copper;
		Play("click btn_famous_hero_help", "wait 0.2", "click PopConfirmBtn", "wait 0.3");
		Assert.Equal((80, true), (role.gold, role.dojoGeneral));
		Play("click btn_challenge", "wait 0.3");
		Assert.Contains("挑战成功", Tip());
		Assert.Equal((9, copper + 8000, false), (role.dojoProgress, role.copper, role.dojoGeneral));
		Assert.Contains("第9关守将", Text("EnemyNameText"));

		// Bob out of the guild: the list shows Carl alone, the spare row hidden.
		Play("click Page1Btn", "wait 0.3");
		Click(Host.Objects.Select(o => o.GetComponent<M_TongPageMemberInfo>()).First(m => m != null && m.Viewer.TongNameWarp.or_text == "Bob").Viewer.gameObject);
		Play("click BtnLeaderKickOut", "wait 0.1", "click PopOk", "wait 0.3", "click Page4Btn", "wait 0.3");
		Assert.Equal(new[] { "Carl" }, Host.Objects.Select(o => o.GetComponent<M_TongDojoMember>()).Where(m => m != null && m.Viewer.transform.position.z > -1000).Select(m => m.Viewer.MemberNameText.text));
	}

	[Fact]
	public void TheSeaMapRaisesTheGuildsFlagsOnPassedStages()
	{
		Role role = MainMenu(15);
		GuildRecord wave = Program.Server.FoundGuild(role, "Wave");
		role.stages["guanqia:1"] = 4;
		Menu(11);
		Play("click Page2Btn", "wait 0.3");
		M_TongBuilding Gate(string name) => Host.Objects.Select(o => o.GetComponent<M_TongBuilding>()).First(m => m != null && m.Viewer.HashMap["name"].text.text == name);
		Assert.Equal("第1章", Text("TitleObjText"));

		// Stage 2 is open but not passed: its flag waits; stage 1's is raised.
		Click(Gate("Stage 2").Viewer.HashMap["flag"].GameObj);
		Assert.Contains("您未通关不能激活联盟旗帜", Tip());
		Click(Gate("Stage 1").Viewer.HashMap["flag"].GameObj);
		Assert.Equal((role.nickname, 50), (wave.flags["guanqia:1"], wave.exp));
		Click(Gate("Stage 1").Viewer.HashMap["building"].GameObj);
		Assert.Contains("已激活", Colour("InfoText"));
	}

	[Fact]
	public void TheEscortBoatIsJoinedRepairedAndFoughtOver()
	{
		Role role = MainMenu(15);
		Program.Server.FoundGuild(role, "Wave");
		Role bob = Other(role, "Bob");
		bob.level = 10;
		Program.Server.FoundGuild(bob, "Sea");
		Menu(11);
		Play("click Page6Btn", "wait 0.3");
		Assert.Contains("海军货船", Text("CarNameText"));

		// Joining takes the day's boat out for the role's guild.
		Play("click JoinBtn", "wait 0.1", "click InstructPopBtn", "wait 0.5");
		EscortRecord boat = Program.Server.Escorts[role.area];
		Assert.Equal(("Wave", "Wave"), (boat.owner.name, Text("ChargeDart_Page_Owner_Name_txt")));
		boat.men[bob] = new EscortMan { dum = 30 };
		boat.lasting = 500;

		// Bob robs it: beating him earns repair points, then the attack cools down (gold clears it).
		Play("click PlayerListBtn", "wait 0.3");
		M_ChargeDartList line = Host.Objects.Select(o => o.GetComponent<M_ChargeDartList>()).Single(m => m != null && m.Viewer.ChargeDart_Page_Name.or_text == "Bob");
		Click(line.Viewer.ChargeDart_Page_Attack_Btn.gameObject);
		Assert.Contains("战斗胜利", Tip());
		// The fight plays in the battle view, the boats off the screen; they are back when it closes.
		Transform boats = Host.Objects.Select(o => o.GetComponent<M_ChargeDart>()).First(m => m != null).Viewer.boats_T;
		Assert.Equal(-10000f, boats.localPosition.x);
		Play("wait 40", "click WinPanel(Clone)/CloseBtn", "wait 1");
		Assert.Equal((2, 60, 0f), (ClickLayer.NowClickLayer, boat.men[role].rep, boats.localPosition.x));
		Click(line.Viewer.ChargeDart_Page_Attack_Btn.gameObject);
		Assert.Contains("攻击冷却中", Tip());
		Play("click CleanBtn", "wait 0.3");
		Assert.Equal((90, 0L), (role.gold, boat.men[role].coolUntil));

		Play("click UserBtn", "wait 0.3");
		Assert.Equal((545, 15), (boat.lasting, boat.men[role].rep));
		Assert.Equal("15", Text("ChargeDart_Page_UserToCar_Point_Num"));
		Play("click CloseBtn", "wait 0.3");
		Assert.Null(Live("V_ChargeDart(Clone)"));
	}

	[Fact]
	public void TheMoneyTreeShakesFreeThenForGoldAfterAsking()
	{
		Role role = MainMenu(15);
		Play("click UIActivityCommon", "wait 0.5", "click Activity_Tab_MoneyTree", "wait 0.5");
		Assert.Equal("10", Text("TodayCanFindText"));
		Play("click find_1time", "wait 0.3");
		Assert.Equal((12000, "9"), (role.copper, Text("TodayCanFindText")));
		Assert.Contains("获得2000贝里", Tip());
		Play("click find_10times", "wait 0.3");
		Assert.Contains("今日摇钱次数不足", Tip());

		// A paid shake is asked about first.
		Play("click find_1time", "wait 0.3");
		Assert.Contains("5钻石", Colour("SystemTipsText"));
		Play("click MoneyTree_System_Tip_sure", "wait 0.3");
		Assert.Equal((95, 14000), (role.gold, role.copper));
		role.gold = 0;
		Play("click find_1time", "wait 0.3", "click MoneyTree_System_Tip_sure", "wait 0.3");
		Assert.Contains("钻石不足", Tip());

		Play("click Activity_Close", "wait 0.5");
		Assert.Null(Live("V_MineofDeepsea(Clone)"));
		Assert.Null(Live("V_ActivityCommon(Clone)"));
	}

	[Fact]
	public void TheArenaRanksChallengesPaysAndReports()
	{
		Role role = MainMenu(15);
		Role bob = Other(role, "Bob"), carl = Other(role, "Carl");
		bob.level = 10;
		carl.level = 30;
		Program.Server.ArenaRanks[role.area] = new System.Collections.Generic.List<Role> { carl, bob };
		Menu(6);
		Assert.Equal("3", Text("MyNum"));

		// Bob, ranked above, falls: the two swap, and the challenge cools down.
		M_FireFighting_Item Pick(string name) => Host.Objects.Select(o => o.GetComponent<M_FireFighting_Item>()).First(m => m != null && m.Viewer.Name.GetComponent<TextMesh>().text.Contains(name));
		Click(Pick("Bob").Viewer.ItemBtn.gameObject);
		Assert.Equal("Bob", Text("EnemyName"));
		Play("click ChallengeBtn", "wait 0.3");
		Assert.Contains("挑战胜利,当前排名2", Tip());
		Assert.Equal(("2", role), (Text("MyNum"), Program.Server.ArenaRanks[role.area][1]));
		// The fight plays in the battle view; closing it goes back to the arena.
		Play("wait 40", "click WinPanel(Clone)/CloseBtn", "wait 1");
		Click(Pick("Carl").Viewer.ItemBtn.gameObject);
		Play("click ChallengeBtn", "wait 0.3");
		Assert.Contains("挑战冷却中", Tip());

		Play("click BellyRewardBtn", "wait 0.3");
		Assert.Equal(21000, role.copper);
		Play("click BellyRewardBtn", "wait 0.3");
		Assert.Contains("今天的奖励已经领取过了", Tip());
		Play("click FightInfoBtn", "wait 0.3");
		Assert.Contains("你挑战了Bob", Colour("DesText"));
		Play("click ReportClose", "wait 0.3", "click CloseBtn", "wait 0.3");
		Assert.Null(Live("V_FireFighting(Clone)"));
	}

	[Fact]
	public void ACampIsChosenByChanceAndItsWarIsFought()
	{
		Role role = MainMenu(15);
		Role bob = Other(role, "Bob");
		bob.level = 10;
		bob.camp = 2;
		// The main scene's camp button (Menu_Menu_Frame_SH).
		Play("click SelectWarCamp_Btn", "wait 0.5", "click SelectWarCamp_Button_Random", "wait 1");
		Assert.Equal((1, 122), (role.camp, role.gold));
		Assert.Contains("您加入了海军", Tip());
		Assert.Null(Live("V_SelectWarCamp(Clone)"));

		// The war's round: the role beats Bob, a goal for the navy, and the win's reward (the 2 gold above).
		Assert.Equal(("1", "0", "1"), (Text("HeroicGoals"), Text("JusticeGoals"), Text("WarCamp_Text_CurWin_Value")));
		Assert.Equal(("5%", "2钻石", "150"), (Text("WarCamp_Text_AttAdd"), Text("WarCamp_Text_Gold_Value"), Text("WarCamp_Text_Exp_Value")));
		Play("click WarCamp_Button_All", "wait 0.3");
		Assert.Contains(role.nickname + "击败了Bob", Colour("FightInfoText"));
		// A rank slot shows its role's equipment; back on the panel, its close gives the menu its layer.
		Play("click JusticeRank0", "wait 0.5");
		Assert.Contains("Bob", Text("Check_NickName"));
		Play("click Check_Hide", "wait 0.5", "click WarCamp_Close", "wait 0.3");
		Assert.Equal((null, 0), (Live("WarCamp(Clone)"), ClickLayer.NowClickLayer));
	}

	[Fact]
	public void TheCrossServerWarTakesBetsAndPaysTheRightOnes()
	{
		Role role = MainMenu(35);
		role.copper = 20000;
		Role[] others = new[] { 80, 70, 60, 30, 25, 20, 10 }.Select(level => { Role r = Other(role, "P" + level); r.level = level; return r; }).ToArray();
		Menu(67);
		Play("wait 0.3", "click CrossWar_Fight5", "wait 0.5");
		Assert.Equal(("半决赛", "P80", "P70"), (Text("WarStatus_Title_Txt"), Text("WarStatus_Left_Hero_Name_Text"), Text("WarStatus_Right_Hero_Name_Text")));

		// A bet on P80 before the semi-final; the next one is short of copper.
		Play("click WarStatus_Check_Left_Btn", "wait 0.3");
		Assert.Equal(10000, role.copper);
		role.copper = 5000;
		Play("click CrossWar_Fight6", "wait 0.5", "click WarStatus_Check_Right_Btn", "wait 0.3");
		Assert.Contains("贝里不足", Tip());

		// The semi-finals are fought; the right bet pays twice its stake.
		Program.Server.PlayCrossRound();
		Play("click CrossWar_MyGuess", "wait 0.5");
		Assert.Equal("下注成功", Text("MyGuessItem(Clone)/MyGuessItem_Item_Status_Text"));
		Play("click MyGuessItem(Clone)/MyGuessItem_Btn_Receive", "wait 0.5");
		Assert.Equal(25000, role.copper);

		// The role won its quarter-final: its prize is taken once.
		Play("click MyGuess_Close", "wait 0.5", "click CrossWar_MyPrize", "wait 0.5", "click MyRewardItem(Clone)/MyRewardItem_Recevie_Button", "wait 0.5");
		Assert.Equal(50000, role.copper);
		Assert.Contains("已领取", Text("MyRewardItem(Clone)/MyRewardItem_Recevie_Button/MyRewardItem_Recevie_Button_Tf"));
		Play("click MyReward_Close", "wait 0.5", "click CrossWar_Hide", "wait 0.3");
		Assert.Null(Live("CrossServerWar(Clone)"));
	}
}
