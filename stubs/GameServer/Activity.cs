// Stands in for the game server's everyday activities (the day's list, claiming a supply, joining one) daily tasks (progress from the role's state, rewards, quick completion) and the main quest (its steps done from the role's progress, their rewards).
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
	}

	/// <summary>
	/// Activity codes: 3018_001 the day's activities -> {activities:[{id, name, type, time, rewardIntro, tip, head:[x, y], status, auto}]}
	/// (status 1 done today, 0 open now, -1 closed; auto: the role's VIP joins it by itself);
	/// 3018_002 {id} join -> {activities, given, purse, launch}: a claim (type 1) gives its reward once a day, the others name the module they open.
	/// 3018_003 the daily tasks -> {tasks:[{id, name, desc, progress, need, point:[x, y], quickCost, rewards:[{type, code, amount}], state}]} (the day's tasks
	/// not yet received; state COMPLETE once done or completed with gold); 3018_004 {id} receive a complete task's reward -> {tasks, given, purse};
	/// 3018_005 {id} complete a task for its gold -> {tasks, purse};
	/// 3018_006 the role's tasks, a trunk task COMPLETE once its stage is passed or its heroes had -> {tasks:[{id, state}]};
	/// 3018_007 {id} receive a complete task's reward: the next trunk task follows -> {tasks, given, purse}.
	/// </summary>
	public partial class Server
	{
		public const string ActivityListCode = "3018_001", ActivityJoinCode = "3018_002", DailyListCode = "3018_003", DailyRewardCode = "3018_004", DailyQuickCode = "3018_005", MissionListCode = "3018_006", MissionRewardCode = "3018_007";

		void AddActivity()
		{
			GameCodes[ActivityListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["activities"] = Activities(role) }));
			GameCodes[ActivityJoinCode] = (area, data) => WithModel(area, data, role => JoinActivity(role, Text(data, "id")));
			GameCodes[DailyListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["tasks"] = DailyTasks(role) }));
			GameCodes[DailyRewardCode] = (area, data) => WithModel(area, data, role => DailyReward(role, Text(data, "id")));
			GameCodes[DailyQuickCode] = (area, data) => WithModel(area, data, role => DailyQuick(role, Text(data, "id")));
			GameCodes[MissionListCode] = (area, data) => WithModel(area, data, role => Ok(new JsonObject { ["tasks"] = Missions(role) }));
			GameCodes[MissionRewardCode] = (area, data) => WithModel(area, data, role => MissionReward(role, Text(data, "id")));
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
	}
}
