using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The settings, the rankings and the black-market boat.</summary>
public class BoatSettingTests : GameTest
{
	static Role MainMenu()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1");
		return role;
	}

	[Fact]
	public void SettingsShowThePlayerTakeFeedbackAndManageTheAccount()
	{
		Role role = MainMenu();
		role.exp = 40;
		Play("click HeroInfo", "wait 0.3");
		Assert.Equal((role.nickname, role.hp + "/" + role.MaxHp, "40/100"), (Text("Name"), Text("HpValue"), Text("ExpValue")));

		// The account page: the areas from the platform server, the role in this one.
		Play("click Bg2", "wait 0.3");
		Assert.Equal(("一区", role.nickname), (Text("ServerValue"), Text("UserName")));
		Assert.Equal(2, Host.Objects.Count(o => o.name == "SettingInfoBtn(Clone)"));

		// Feedback: an empty one is refused by the server, then one a minute.
		Play("click Bg4", "click ButtonYes", "wait 0.3");
		Assert.Contains("反馈内容不能为空", Tip());
		Play("wait 61", "click KuangDI", "type the sails are torn", "click ButtonYes", "wait 0.3");
		Assert.Equal("the sails are torn", role.feedback.Single().question);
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
		MainMenu();
		Play("click HeroInfo", "wait 0.3", "click Bg2", "wait 0.3");
		GameObject area2 = Host.Objects.Where(o => o.name == "SettingInfoBtn(Clone)").Last().transform.FindChild("ServerBtn").gameObject;
		Host.Press(area2);
		Host.Frame();
		Host.Release();
		Play("wait 0.5");
		Assert.Equal(Game_Scence_Info.CreateRoleOpenScenceNum, Application.loadedLevel);
		Play("click Create_Role_Btn", "wait 0.5");
		Assert.Equal(Game_Scence_Info.MainScenceNum, Application.loadedLevel);
		Assert.Equal(new[] { "area:1", "area:2" }, Program.Server.Roles.Select(r => r.area));
	}
}
