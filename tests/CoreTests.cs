using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The logic layer's core and the main scene: from the start to the main scene through the game link, the router, the window manager.</summary>
public class CoreTests : GameTest
{
	static void Post(string name, object data) => NotificationCenter.DefaultCenter().PostNotification(null, name, data);

	[Fact]
	public void TheMainSceneShowsTheRoleAndItsMenu()
	{
		Role role = EnterMainScene();
		Assert.Equal(role.nickname, HxRoleUser.getNickName());
		Assert.Equal((role.level.ToString(), role.gold.ToString(), role.copper.ToString(), role.Power.ToString()), (Text("Level"), Text("Gold"), Text("Money"), Text("Power")));
		Assert.Equal(role.stamina + "/" + role.MaxStamina, Text("HeroStamina_Text"));
		// The menu holds the windows open at level 1 (and the turntable the VIP wheel and the diamonds table); the panel names the next ones to open.
		Assert.Equal(new[] { 2, 3, 7, 77, 78 }, Host.Objects.Select(o => o.GetComponent<M_GameMenu_Btn>()).Where(b => b != null && b.Slip == GameObject.Find("BoatScene/Slip").GetComponent<Slip_Auto>()).Select(b => b.Win_id));
		Assert.Equal("Lv.5 Sweep", GameObject.Find("Game_New_Text0").GetComponent<TextWarp>().or_text);

		// The panel holds the input until it is closed; then the menu's buttons work.
		Play("click Game_New_Close", "wait 0.1", "click UIMenuMarket", "wait 0.1");
		Assert.Null(GameObject.Find("Game_New_Function(Clone)"));
		Assert.NotNull(GameObject.Find("V_Market(Clone)"));
		Play("click Gift_Close", "wait 0.1");
		Assert.Equal(0, ClickLayer.NowClickLayer);

		// A buff icon tells the buff and its time left.
		Play("click Game_Drug_pc_0", "wait 0.1");
		Assert.Contains("Newcomer bonus 71:59", Tip());
	}

	[Fact]
	public void TheRouterNamesTheIrregularNotifications()
	{
		Assert.Equal(new[] { "on_HxToy" }, Main_Event_Out_Router.names_of(HxMain.evt("HxToy", "Toy", "Init", null)));
		Assert.Equal(new[] { "on_HxPeoplePropertyPeople", "on_HxPeoplePropertySelectInit" }, Main_Event_Out_Router.names_of(HxMain.evt("HxPeoplePropertyPeople", "PeopleProperty", "SelectInit", null)));
		Assert.Equal(new[] { "on_HxPeoplePropertyShowClose" }, Main_Event_Out_Router.names_of(HxMain.evt("HxPeopleProperty", "PeopleProperty", "Hide", null)));
		Assert.Equal(new[] { "on_people_property_refresh" }, Main_Event_Out_Router.names_of(HxMain.evt("HxPeopleProperty", "PeopleProperty", "Refresh", null)));
		Assert.Equal(new[] { "main_scence_on_init_msg_come" }, Main_Event_Out_Router.names_of(HxMain.evt("HxMainScenceInit", "Main_Scence_Init", "Left_Info_Box_Init", null)));
		Assert.Equal(new[] { "on_HxHxGangMainTips" }, Main_Event_Out_Router.names_of(HxMain.evt("HxGangMainTips", "GameMenu", "Show", null)));
		Assert.Equal(new[] { "system_tip_show_text" }, Main_Event_Out_Router.names_of(HxMain.evt("HxNoticeCommon", "Notice_Send", "Msg", "x")));
	}

	[Fact]
	public void TheWindowManagerClosesByAnyCaseAndTheLastControlForNoName()
	{
		EnterMainScene();
		// No name: the control opened last, never the main scene's own nor a view alone (the new-feature panel).
		Post("On_Destory_Control", null);
		Host.Frame();
		Assert.NotNull(GameObject.Find("Game_New_Function(Clone)"));
		Assert.NotNull(GameObject.Find("V_GameMenu(Clone)"));
		Post("On_Destory_Control", "c_maINSceneTopInfo");
		Host.Frame();
		Assert.Null(GameObject.Find("V_MainSceneTopInfo(Clone)"));
		Assert.NotNull(GameObject.Find("V_GameMenu(Clone)"));
	}

	[Fact]
	public void AFailedExchangeShowsTheReconnectPageAndReleasesItsLock()
	{
		Role role = EnterMainScene();
		Program.Server.Stop();
		HxRoleUser.instance().sendCodeRefreshPurse();
		Assert.Equal(43f, GameObject.Find("Loading/Loading_Page").transform.localPosition.z);
		Host.Run(0.1f);
		Assert.True(GameObject.Find("System/Reconnect_Page").activeSelf);
		Assert.Equal("您的网络出现异常,请重新进入游戏!", Text("Reconnect_Title"));
		Assert.Equal(1000f, GameObject.Find("Loading/Loading_Page").transform.localPosition.z);
		Assert.Equal(role.gold, HxRoleUser.instance().getgold());
	}
}
