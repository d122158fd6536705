using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The activity hub and its pages: everyday activities, daily tasks, limited activities; missions, becoming stronger, quiz, maze, zodiac.</summary>
public class ActivityTests : GameTest
{
	/// <summary>The activity row of that id.</summary>
	static V_Activity_Item Row(string id) => Host.Objects.Select(o => o.GetComponent<V_Activity_Item>()).Single(v => v != null && v.gameObject.activeInHierarchy && Reflect.field(v.ActivityInfo, "Id") as string == id);

	[Fact]
	public void TheHubShowsTheDaysActivitiesAndJoinsThem()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5");
		Assert.NotNull(GameObject.Find("V_ActivityCommon(Clone)"));
		Assert.Equal(GameObject.Find("Activity_Tab_Activity").transform.position.x - 0.0188191f, GameObject.Find("Activity_Select").transform.position.x, 3);
		// The server's list: the supply is open all day.
		Assert.Equal("全天", Row("activity:1").Activity_huodong_money_text.GetComponent<TextMesh>().text);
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

	[Fact]
	public void ADailyRefreshLongerThanTheOpenedListShowsEveryTask()
	{
		Role role = MainMenu();
		role.dailyReceived["daily:2"] = Server.NowMs() / 86400000;
		Play("click UIActivityCommon", "wait 0.5", "click Activity_Tab_Daily", "wait 0.5");
		Assert.Null(Task("daily:2"));
		role.dailyReceived.Remove("daily:2");
		role.gold = 100;
		Click(Task("daily:1").Daily_left_info_One_Key_Btn);
		Play("click DailyTask_onekey_tip_sure", "wait 0.3");
		Assert.NotNull(Task("daily:2"));
		Assert.NotNull(Task("daily:1"));
	}

	[Fact]
	public void TheMissionListLeadsToTheQuestsTargetAndGivesItsReward()
	{
		Role role = MainMenu();
		Assert.Equal("1", Text("MissionBtn_Num"));
		// Closed until the second stage is passed.
		Play("click MissionBtn", "wait 0.1");
		Assert.Contains("请先打通第二关", Tip());
		Assert.True(GameObject.Find("MissionBtn").activeSelf);

		role.stages["guanqia:2"] = 2;
		role.stages["guanqia:3"] = 1;
		HxTollgateManager.instance().init();
		HxMission.instance().init();
		Play("wait 0.2", "click MissionBtn", "wait 0.1");
		Assert.Null(GameObject.Find("MissionBtn"));
		Assert.Contains("初出茅庐", Colour("MissionContent"));

		// The quest's step is done: its reward, the effect, and the next step.
		(int gold, int copper) = (role.gold, role.copper);
		Play("click V_Mission_CompleteBtn(Clone)", "wait 0.3");
		Assert.Equal((gold + 10, copper + 1000), (role.gold, role.copper));
		Assert.Equal("IN_PROGRESS", role.tasks["tasktrunk:602"]);
		Assert.NotNull(GameObject.Find("TaskRewardEffect(Clone)"));
		Assert.Contains("扬帆起航", Colour("MissionContent"));
		Play("wait 4");
		Assert.Null(GameObject.Find("TaskRewardEffect(Clone)"));

		// A step in progress leads to its target: the sea map.
		Play("click V_Mission_ItemBtn(Clone)", "wait 0.3");
		Assert.NotNull(GameObject.Find("SeamapGameLevels(Clone)"));
	}

	/// <summary>The active items of a kind in place (not parked at -1100), in their order.</summary>
	static T[] Shown<T>() where T : Component => Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(v => v != null && v.transform.position.x > -1000).OrderBy(v => v.transform.position.y).ToArray();

	[Fact]
	public void LimitedActivitiesGiveTheRewardsReached()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5", "click Activity_Tab_Limit", "wait 0.5");
		Assert.Null(GameObject.Find("V_EverydayActivity(Clone)"));
		Assert.Equal(3, Shown<V_LimitActivityLeftBtnItem>().Length);
		Assert.Contains("充值有礼", Text("Limit_Title"));
		Assert.Contains("马上充值", Shown<V_LimitActivityRewardItem>()[0].BtnText.text);

		// The level gifts: the first reached, the second not; each icon tells its own reward.
		Click(Shown<V_LimitActivityLeftBtnItem>()[1].Btn.gameObject);
		Assert.Contains("冲级奖励", Text("Limit_Title"));
		V_LimitActivityRewardItem[] rewards = Shown<V_LimitActivityRewardItem>();
		Assert.Equal(2, rewards.Length);
		Click(rewards[1].BmpBtn.gameObject);
		Assert.Contains("钻石x50", Colour("Limit_RewardInfo_Text"));
		Play("click Limit_RewardInfo_Close", "wait 0.1");

		// Receiving the one reached gives it and leaves the other; the one not reached asks nothing.
		int copper = role.copper;
		Click(rewards[0].Btn.gameObject);
		Assert.Equal(copper + 3000, role.copper);
		Assert.Contains("limit:2:1", role.limitReceived);
		Click(Shown<V_LimitActivityLeftBtnItem>()[1].Btn.gameObject);
		Assert.Single(Shown<V_LimitActivityRewardItem>());
		Click(Shown<V_LimitActivityRewardItem>()[0].Btn.gameObject);
		Assert.Equal(copper + 3000, role.copper);
		Assert.DoesNotContain("limit:2:2", role.limitReceived);

		Play("click Activity_Close", "wait 0.2");
		Assert.Null(GameObject.Find("V_LimitActivity(Clone)"));
		Assert.Null(GameObject.Find("V_ActivityCommon(Clone)"));
	}

	[Fact]
	public void BecomeStrongLeadsToEachWayAndTellsTheComingFeatures()
	{
		MainMenu();
		Play("click UIBecomeStrong", "wait 0.3", "click LimitActivity_left_Btn3", "wait 0.1");
		Assert.Null(GameObject.Find("Zhanli_Up_Items_Content1"));
		Play("click Goto_Text_Btn3", "wait 0.5");
		Assert.Null(GameObject.Find("V_BecomeStrong(Clone)"));
		Assert.NotNull(GameObject.Find("V_GatherHero(Clone)"));
		Play("click V_GatherHero(Clone)/GatherHero_Button_Close", "wait 0.3");

		// The coming features, by the level each opens at, against the role's level.
		Play("click UIBecomeStrong", "wait 0.3", "click BecomeStrong_Pages_2_Bg", "wait 0.7");
		Assert.Contains("开放等级:1级<n><c:00ff00>已开启", Colour("Gongneng_Yugao_Intro_text"));
		GameObject tattoo = Host.Objects.Single(o => o.activeInHierarchy && o.name == "Gongneng_Yugao_btn_text1" && o.GetComponent<TextMesh>().text == "Runes");
		Click(tattoo.transform.parent.gameObject);
		Assert.Contains("Runes<n>开放等级:10级<n><c:ff0000>未开启", Colour("Gongneng_Yugao_Intro_text"));
		Play("click Hide_Btn", "wait 0.2");
		Assert.Null(GameObject.Find("V_BecomeStrong(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	static string Question() => ((TextWarp)GameObject.Find("AnswerPart_Problem_Contents_Text").GetComponent("TextWarp")).or_text;

	[Fact]
	public void TheQuizAsksTheDaysQuestionsInTimeAndScoresThem()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5");
		Click(Row("activity:2").Activity_Button.gameObject);
		Assert.Null(GameObject.Find("V_ActivityCommon(Clone)"));
		Assert.Equal(("(1/3)一年有几个季节?", "两个"), (Question(), Text("AnswerPart_Answer_A_text")));
		Assert.StartsWith("00:00:", Text("AnswerPart_DownTime_text"));
		Assert.Equal(2, ClickLayer.NowClickLayer);

		// None picked: the tip; a right answer scores and gives copper; a wrong one scores nothing.
		Play("click AnswerPart_Sure", "wait 0.2");
		Assert.Contains("请选择答案", Tip());
		int copper = role.copper;
		Play("click AnswerPart_Answer_C_hook_bg", "click AnswerPart_Sure", "wait 0.3");
		Assert.Equal((10, copper + 500), (role.quizScore, role.copper));
		Assert.Contains("回答正确,积分+10,当前积分:10", Tip());
		Assert.StartsWith("(2/3)", Question());
		Play("click AnswerPart_Answer_B_hook_bg", "click AnswerPart_Sure", "wait 0.3");
		Assert.Contains("回答错误,当前积分:10", Tip());

		// A right answer given too late does not count; the last question ends the day's quiz.
		role.quizShown -= 25000;
		Play("click AnswerPart_Answer_C_hook_bg", "click AnswerPart_Sure", "wait 0.3");
		Assert.Contains("回答错误,今日答题已完成,当前积分:10", Tip());
		Assert.Null(GameObject.Find("V_Answer(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void TheMazeMovesOnWithTheDaysActionsAndGivesItsRewards()
	{
		Role role = MainMenu();
		Play("click UIActivityCommon", "wait 0.5");
		Click(Row("activity:3").Activity_Button.gameObject);
		Assert.NotNull(GameObject.Find("Maze(Clone)"));
		Assert.Equal(("0/4", "3", "00:00:00"), (Text("Maze_Step"), Text("Maze_Actions"), Text("Maze_Cool")));
		Play("click Maze_Trumpet", "wait 0.1");
		Assert.Contains("破阵行动中", Tip());
		// Before the end, the reward shows what it gives.
		Play("click Maze_Reward", "wait 0.1");
		Assert.Equal((2, Vector3.zero), (ClickLayer.NowClickLayer, GameObject.Find("Maze_RewardTip").transform.localPosition));
		Play("click Maze_RewardTip_Close", "wait 0.1");
		Assert.Equal(1, ClickLayer.NowClickLayer);

		// A move gives its cell's reward and starts the cool-down, which gold clears when asked.
		(int gold, int copper) = (role.gold, role.copper);
		Play("click Maze_Move", "wait 0.3");
		Assert.Equal(("1/4", "2", copper + 200), (Text("Maze_Step"), Text("Maze_Actions"), role.copper));
		Assert.StartsWith("00:01:00", Text("Maze_Cool"));
		Play("click Maze_Move", "wait 0.2");
		Assert.Equal((3, "<s:0.042><c:ffffff>是否花费5钻石清除冷却?"), (ClickLayer.NowClickLayer, Colour("Maze_Tip_Text")));
		Play("click Maze_Tip_Sure", "wait 0.3");
		Assert.Equal((1, gold - 5, "00:00:00"), (ClickLayer.NowClickLayer, role.gold, Text("Maze_Cool")));

		// Out of actions: one is bought when asked.
		Play("click Maze_Move", "wait 0.3", "click Maze_Move", "wait 0.2", "click Maze_Tip_Sure", "wait 0.3", "click Maze_Move", "wait 0.3");
		Play("click Maze_Move", "wait 0.2", "click Maze_Tip_Sure", "wait 0.3", "click Maze_Move", "wait 0.2");
		Assert.Equal(("3/4", "0"), (Text("Maze_Step"), Text("Maze_Actions")));
		Assert.Contains("是否花费10钻石购买1次行动?", Colour("Maze_Tip_Text"));
		Play("click Maze_Tip_Sure", "wait 0.3", "click Maze_Move", "wait 0.3");
		Assert.Equal(("4/4", "0", gold - 25), (Text("Maze_Step"), Text("Maze_Actions"), role.gold));

		// At the end: the end's reward, once; no move further.
		Play("click Maze_Reward", "wait 0.3");
		Assert.Equal((gold - 5, 50), (role.gold, role.geste));
		Assert.True(role.mazeClaimed);
		Play("click Maze_Move", "wait 0.2");
		Assert.Contains("已到达终点", Tip());

		Play("click Maze_Close", "wait 0.5");
		Assert.Null(GameObject.Find("Maze(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void TheZodiacDrawsAnAnimalAndGivesItsProp()
	{
		Role role = MainMenu(30);
		Click(Host.Objects.Select(o => o.GetComponent<M_GameMenu_Btn>()).First(b => b != null && b.Win_id == 34).Viewer.gameObject);
		Assert.NotNull(GameObject.Find("Twelve_Animals(Clone)"));
		Assert.Equal(1, ClickLayer.NowClickLayer);

		// A prop shows its description, till its background closes it; a draw turns the wheel, then tells the animal and gives its prop.
		Play("click Twelve_Animals_Prop1", "wait 0.1");
		Assert.StartsWith("Raises the star of a quality 1 hero.", Colour("V_GameDesContainer(Clone)/LongTips/LongText"));
		Play("click BgClick", "wait 0.2");
		int items = role.bag.Values.Sum();
		Play("click Twelve_Animals_Draw", "wait 2.5");
		Assert.Contains("恭喜你获得", Tip());
		Assert.True(role.bag.Values.Sum() > items);
		Assert.Equal(1, role.zodiacUsed);

		// The day's free draws used up: the server's refusal.
		Play("click Twelve_Animals_Draw", "wait 2.5", "click Twelve_Animals_Draw", "wait 2.5", "click Twelve_Animals_Draw", "wait 0.3");
		Assert.Contains("今日免费次数已用完", Tip());
		Assert.Equal(3, role.zodiacUsed);

		Play("click Twelve_Animals_Close", "wait 0.2");
		Assert.Null(GameObject.Find("Twelve_Animals(Clone)"));
		Assert.Equal(0, ClickLayer.NowClickLayer);
	}

	[Fact]
	public void ADailyTasksProgressFollowsWhatTheRoleDid()
	{
		MainMenu();
		Play("click UIActivityCommon", "wait 0.5");
		Click(Row("activity:1").Activity_Button.gameObject);
		Play("click Activity_Tab_Daily", "wait 0.5");
		Assert.Equal("1/1", Task("daily:1").Daily_huodong_money_huodong_tip.GetComponent<TextMesh>().text);
		Assert.Equal(0.5139793f, Task("daily:1").DailyContents_done.transform.localPosition.y, 4);
		Play("click Activity_Tab_Activity", "wait 0.5");
		Assert.Null(GameObject.Find("V_Daily(Clone)"));
		Assert.Equal(1, Reflect.field(Row("activity:1").ActivityInfo, "Status"));
	}
}
