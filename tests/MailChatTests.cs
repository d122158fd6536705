/*
 * Drives the mail, chat and friend windows through scripted clicks and typing, while other roles,
 * their letters and their chat lines are put straight into Program.Server, then checks both what
 * the windows show and what the role records hold. Other adds a second role in the same area
 * before the windows are opened, so the server can find it by name. Each test enters the main
 * scene and closes the new-feature panel before it uses the top bar.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>Mail, chat and friends: from the top bar's buttons through the logic to the server stand-in and back.</summary>
public class MailChatTests : GameTest
{
	/// <summary>Another role of the same area, as another account that played would have left it.</summary>
	static new Role Other(Role like, string name, int n = 1)
	{
		// Ids are offset by 100 * n, so others with different n stay apart: with like.id 5 and n 2
		// the new role gets id 205.
		Role other = new Role { id = like.id + 100 * n, user_id = like.user_id + 100 * n, area = like.area, openid = "other", nickname = name, sex = 1 };
		// Once in Program.Server.Roles, the role can be found by name for mail recipients, friend
		// adds and whispers.
		Program.Server.Roles.Add(other);
		return other;
	}

	[Fact]
	public void MailListsReadsTakesDeletesAndWrites()
	{
		Role role = EnterMainScene();
		Role bob = Other(role, "Bob");
		// GameTest's own EnterMainScene leaves the new-feature panel open, so it is closed here.
		Play("click Game_New_Close", "wait 0.1");
		// The role already holds the system letter, which is still there after the deletion at the
		// end, so the mail effect is lit before Bob writes.
		Assert.True(Host.Objects.First(o => o.name == "MailInEffect").activeSelf);
		Program.Server.SendMail(role, bob, "Hi", "Hello there");

		Play("click MailButton", "wait 0.3");
		// Bob's letter lists above the system one.
		Assert.Equal(("Bob", "系统"), (Text("Mail_item0/Mail_Sender"), Text("Mail_item1/Mail_Sender")));
		Play("click Mail_System", "wait 0.2");
		Assert.Equal("欢迎", Text("Mail_item0/Mail_Theme"));
		// The system tab filters out Bob's letter, leaving one item.
		Assert.Null(Live("Mail_item1"));

		// The system letter's goods go into the bag.
		Play("click Mail_item0", "wait 0.2");
		Assert.Equal(("1000", "2"), (Text("Letter(Clone)/Letter_Copper"), Text("Mail_prop0/Mail_Get_Prop_Text")));
		Play("click Letter(Clone)/Letter_Accept", "wait 0.3");
		// The letter's 1000 copper and 2 stones are added to what the role held, for example 5
		// stones become 7.
		Assert.Equal((7, 11000), (role.bag["it:huobansp01"], role.copper));
		// The client's bag copy must agree with the server record, not just the record alone.
		Assert.Equal(7, HxBagControl.instance().getAmount("it:huobansp01"));
		Assert.Contains("领取成功", Tip());
		Assert.Null(Live("Letter(Clone)"));

		// Bob's letter is answered: the form comes with his name.
		Play("click Mail_All", "wait 0.2", "click Mail_item0", "wait 0.2", "click Letter(Clone)/Letter_Reply", "wait 0.3");
		Assert.Equal("Bob", Text("Form(Clone)/Write_RecipientTxt"));
		Play("click Form(Clone)/Write_Content", "type See you", "click Form(Clone)/Write_Send", "wait 0.3");
		// Bob had no mail before, so Single holds only if exactly one letter arrived, sent by the
		// role object itself.
		Assert.Equal(("See you", role), (bob.mails.Single().content, bob.mails.Single().sender));
		Assert.Null(Live("Form(Clone)"));

		// Deleting needs a selection; Bob's mail is selected and deleted.
		Play("click Mail_DeleteSelect", "wait 0.2");
		Assert.Contains("请先选择要删除的邮件", Tip());
		Play("click Mail_item0/Mail_Select", "wait 0.1", "click Mail_DeleteSelect", "wait 0.3");
		// After the deletion, only the system letter remains.
		Assert.Equal("欢迎", role.mails.Single().theme);

		// A new mail needs its receiver.
		Play("click Mail_WriteMail", "wait 0.2", "click Form(Clone)/Write_Send", "wait 0.1");
		Assert.Contains("请输入收件人", Tip());
		Play("click Form(Clone)/Write_Hide", "wait 0.2");
		Play("click Mail_Hide", "wait 0.2");
		Assert.Null(Live("V_Mail(Clone)"));
		// Closing must bring the click layer back to 0, or the main scene would stop taking
		// clicks.
		Assert.Equal(0, ClickLayer.NowClickLayer);
		Assert.False(Host.Objects.First(o => o.name == "MailInEffect").activeSelf);
	}

	[Fact]
	public void ChatRelaysLinesAndFriendsComeAndGo()
	{
		Role role = EnterMainScene();
		Role bob = Other(role, "Bob");
		// A line seeded in channel 1 of the role's area shows as soon as the chat opens.
		Program.Server.Chat.Add(new ChatLine { index = 1, channel = 1, area = role.area, from = bob, content = "Ahoy" });
		Play("click Game_New_Close", "wait 0.1", "click ChatBtn", "wait 0.3");
		Assert.Equal("Bob", Text("Chat_Item_Left(Clone)/Chat_Name"));

		Play("click Chat_Send", "wait 0.1");
		Assert.Contains("您不能发送空消息", Tip());
		Play("click Chat_InputText", "type hello", "click Chat_Send", "wait 0.3");
		Assert.Equal("hello", Program.Server.Chat.Last(l => l.from == role).content);
		// The role's own line is drawn as a left item too, so there are two.
		Assert.Equal(2, Host.Objects.Count(o => o.name == "Chat_Item_Left(Clone)" && o.activeInHierarchy));
		Assert.Equal(role.nickname + ": hello", Colour("ChatText"));

		// The speaker's menu: add him as a friend.
		Click(Host.Objects.First(o => o.name == "Chat_Item_Left(Clone)" && o.transform.Find("Chat_Name").GetComponent<TextMesh>().text == "Bob").transform.Find("Chat_Head").gameObject);
		Click(Host.Objects.First(o => o.name.StartsWith("ClickMenuItem") && o.GetComponent<TextMesh>().text == "加为好友"));
		// Friends are kept as user ids.
		Assert.Equal(new[] { bob.user_id }, role.friends);

		// The friend list: remove him, add him back by name, then talk to him in private.
		Play("click Chat_Friends", "wait 0.3");
		Assert.Equal("Bob", Text("FriendsItem(Clone)/Friend_Name"));
		Play("click FriendsItem(Clone)", "click FriendsItem(Clone)/PopMenu/Friend_Remove", "wait 0.3");
		Assert.Empty(role.friends);
		// Adding by name finds Bob among the server's roles.
		Play("click Friends(Clone)/Friends_ShowAdd", "click Friends(Clone)/AddFriend/AddFriend_Edit", "type Bob", "click Friends(Clone)/AddFriend/AddFriend_Ok", "wait 0.3",
			"click Friends(Clone)/AddFriend/AddFriend_Close");
		Assert.Equal(new[] { bob.user_id }, role.friends);
		Play("click FriendsItem(Clone)", "click FriendsItem(Clone)/PopMenu/Friend_Chat", "wait 0.3");
		Assert.Null(Live("Friends(Clone)"));
		Play("click Chat_InputText", "type psst", "click Chat_Send", "wait 0.3");
		ChatLine whisper = Program.Server.Chat.Last();
		// Channel 4 is the private one, with its receiver in to.
		Assert.Equal((4, bob, "psst"), (whisper.channel, whisper.to, whisper.content));

		Play("click Chat_Hide", "wait 0.2");
		Assert.Null(Live("V_ChatPage(Clone)"));
	}

	[Fact]
	public void LinesReachOnlyTheRolesOfTheirChannelAndAMailNeedsAnotherRole()
	{
		Role role = EnterMainScene();
		Role bob = Other(role, "Bob"), carl = Other(role, "Carl", 2);
		bob.camp = 1;
		// The index only keeps the three seeded lines apart.
		foreach (var (channel, to, text) in new[] { (1, (Role)null, "all"), (2, null, "navy"), (4, carl, "secret") })
			Program.Server.Chat.Add(new ChatLine { index = channel, channel = channel, area = role.area, from = bob, to = to, content = text });
		Play("click Game_New_Close", "wait 0.1", "click ChatBtn", "wait 0.3");
		int Lines() => Host.Objects.Count(o => o.name == "Chat_Item_Left(Clone)" && o.activeInHierarchy);
		// Only the channel 1 line shows: the camp line and the whisper to Carl stay hidden from
		// this role.
		Assert.Equal(1, Lines());
		Play("click Chat_Camp", "wait 0.3");
		Assert.Equal(0, Lines());
		Play("click Chat_InputText", "type hi", "click Chat_Send", "wait 0.3");
		// The role has no camp, unlike Bob.
		Assert.Contains("您还没有加入阵营", Tip());
		Play("click Chat_Whisper", "wait 0.3");
		Assert.Equal(0, Lines());
		// The whisper tab opens a name prompt on layer 2.
		Assert.True(Live("InputName") != null && ClickLayer.NowClickLayer == 2);
		Play("click InputNameText", "type " + role.nickname, "click InputNameOk", "wait 0.3");
		// Giving the role's own name is refused with a tip.
		Assert.Contains("该玩家不存在", Tip());
		Play("click InputNameCancel", "click Chat_Hide", "wait 0.2", "click MailButton", "wait 0.3", "click Mail_WriteMail", "wait 0.2",
			"click Form(Clone)/Write_Recipient", "type " + role.nickname, "click Form(Clone)/Write_Content", "type me", "click Form(Clone)/Write_Send", "wait 0.3");
		Assert.Contains("不能给自己发邮件", Tip());
		// The letter to itself is refused, so only the system letter is left.
		Assert.Single(role.mails);
	}
}
