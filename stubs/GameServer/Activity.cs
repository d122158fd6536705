// Stands in for the game server's everyday activities (the day's list, claiming a supply, joining one) daily tasks (progress from the role's state, rewards, quick completion) the main quest (its steps done from the role's progress, their rewards) the limited activities (rewards for recharge and level) the quiz (the day's questions, each timed, scored) the maze (moving on with the day's actions, its cool-down, its rewards) and the zodiac draw (one of the twelve animals, its prop).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Role
	{
		/// <summary>Activity id -> the day (days since 1970) it was claimed.</summary>
		public Dictionary<string, long> activityDone = new Dictionary<string, long>();
		/// <summary>Daily task id -> the day it was completed with gold, and the day its reward was received.</summary>
		public Dictionary<string, long> dailyQuick = new Dictionary<string, long>(), dailyReceived = new Dictionary<string, long>();
		/// <summary>The limited activities' rewards received (configIds).</summary>
		public HashSet<string> limitReceived = new HashSet<string>();
		/// <summary>The quiz: its day, the question on show (0-based), when it was shown (ms) and the day's score.</summary>
		public long quizDay = -1, quizShown;
		public int quizIndex, quizScore;
		/// <summary>The maze: its day, the cell reached, the actions left, when the next move may be (ms), the end's reward taken.</summary>
		public long mazeDay = -1, mazeNext;
		public int mazeStep, mazeActions;
		public bool mazeClaimed;
		/// <summary>The zodiac's day and the free draws used that day.</summary>
		public long zodiacDay = -1;
		public int zodiacUsed;
	}

	/// <summary>
	/// Activity codes: 3018_001 the day's activities -> {activities:[{id, name, type, time, rewardIntro, tip, head:[x, y], status, auto}]}
	/// (status 1 done today, 0 open now, -1 closed; auto: the role's VIP joins it by itself);
	/// 3018_002 {id} join -> {activities, given, purse, launch}: a claim (type 1) gives its reward once a day, the others name the module they open.
	/// 3018_003 the daily tasks -> {tasks:[{id, name, desc, progress, need, point:[x, y], quickCost, rewards:[{type, code, amount}], state}]} (the day's tasks
	/// not yet received; state COMPLETE once done or completed with gold); 3018_004 {id} receive a complete task's reward -> {tasks, given, purse};
	/// 3018_005 {id} complete a task for its gold -> {tasks, purse};
	/// 3018_006 the role's tasks, a trunk task COMPLETE once its stage is passed or its heroes had -> {tasks:[{id, state}]};
	/// 3018_007 {id} receive a complete task's reward: the next trunk task follows -> {tasks, given, purse};
	/// 3018_008 the limited activities -> {activities:[{id, name, title, intro, type, rewards:[{configId, intro, point, eventType, reward, state}]}]} (a reward received
	/// is left out; state COMPLETE once the role's diamonds paid or level reach its need); 3018_009 {id: configId} receive one -> {activities, given, purse}.
	/// </summary>
	public partial class Server
	{
		public const string ActivityListCode = "3018_001", ActivityJoinCode = "3018_002", DailyListCode = "3018_003", DailyRewardCode = "3018_004", DailyQuickCode = "3018_005", MissionListCode = "3018_006", MissionRewardCode = "3018_007", LimitListCode = "3018_008", LimitReceiveCode = "3018_009", QuizCode = "3018_010", QuizAnswerCode = "3018_011", MazeCode = "3018_012", MazeMoveCode = "3018_013", MazeClearCode = "3018_014", MazeBuyCode = "3018_015", MazeRewardCode = "3018_016", ZodiacDrawCode = "2090_001";
		/// <summary>The time for a question (ms), the score and copper of a right answer.</summary>
		const int QuizTime = 20000, QuizScore = 10, QuizCopper = 500;
		/// <summary>The maze's actions a day, its cool-down after a move (ms), the gold to clear it and to buy an action.</summary>
		const int MazeActions = 3, MazeCool = 60000, MazeClearCost = 5, MazeActionCost = 10;
		/// <summary>The zodiac's free draws a day and a draw's gold.</summary>
		const int ZodiacFree = 3, ZodiacCost = 20;

		void AddActivity()
		{
			GameCodes[ActivityListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["activities"] = Activities(role) }));
			GameCodes[ActivityJoinCode] = (area, data) => WithModel(area, data, role => JoinActivity(role, Text(data, "id")));
			GameCodes[DailyListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["tasks"] = DailyTasks(role) }));
			GameCodes[DailyRewardCode] = (area, data) => WithModel(area, data, role => DailyReward(role, Text(data, "id")));
			GameCodes[DailyQuickCode] = (area, data) => WithModel(area, data, role => DailyQuick(role, Text(data, "id")));
			GameCodes[MissionListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["tasks"] = Missions(role) }));
			GameCodes[MissionRewardCode] = (area, data) => WithModel(area, data, role => MissionReward(role, Text(data, "id")));
			GameCodes[LimitListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["activities"] = LimitActivities(role) }));
			GameCodes[LimitReceiveCode] = (area, data) => WithModel(area, data, role => LimitReceive(role, Text(data, "id")));
			GameCodes[QuizCode] = (area, data) => WithModel(area, data, role => Ok(Quiz(role, new JsonObject())));
			GameCodes[QuizAnswerCode] = (area, data) => WithModel(area, data, role => QuizAnswer(role, Num(data, "answer")));
			GameCodes[MazeCode] = (area, data) => WithModel(area, data, role => Ok(Maze(role, new JsonArray())));
			GameCodes[MazeMoveCode] = (area, data) => WithModel(area, data, role => MazeMove(role));
			GameCodes[MazeClearCode] = (area, data) => WithModel(area, data, role => MazePay(role, MazeClearCost, () => Maze(role, null)["cool"].GetValue<long>() > 0, "无需清除冷却", () => role.mazeNext = 0));
			GameCodes[MazeBuyCode] = (area, data) => WithModel(area, data, role => MazePay(role, MazeActionCost, () => true, "", () => role.mazeActions++));
			GameCodes[MazeRewardCode] = (area, data) => WithModel(area, data, role => MazeReward(role));
			GameCodes[ZodiacDrawCode] = (area, data) => WithModel(area, data, role => ZodiacDraw(role, System.Math.Max(1, Num(data, "num")), Text(data, "gold") == "true"));
		}

		static long Today() { return NowMs() / 86400000; }

		/// <summary>1 claimed today, 0 open at this minute of the day (UTC), -1 closed.</summary>
		static int ActivityStatus(Role role, JsonObject row)
		{
			if (Today(role.activityDone, Text(row, "id")))
				return 1;
			int minute = (int)(NowMs() / 60000 % 1440);
			return minute >= Num(row, "start") && minute < Num(row, "end") ? 0 : -1;
		}

		static string Clock(int minute) { return (minute / 60).ToString("00") + ":" + (minute % 60).ToString("00"); }

		JsonArray Activities(Role role)
		{
			return new JsonArray(Table("activity").OfType<JsonObject>().Select(row => (JsonNode)new JsonObject {
				["id"] = Text(row, "id"), ["name"] = Text(row, "name"), ["type"] = Num(row, "type"), ["rewardIntro"] = Text(row, "rewardIntro"), ["tip"] = Text(row, "tip"),
				["time"] = Num(row, "start") == 0 && Num(row, "end") == 1440 ? "全天" : Clock(Num(row, "start")) + "-" + Clock(Num(row, "end")),
				["head"] = Parsed(row, "head"), ["status"] = ActivityStatus(role, row), ["auto"] = Num(row, "autoVip") > 0 && role.vip >= Num(row, "autoVip"),
			}).ToArray());
		}

		JsonNode JoinActivity(Role role, string id)
		{
			JsonObject row = Row("activity", id);
			if (row == null)
				return Fail(-1, "活动不存在");
			int status = ActivityStatus(role, row);
			if (status == 1)
				return Fail(-2, "今日已领取");
			if (status < 0)
				return Fail(-3, "活动未开启");
			JsonArray given = new JsonArray();
			if (Num(row, "type") == 1)
			{
				given = Give(role, Parsed(row, "reward") as JsonArray);
				role.activityDone[id] = Today();
			}
			return Ok(new JsonObject { ["activities"] = Activities(role), ["given"] = given, ["purse"] = role.Purse(), ["launch"] = Text(row, "launch") });
		}

		static bool Today(Dictionary<string, long> days, string id)
		{
			long day;
			return days.TryGetValue(id, out day) && day == Today();
		}

		/// <summary>A task's progress today, from the role's state: the supply claimed, the toy's free draws used.</summary>
		int DailyProgress(Role role, JsonObject task)
		{
			switch (Text(task, "kind"))
			{
				case "supply": return Today(role.activityDone, "activity:1") ? 1 : 0;
				case "lottery": return role.toyFreeLeft >= 0 && role.toyDay == Today() ? Num(Row("lottery", "normal"), "freenum") - role.toyFreeLeft : 0;
				default: return 0;
			}
		}

		bool DailyComplete(Role role, JsonObject task)
		{
			return Today(role.dailyQuick, Text(task, "id")) || DailyProgress(role, task) >= Num(task, "need");
		}

		JsonArray DailyTasks(Role role)
		{
			return new JsonArray(Table("dailytask").OfType<JsonObject>().Where(t => !Today(role.dailyReceived, Text(t, "id"))).Select(t => (JsonNode)new JsonObject {
				["id"] = Text(t, "id"), ["name"] = Text(t, "name"), ["desc"] = Text(t, "desc"), ["need"] = Num(t, "need"), ["quickCost"] = Num(t, "quickCost"),
				["progress"] = System.Math.Min(Num(t, "need"), DailyProgress(role, t)), ["point"] = Parsed(t, "point"), ["rewards"] = Parsed(t, "rewards"),
				["state"] = DailyComplete(role, t) ? "COMPLETE" : "IN_PROGRESS",
			}).ToArray());
		}

		JsonNode DailyReward(Role role, string id)
		{
			JsonObject task = Row("dailytask", id);
			if (task == null || Today(role.dailyReceived, id))
				return Fail(-1, "任务不存在");
			if (!DailyComplete(role, task))
				return Fail(-2, "任务未完成");
			role.dailyReceived[id] = Today();
			JsonArray given = Give(role, Parsed(task, "rewards") as JsonArray);
			return Ok(new JsonObject { ["tasks"] = DailyTasks(role), ["given"] = given, ["purse"] = role.Purse() });
		}

		JsonNode DailyQuick(Role role, string id)
		{
			JsonObject task = Row("dailytask", id);
			if (task == null || Today(role.dailyReceived, id))
				return Fail(-1, "任务不存在");
			if (DailyComplete(role, task))
				return Fail(-2, "任务已完成");
			if (role.gold < Num(task, "quickCost"))
				return Fail(-3, "钻石不足");
			role.gold -= Num(task, "quickCost");
			role.dailyQuick[id] = Today();
			return Ok(new JsonObject { ["tasks"] = DailyTasks(role), ["purse"] = role.Purse() });
		}
	
		/// <summary>The role's tasks, each in progress one marked COMPLETE once its stage is passed or it has its heroes.</summary>
		JsonArray Missions(Role role)
		{
			foreach (string id in role.tasks.Keys.ToList())
			{
				JsonObject task = Row("task", id);
				int pass;
				bool done = Text(task, "kind") == "stage" ? role.stages.TryGetValue("guanqia:" + Num(task, "need"), out pass) && pass >= 2
					: Text(task, "kind") == "heroes" && role.heroes.Count >= Num(task, "need");
				if (done && role.tasks[id] == "IN_PROGRESS")
					role.tasks[id] = "COMPLETE";
			}
			return new JsonArray(role.tasks.Select(t => (JsonNode)new JsonObject { ["id"] = t.Key, ["state"] = t.Value }).ToArray());
		}

		JsonNode MissionReward(Role role, string id)
		{
			Missions(role);
			string state;
			if (!role.tasks.TryGetValue(id, out state))
				return Fail(-1, "任务不存在");
			if (state != "COMPLETE")
				return Fail(-2, "任务未完成");
			JsonObject task = Row("task", id);
			role.tasks.Remove(id);
			if (Row("task", Text(task, "next")) != null)
				role.tasks[Text(task, "next")] = "IN_PROGRESS";
			JsonArray given = Give(role, Parsed(task, "rewards") as JsonArray);
			return Ok(new JsonObject { ["tasks"] = Missions(role), ["given"] = given, ["purse"] = role.Purse() });
		}

		JsonArray LimitActivities(Role role)
		{
			return new JsonArray(Table("limitactivity").OfType<JsonObject>().Select(a => (JsonNode)new JsonObject {
				["id"] = Text(a, "id"), ["name"] = Text(a, "name"), ["title"] = Text(a, "title"), ["intro"] = Text(a, "intro"), ["type"] = Text(a, "type"),
				["rewards"] = new JsonArray((Parsed(a, "rewards") as JsonArray).OfType<JsonObject>().Where(r => !role.limitReceived.Contains(Text(r, "configId"))).Select(r => {
					JsonObject reward = (JsonObject)r.DeepClone();
					reward["state"] = (Text(a, "kind") == "paid" ? role.paid : role.level) >= Num(r, "need") ? "COMPLETE" : "IN_PROGRESS";
					return (JsonNode)reward;
				}).ToArray()),
			}).ToArray());
		}

		JsonNode LimitReceive(Role role, string configId)
		{
			JsonObject reward = LimitActivities(role).SelectMany(a => (a["rewards"] as JsonArray).OfType<JsonObject>()).FirstOrDefault(r => Text(r, "configId") == configId);
			if (reward == null)
				return Fail(-1, "奖励已领取");
			if (Text(reward, "state") != "COMPLETE")
				return Fail(-2, "未达到领取条件");
			role.limitReceived.Add(configId);
			JsonArray given = Give(role, reward["reward"]?.DeepClone() as JsonArray);
			return Ok(new JsonObject { ["activities"] = LimitActivities(role), ["given"] = given, ["purse"] = role.Purse() });
		}

		/// <summary>The question on show (its clock starts when first shown), or done.</summary>
		JsonObject Quiz(Role role, JsonObject answer)
		{
			if (role.quizDay != Today())
			{
				role.quizDay = Today();
				role.quizIndex = role.quizScore = 0;
				role.quizShown = 0;
			}
			JsonArray questions = Table("quiz");
			answer["score"] = role.quizScore;
			answer["total"] = questions.Count;
			if (role.quizIndex >= questions.Count)
			{
				answer["done"] = true;
				return answer;
			}
			JsonObject q = (JsonObject)questions[role.quizIndex];
			if (role.quizShown == 0)
				role.quizShown = NowMs();
			answer["index"] = role.quizIndex + 1;
			answer["question"] = Text(q, "question");
			answer["answers"] = Parsed(q, "answers");
			answer["time"] = System.Math.Max(0, QuizTime - (NowMs() - role.quizShown));
			return answer;
		}

		JsonNode QuizAnswer(Role role, int answer)
		{
			Quiz(role, new JsonObject());
			JsonArray questions = Table("quiz");
			if (role.quizIndex >= questions.Count)
				return Fail(-1, "今日答题已完成");
			bool right = answer == Num((JsonObject)questions[role.quizIndex], "right") && NowMs() - role.quizShown <= QuizTime;
			JsonArray given = new JsonArray();
			if (right)
			{
				role.quizScore += QuizScore;
				given = Give(role, new JsonArray(new JsonObject { ["type"] = "CURRENCY", ["code"] = "copper", ["amount"] = QuizCopper }));
			}
			role.quizIndex++;
			role.quizShown = 0;
			return Ok(Quiz(role, new JsonObject { ["right"] = right, ["given"] = given, ["purse"] = role.Purse() }));
		}

		/// <summary>The maze's state (a new day starts it over), with what the last request gave.</summary>
		JsonObject Maze(Role role, JsonArray given)
		{
			if (role.mazeDay != Today())
			{
				role.mazeDay = Today();
				role.mazeStep = 0;
				role.mazeActions = MazeActions;
				role.mazeNext = 0;
				role.mazeClaimed = false;
			}
			int length = Table("maze").Count - 1;
			return new JsonObject { ["step"] = role.mazeStep, ["length"] = length, ["actions"] = role.mazeActions, ["cool"] = System.Math.Max(0, (role.mazeNext - NowMs() + 999) / 1000),
				["isGetReward"] = role.mazeStep >= length && !role.mazeClaimed ? 1 : 0, ["given"] = given, ["purse"] = role.Purse() };
		}

		JsonNode MazeMove(Role role)
		{
			JsonObject maze = Maze(role, null);
			if (role.mazeStep >= Num(maze, "length"))
				return Fail(-1, "已到达终点");
			if (Num(maze, "cool") > 0)
				return Fail(-2, "行动冷却中");
			if (role.mazeActions <= 0)
				return Fail(-3, "行动次数不足");
			role.mazeActions--;
			role.mazeNext = NowMs() + MazeCool;
			JsonArray given = Give(role, Parsed((JsonObject)Table("maze")[role.mazeStep++], "reward") as JsonArray);
			return Ok(Maze(role, given));
		}

		JsonNode MazePay(Role role, int cost, Func<bool> needed, string notNeeded, Action pay)
		{
			Maze(role, null);
			if (!needed())
				return Fail(-1, notNeeded);
			if (role.gold < cost)
				return Fail(-2, "钻石不足");
			role.gold -= cost;
			pay();
			return Ok(Maze(role, new JsonArray()));
		}

		JsonNode MazeReward(Role role)
		{
			if (Num(Maze(role, null), "isGetReward") != 1)
				return Fail(-1, "未到达终点");
			role.mazeClaimed = true;
			JsonArray given = Give(role, Parsed((JsonObject)Table("maze")[Table("maze").Count - 1], "reward") as JsonArray);
			return Ok(Maze(role, given));
		}

		JsonNode ZodiacDraw(Role role, int num, bool gold)
		{
			if (role.zodiacDay != Today())
			{
				role.zodiacDay = Today();
				role.zodiacUsed = 0;
			}
			if (!gold && role.zodiacUsed + num > ZodiacFree)
				return Fail(-1, "今日免费次数已用完");
			if (gold && role.gold < ZodiacCost * num)
				return Fail(-2, "钻石不足");
			if (gold)
				role.gold -= ZodiacCost * num;
			else
				role.zodiacUsed += num;
			JsonArray table = Table("zodiac"), given = new JsonArray();
			string name = "";
			for (int i = 0; i < num; i++)
			{
				JsonObject animal = (JsonObject)table[luck.Next(table.Count)];
				JsonObject item = Row("item", Text(animal, "item"));
				name += (i > 0 ? "," : "") + Text(animal, "name") + ":" + Text(item, "name") + "x" + Num(animal, "amount");
				foreach (JsonNode e in Give(role, new JsonArray(new JsonObject { ["type"] = "ITEM", ["code"] = Text(animal, "item"), ["amount"] = Num(animal, "amount") })).ToArray())
					given.Add(e.DeepClone());
			}
			return Ok(new JsonObject { ["Name"] = name, ["given"] = given, ["purse"] = role.Purse() });
		}
	}
}
