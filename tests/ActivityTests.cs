using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The activity hub and its pages: everyday activities, daily tasks, limited activities; missions, becoming stronger, quiz, maze, zodiac.</summary>
public class ActivityTests : GameTest
{
	static Role MainMenu()
	{
		Role role = EnterMainScene();
		Play("click Game_New_Close", "wait 0.1");
		return role;
	}

	static void Click(GameObject button)
	{
		Host.Press(button);
		Host.Frame();
		Host.Release();
		Host.Frame();
		Host.Run(0.3f);
	}

	/// <summary>The activity row of that id.</summary>
	static V_Activity_Item Row(string id) => Host.Objects.Select(o => o.GetComponent<V_Activity_Item>()).Single(v => v != null && v.gameObject.activeInHierarchy && Reflect.field(v.ActivityInfo, "Id") as string == id);

	[Fact]
	public void TheHubShowsTheDaysActivitiesAndJoinsThem()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5");
		Assert.NotNull(GameObject.Find("V_ActivityCommon(Clone)"));
		Assert.Equal(GameObject.Find("Activity_Tab_Activity").transform.position.x - 0.0188191f, GameObject.Find("Activity_Select").transform.position.x, 3);
		// The server's list: the supply is open all day, the boss only at its time.
		Assert.Equal("全天", Row("activity:1").Activity_huodong_money_text.GetComponent<TextMesh>().text);
		Assert.Equal("20:00-20:30", Row("activity:4").Activity_huodong_money_text.GetComponent<TextMesh>().text);
		Assert.Equal("贝里+2000", Row("activity:1").Activity_huodong_fate_text.GetComponent<TextMesh>().text);

		// Claiming the supply gives its copper once a day: its row shows it done.
		int copper = role.copper;
		Click(Row("activity:1").Activity_Button.gameObject);
		Assert.Equal((copper + 2000, 1), (role.copper, Reflect.field(Row("activity:1").ActivityInfo, "Status")));
		Assert.Contains("领取成功", Tip());

		// The head shows the activity's explanation (one without any does nothing); the background closes it.
		Click(Row("activity:3").Activity_HeroHead.gameObject);
		Assert.Null(GameObject.Find("V_ActivityoExplain(Clone)"));
		Host.Press(Row("activity:2").Activity_HeroHead.gameObject);
		Host.Frame();
		Host.Release();
		Host.Run(0.1f);
		Assert.True(GameObject.Find("ActivityoExplain").GetComponent<Animation>().isPlaying);
		Assert.Equal("答对题目获得积分和奖励", ((TextWarp)GameObject.Find("ActivityoExplain_Text").GetComponent("TextWarp")).or_text);
		Play("click ActivityExplainBg", "wait 0.5");
		Assert.Null(GameObject.Find("V_ActivityoExplain(Clone)"));

		// Closing the hub hides its page.
		Play("click Activity_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_ActivityCommon(Clone)"));
		Assert.Null(GameObject.Find("V_EverydayActivity(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);

		// A VIP joins the maze by itself: its row asks before joining again, and joining closes the hub.
		role.vip = 1;
		Play("click UIActivityCommon", "wait 0.5");
		Assert.Equal("已自动参加", Row("activity:3").Activity_Item_Text.GetComponent<TextMesh>().text);
		Click(Row("activity:3").Activity_Button.gameObject);
		Play("click AutoJoinActivity_Button_Confirm", "wait 0.3");
		Assert.Null(GameObject.Find("V_ActivityCommon(Clone)"));
		Assert.Null(GameObject.Find("V_EverydayActivity(Clone)"));
	}

	/// <summary>The daily task row of that id (a row the list no longer uses is pushed back).</summary>
	static V_DailyContents Task(string id) => Host.Objects.Select(o => o.GetComponent<V_DailyContents>()).FirstOrDefault(v => v != null && v.gameObject.activeInHierarchy && v.DailyId == id && v.transform.localPosition.z > -1000);

	[Fact]
	public void DailyTasksShowProgressAndGiveTheirRewards()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5", "click Activity_Tab_Daily", "wait 0.5");
		Assert.Null(GameObject.Find("V_EverydayActivity(Clone)"));
		Assert.NotNull(GameObject.Find("V_Daily(Clone)"));
		Assert.Equal(GameObject.Find("Activity_Tab_Daily").transform.position.x - 0.0188191f, GameObject.Find("Activity_Select").transform.position.x, 3);
		Assert.Equal("0/3", Task("daily:2").Daily_huodong_money_huodong_tip.GetComponent<TextMesh>().text);
		Assert.Equal(("功勋:", "20"), (Task("daily:1").Daily_huodong_reward_name[0].GetComponent<TextMesh>().text, Task("daily:1").Daily_huodong_reward_text[0].GetComponent<TextMesh>().text));

		// A task in progress gives nothing; selecting it shows its description.
		int copper = role.copper;
		Click(Task("daily:1").Daily_left_info_Get_Praise_Btn);
		Assert.Contains("任务未完成", Tip());
		Assert.Equal("每日补给", Text("Daily_Task_Name_Text"));

		// Completing one for gold asks first; its reward is then received once and it leaves the list.
		role.gold = 12;
		Click(Task("daily:2").Daily_left_info_One_Key_Btn);
		Assert.Equal("是否花费10钻石立即完成伙伴抽奖?", Text("DailyTask_onekey_tip_text"));
		Play("click DailyTask_onekey_tip_sure", "wait 0.3");
		Assert.Equal(2, role.gold);
		Assert.Equal(0.5139793f, Task("daily:2").DailyContents_done.transform.localPosition.y, 4);
		Click(Task("daily:2").Daily_left_info_Get_Praise_Btn);
		Assert.Equal((7, copper + 2000), (role.gold, role.copper));
		Assert.Null(Task("daily:2"));
		Assert.NotNull(Task("daily:1"));

		// Too little gold: the page's own tip, and the server is not asked.
		Click(Task("daily:1").Daily_left_info_One_Key_Btn);
		Play("click DailyTask_onekey_tip_sure", "wait 0.3");
		Assert.Contains("钻石不足", Tip());
		Assert.Equal(7, role.gold);

		Play("click Activity_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_Daily(Clone)"));
		Assert.Null(GameObject.Find("V_ActivityCommon(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}
}
