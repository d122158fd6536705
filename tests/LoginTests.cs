/*
 * Drives the login flow through the client's screens against the in-process server. Each test
 * seeds accounts, roles and areas in Program.Server, types the credentials with LogIn, then checks
 * the shown texts, the loaded scene number and the SHUserInfo values the client fills in. Player
 * must run before LogIn for a known account, so the server holds it under its name by the time the
 * login arrives.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The first job: log in, choose a server and a role (or create one), enter the main scene.</summary>
public class LoginTests : GameTest
{
	static void LogIn(string account, string password)
	{
		Play("click sign_in_box1", "type " + account, "click sign_in_box2", "type " + password, "click Login_Btn", "wait 0.5");
	}

	static Account Player(string name, string password)
	{
		// OpenId is u1, so roles seeded with openid u1 belong to this account.
		Account account = new Account { Id = 1, Username = name, Password = password, OpenId = "u1" };
		Program.Server.Accounts[name] = account;
		return account;
	}

	[Fact]
	public void ANewPlayerSignsUpCreatesARoleAndEntersTheMainScene()
	{
		// No account is seeded, so logging in with an unknown name signs the player up.
		LogIn("tester", "secret1");
		Assert.Equal("ID:tester", Text("Now_User_Account"));
		Assert.Equal("开始游戏", Text("Login_Btn_Text"));
		Assert.Equal("一区", Text("Now_User_Server"));

		Play("click Server_Btn", "wait 0.2");
		Assert.Equal(Game_Scence_Info.CreateRoleOpenScenceNum, Application.loadedLevel);
		string name = Text("Name_Input/Text");
		// The create-role screen proposes a name. The same value is later expected as the role's
		// nickname and as SHUserInfo.UserName.
		Assert.NotEqual("", name);
		Play("click Create_Role_Btn", "wait 0.2");

		Assert.Equal(Game_Scence_Info.MainScenceNum, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("CoreMain").GetComponent("CoreMain"));
		// Single fails if the create button made no role or more than one.
		Role role = Program.Server.Roles.Single();
		Assert.Equal((name, "area:1", "u1", 1), (role.nickname, role.area, role.openid, role.sex));
		Assert.Equal((name, role.user_id), (SHUserInfo.UserName, SHUserInfo.UserId));

		// The saved login signs the player in on the next start.
		Program.Boot();
		// Boot restarts the client on the same server. The 1.5 seconds let the saved login finish
		// before the texts are read.
		Host.Run(1.5f);
		Assert.Equal("ID:tester", Text("Now_User_Account"));
		Assert.Equal("开始游戏", Text("Login_Btn_Text"));
	}

	[Fact]
	public void AnExistingRoleEntersTheMainScene()
	{
		// LastAreaId makes area 2 both the preselected area and the one shown as last logged in.
		Player("veteran", "pass99").LastAreaId = "area:2";
		Program.Server.Roles.Add(new Role { id = 20001, user_id = 20001, area = "area:2", openid = "u1", pf = "office", nickname = "老玩家", sex = 0, level = 12 });
		// A full area gets no button and leaves no gap: the other three share the first row.
		Program.Server.Areas.Insert(1, new Area { No = 3, Id = "area:3", Name = "三区", State = "full" });
		Program.Server.Areas.Add(new Area { No = 4, Id = "area:4", Name = "四区", State = "" });
		LogIn("veteran", "pass99");
		Assert.Equal("二区", Text("Now_User_Server"));
		Assert.Equal("二区", Text("Last_Login_Server"));
		GameObject Area(string name) => Host.Objects.FirstOrDefault(o => o.name == "Server_Btn" && o.GetComponentsInChildren(typeof(TextMesh)).Any(t => ((TextMesh)t).text == name));
		Assert.Null(Area("三区"));
		// The same height means area 4 took the place area 3 would have had. With areas 1, 2 and 4
		// in one row, area 4 lies to the right of area 2.
		Assert.Equal(Area("一区").transform.position.y, Area("四区").transform.position.y);
		Assert.True(Area("四区").transform.position.x > Area("二区").transform.position.x);

		// The area's button, then the role's head in the slot it fills.
		Host.Press(Area("二区"));
		// A press followed by a release 0.02 seconds later counts as a click on the area's button.
		Play("wait 0.02", "release");
		Assert.Equal("老玩家", Text("Role_Info_1/User_Account_Center_User_Name"));
		Assert.Equal("12", Text("Role_Info_1/User_Account_Center_Level_Value"));

		Play("click Role_Info_1/User_Account_Center_Head_Bmp", "wait 0.2");
		Assert.Equal(Game_Scence_Info.MainScenceNum, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("CoreMain").GetComponent("CoreMain"));
		Assert.Equal(("老玩家", 20001, "area:2"), (SHUserInfo.UserName, SHUserInfo.UserId, SHUserInfo.NowPlatformServerId));
		// The game link ends in the area's number, 2 for area:2.
		Assert.Equal(Program.Server.BaseUrl + "game/2?v=", SHUserInfo.PHP_LINK);
	}

	[Fact]
	public void AWrongPasswordGetsTheServersError()
	{
		Player("tester", "secret1");
		LogIn("tester", "wrong");
		Assert.Contains("用户名或密码错误", Tip());
		Assert.Equal("登录游戏", Text("Login_Btn_Text"));
		// After the refused login, the account label still shows its signed-out text.
		Assert.Equal("点击登录", Text("Now_User_Account"));
		Assert.Null(GameObject.Find("Server_List_Page(Clone)"));
	}

	[Fact]
	public void AnEmptyAccountOrPasswordGetsTheGamesTip()
	{
		Play("click Login_Btn", "wait 0.1");
		Assert.Contains("用户名不能为空", Tip());
		Play("click sign_in_box1", "type tester", "click Login_Btn", "wait 0.1");
		Assert.Contains("密码不能为空", Tip());
		// Both empty-field checks stop in the client: no account reaches the server, and the scene
		// stays the loading one.
		Assert.Empty(Program.Server.Accounts);
		Assert.Equal(Game_Scence_Info.LoadingScenceNum, Application.loadedLevel);
	}
}
