using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The settings, the rankings and the black-market boat.</summary>
public class BoatSettingTests : GameTest
{
	static GameObject Row(int n) => GameObject.Find("Ranking_message" + n);

	[Fact]
	public void SettingsShowThePlayerTakeFeedbackAndManageTheAccount()
	{
		Role role = MainMenu(1);
		role.exp = 40;
		Play("click HeroInfo", "wait 0.3");
		Assert.Equal((role.nickname, role.hp + "/" + role.MaxHp, "40/100"), (Text("Name"), Text("HpValue"), Text("ExpValue")));

		// Potions for gold (two small ones: the hp fills up); full, the server says so; a stamina refill.
		(role.hp, role.stamina) = (10, 0);
		Play("click HpBtn", "wait 0.1", "click HPAdd", "click HPOK", "wait 0.3");
		Assert.Equal((80, "110/110"), (role.gold, Text("HpValue")));
		Play("click HpBtn", "wait 0.1", "click HPOK", "wait 0.3");
		Assert.Contains("生命值已满", Tip());
		Play("click StaminaBtn", "wait 0.1", "click StaminaOK", "wait 0.3");
		Assert.Equal((60, "50/" + role.MaxStamina), (role.gold, Text("StaminaValue")));

		// The account page: the areas from the platform server, the role in this one.
		Play("click Bg2", "wait 0.3");
		Assert.Equal(("一区", role.nickname), (Text("ServerValue"), Text("UserName")));
		Assert.Equal(2, Host.Objects.Count(o => o.name == "SettingInfoBtn(Clone)"));

		// Feedback: an empty one is refused by the server, then one a minute.
		Play("click Bg4", "click ButtonYes", "wait 0.3");
		Assert.Contains("反馈内容不能为空", Tip());
		Play("wait 61", "click KuangDI", "type the \"sails\" are torn", "click ButtonYes", "wait 0.3");
		Assert.Equal("the \"sails\" are torn", role.feedback.Single().question);
		Play("click ButtonYes", "wait 0.3");
		Assert.Contains("一分钟内只能提交一次", Tip());

		// The password: the code's length rule, then the change; then the binding.
		Account account = Program.Server.Accounts["tester"];
		Play("click Bg2", "wait 0.3", "click ManagePageBtn", "click ChangePassard", "click OldPasswordBg", "type secret1", "click NewPassowBg", "type abc", "click BtnSure3", "wait 0.3");
		Assert.Contains("新密码位数不对", Tip());
		Play("click NewPassowBg", "type newpass1", "click SurePassword", "type newpass1", "click BtnSure3", "wait 0.3");
		Assert.Equal("newpass1", account.Password);
		Play("click Bingding", "click BtnSure1", "wait 0.1");
		Assert.Contains("邮箱不能为空", Tip());
		Play("click MailBg", "type me@sea.example", "click PasswordBg", "type newpass1", "click BtnSure1", "wait 0.3");
		Assert.Equal("me@sea.example", account.Email);

		// The user centre and the logout are the platform SDK's.
		Play("click ManagePageCloseBtn", "click UserCenterBtn");
		Assert.True(Bonjour.UserCenterShown);
		Play("click AccountBtn", "click CloseBtn", "wait 0.2");
		Assert.Null(Bonjour.Account);
		Assert.Null(GameObject.Find("V_SettingPage(Clone)"));
	}

	[Fact]
	public void AnotherAreaFromTheSettingsGoesBackThroughRoleCreation()
	{
		MainMenu(1);
		// A full area gets no button and leaves no gap: the other three share the first row.
		Program.Server.Areas.Insert(1, new Area { No = 3, Id = "area:3", Name = "三区", State = "full" });
		Program.Server.Areas.Insert(2, new Area { No = 4, Id = "area:4", Name = "四区", State = "" });
		Play("click HeroInfo", "wait 0.3", "click Bg2", "wait 0.3");
		GameObject[] areas = Host.Objects.Where(o => o.name == "SettingInfoBtn(Clone)").ToArray();
		Assert.Equal(3, areas.Length);
		Assert.Single(areas.Select(a => a.transform.position.y).Distinct());
		Click(areas.Last().transform.FindChild("ServerBtn").gameObject);
		Assert.Equal(Game_Scence_Info.CreateRoleOpenScenceNum, Application.loadedLevel);
		Play("click Create_Role_Btn", "wait 0.5");
		Assert.Equal(Game_Scence_Info.MainScenceNum, Application.loadedLevel);
		Assert.Equal(new[] { "area:1", "area:2" }, Program.Server.Roles.Select(r => r.area));
	}

	[Fact]
	public void RankingsRankTheAreasRolesAndShowAnothersEquipment()
	{
		Role role = MainMenu(18);
		Other(role, "Bob", 20);
		Menu(12);
		// The level ranking: Bob above the player, the rest of the hundred rows empty.
		Assert.Contains("我的名次：2", Text("MyPosition"));
		Assert.Contains("主角名称", Text("Title2"));
		Assert.Contains("Bob", Row(0).transform.Find("text2").GetComponent<TextMesh>().text);
		Assert.Contains(role.nickname, Row(1).transform.Find("text2").GetComponent<TextMesh>().text);
		Assert.Equal("", Row(2).transform.Find("text2").GetComponent<TextMesh>().text);
		Assert.True(GameObject.Find("title0").renderer.enabled);

		// Another type; a search for a name not there gives a notice.
		role.campWin = 3;
		Click(GameObject.Find("head_War"));
		Assert.Contains("我的名次：1", Text("MyPosition"));
		Play("click rank_search_name", "type Nobody", "click rank_search_btn", "wait 0.2");
		Assert.Contains("排行榜中没有Nobody", Tip());

		// Bob's equipment, through the row's menu; back to the ranking, which closes.
		Click(Row(1).transform.Find("btn_select").gameObject);
		Click(Host.Objects.First(o => o.name.StartsWith("ClickMenuItem") && o.GetComponent<TextMesh>().text == "查看装备"));
		Assert.Contains("Bob", Text("Check_NickName"));
		Play("click Check_Hide", "wait 0.2");
		// A private chat with Bob from the same menu; the chat's close brings the ranking back.
		Click(Row(1).transform.Find("btn_select").gameObject);
		Click(Host.Objects.First(o => o.name.StartsWith("ClickMenuItem") && o.GetComponent<TextMesh>().text == "私聊"));
		Play("click Chat_InputText", "type psst", "click Chat_Send", "wait 0.3");
		Assert.Equal((4, "Bob", "psst"), (Program.Server.Chat.Last().channel, Program.Server.Chat.Last().to.nickname, Program.Server.Chat.Last().content));
		Play("click Chat_Hide", "wait 0.2", "click rank_btn_hide", "wait 0.2");
		Assert.Null(GameObject.Find("V_Ranking(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void TheBoatsIndustriesAreBoughtRunAndHarvested()
	{
		Role role = MainMenu(1);
		Play("click BackBoatBtn", "wait 0.3");
		Assert.NotNull(GameObject.Find("V_MainBoat(Clone)"));
		Play("click BlackShop_industry_star_stone_clickopen_btn", "wait 0.1");
		Assert.Contains("20级开启星石产业", Tip());

		// Buying the first industry for its copper; the manager's offers, a better set for gold (asked once, then not).
		Play("click BlackShop_industry_meritorious_service_clickopen_btn", "wait 0.1");
		Assert.Contains("1000贝里", Text("BuyContents"));
		Play("click BlackShop_buy_industry_sure", "wait 0.3");
		Assert.Equal((1, 9000), (role.industries[0].State, role.copper));
		Play("click BlackShop_industry_meritorious_service_management_btn", "wait 0.3");
		Assert.Contains("60分钟产出", GameObject.Find("ThreeContents").GetComponent<ColorTextMain>().Text);
		Play("click BlackShop_business_strategy_refresh_btn", "wait 0.1", "click BlackShopTip_Ask_Page_Button_If_Never_Tip", "click BlackShopTip_Ask_Page_Button_Yes", "wait 0.3",
			"click BlackShop_business_strategy_refresh_btn", "wait 0.3");
		Assert.Equal((80, 2), (role.gold, role.industries[0].tier));

		// An offer that costs gold is asked about; it runs for its hour, sped up for six gold, then harvested.
		Play("click BlackShop_business_strategy_work3", "wait 0.1", "click BlackShopTip_Ask_Page_Button_Yes", "wait 1.2");
		Assert.Equal((70, 2), (role.gold, role.industries[0].State));
		Assert.StartsWith("00:59:", Text("Service_TiemText"));
		Play("click BlackShop_industry_meritorious_service_acceleration", "wait 0.1", "click BlackShopTip_Ask_Page_Button_Yes", "wait 0.3");
		Assert.Equal((64, 3), (role.gold, role.industries[0].State));
		Play("click BlackShop_industry_meritorious_service_harvest", "wait 0.3");
		Assert.Equal((240, 1), (role.geste, role.industries[0].State));
		Assert.Contains("获得240功勋", Tip());

		// Without gold the server refuses; the boat button closes the boat.
		role.gold = 0;
		Play("click BlackShop_industry_meritorious_service_management_btn", "wait 0.3", "click BlackShop_business_strategy_work4", "wait 0.1", "click BlackShopTip_Ask_Page_Button_Yes", "wait 0.3");
		Assert.Contains("钻石不足", Tip());
		Play("click BlackShop_business_strategy_close", "wait 0.1", "click BackBoatBtn", "wait 0.3");
		Assert.Null(GameObject.Find("V_MainBoat(Clone)"));
	}

	[Fact]
	public void PlunderRobsAnotherBoatAndLogsIt()
	{
		Role role = MainMenu(1);
		Role bob = Other(role, "Bob", 1);
		IndustryRecord copper = bob.industries[1];
		(copper.open, copper.producing, copper.offer, copper.end) = (true, true, 4, Server.NowMs() + 3600000);
		Play("click BackBoatBtn", "wait 0.3", "click MainBoatPage_Boat_Lueduo", "wait 0.3");
		Assert.Equal(("Bob", "5"), (Text("Bottom1_name"), Text("PlunderNum").Substring(Text("PlunderNum").IndexOf('>') + 1, 1)));
		Assert.Contains("可抢夺1200贝里", Text("Bottom1_reward"));

		// A fifth of Bob's copper changes hands (and the purse the top bar shows); both logs tell of it; the boat is gone from the sea.
		int copperBefore = role.copper;
		Play("click BoatPlunder_Bottom_PlayerList_rob_btn1", "wait 0.3");
		Assert.Equal((copperBefore + 1200, 1200, 1, copperBefore + 1200), (role.copper, copper.robbed, copper.robCount, HxRoleUser.instance().getcopper()));
		Assert.Contains("抢夺成功", Tip());
		Assert.Contains("成功抢夺[<c:FFFF33>Bob", Host.Objects.Single(o => o.name == "V_BoatPlunderLogTipsItem(Clone)").GetComponent<ColorTextMain>().Text);
		Assert.Equal("ROBBED", (string)bob.boatLog.Single()["type"]);
		Play("click BoatPlunder_Bottom_PlayerList_rob_btn1", "wait 0.3");
		Assert.Contains("已没有可抢夺的产出", Tip());

		Play("click BoatPlunder_Button_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_BoatPlunder(Clone)"));
		Assert.NotNull(GameObject.Find("V_MainBoat(Clone)"));
	}

	[Fact]
	public void SlavesAreGrippedIntoACageGiveGesteAndGoFree()
	{
		Role role = MainMenu(1);
		Role bob = Other(role, "Bob", 1);
		Play("click BackBoatBtn", "wait 0.3", "click MainBoatPage_Boat_Gang_Lao3", "wait 0.3");
		Assert.Contains("自由", Text("SlaverStatus_Value"));

		// The first cage's list, Bob gripped (the same power wins); the second cage for gold; no one left to grip.
		Play("click CageBg1", "wait 0.3", "click Slaver_button", "wait 0.3");
		Assert.Equal(role, bob.master);
		Assert.Contains("俘虏了[Bob]", Tip());
		Assert.Contains("主人", Text("SlaverStatus_Value"));
		Assert.Contains("Bob", Text("SlaverName"));
		Play("click Lock2", "wait 0.3", "click CageBg2", "wait 0.3");
		Assert.Equal((true, 0), (role.cage2, role.gold));
		Assert.Contains("暂时还没有可俘虏的玩家", Tip());

		// Ten minutes of service bring ten geste; freeing him is asked first.
		bob.slaveTaken -= 600000;
		Play("click HeadMap", "wait 0.5", "click MySlaver_btn_Receive", "wait 0.3", "click guibutton");
		Assert.Equal(10, role.geste);
		Play("click HeadMap", "wait 0.5", "click MySlaver_btn_Release", "wait 0.1", "click BlackShop_Slaver_dealwith_sure", "wait 0.3");
		Assert.Null(bob.master);
		Assert.Empty(role.slaves);
		Play("click BoatPlunder_Button_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_BoatSlaver(Clone)"));
	}
}
