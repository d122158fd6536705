// Stands in for the game server's chapter clearing rewards: a reward for each difficulty of a chapter, once all its stages are passed on it.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Role
	{
		/// <summary>Chapter id -> the difficulties whose clearing reward was taken.</summary>
		public Dictionary<string, List<int>> levelRewards = new Dictionary<string, List<int>>();
	}

	/// <summary>
	/// Codes: 3025_001 the clearing rewards of the first chapter (with "passRewards", one reward id a difficulty) not all taken ->
	/// {chapter, rewards:[{difficulty, current (its stages passed on it), total, state 0 not cleared|1 claimable|2 taken, reward}]};
	/// 3025_002 {chapter, difficulty} takes one (-1 no such reward, -2 not cleared, -3 taken) -> {rewardsResult}.
	/// </summary>
	public partial class Server
	{
		public const string LevelsRewardCode = "3025_001", LevelsRewardTakeCode = "3025_002";

		void AddBoss()
		{
			GameCodes[LevelsRewardCode] = (area, data) => WithModel(area, data, role =>
			{
				JsonObject chapter = Table("chapter").OfType<JsonObject>().FirstOrDefault(c => PassRewards(c).Count > 0 && Enumerable.Range(1, PassRewards(c).Count).Any(d => LevelRewardState(role, c, d) != 2));
				return Ok(new JsonObject {
					["chapter"] = chapter == null ? null : Text(chapter, "id"),
					["rewards"] = new JsonArray(Enumerable.Range(1, chapter == null ? 0 : PassRewards(chapter).Count).Select(d => (JsonNode)new JsonObject {
						["difficulty"] = d, ["current"] = StagesPassed(role, chapter, d), ["total"] = ChapterStages(chapter).Count(),
						["state"] = LevelRewardState(role, chapter, d), ["reward"] = (string)PassRewards(chapter)[d - 1] }).ToArray()) });
			});
			GameCodes[LevelsRewardTakeCode] = (area, data) => WithModel(area, data, role =>
			{
				JsonObject chapter = Row("chapter", Text(data, "chapter"));
				int d = Num(data, "difficulty");
				if (chapter == null || d < 1 || d > PassRewards(chapter).Count)
					return Fail(-1, "没有该奖励");
				int state = LevelRewardState(role, chapter, d);
				if (state != 1)
					return Fail(state == 0 ? -2 : -3, state == 0 ? "未通关" : "已领取");
				if (!role.levelRewards.ContainsKey(Text(chapter, "id")))
					role.levelRewards[Text(chapter, "id")] = new List<int>();
				role.levelRewards[Text(chapter, "id")].Add(d);
				return Ok(new JsonObject { ["rewardsResult"] = Give(role, Rewards(new[] { (string)PassRewards(chapter)[d - 1] })) });
			});
		}

		static JsonArray PassRewards(JsonObject chapter) => Parsed(chapter, "passRewards") as JsonArray ?? new JsonArray();

		IEnumerable<JsonObject> ChapterStages(JsonObject chapter) => Table("stage").OfType<JsonObject>().Where(s => Num(s, "areaId") == IndexOf(Text(chapter, "id")));

		/// <summary>The chapter's stages passed on difficulty d (status d + 1, or 4 for its top difficulty and above).</summary>
		int StagesPassed(Role role, JsonObject chapter, int d) => ChapterStages(chapter).Count(s => { int p; return role.stages.TryGetValue(Text(s, "id"), out p) && (p == 4 || p > d); });

		int LevelRewardState(Role role, JsonObject chapter, int d)
		{
			List<int> taken;
			if (role.levelRewards.TryGetValue(Text(chapter, "id"), out taken) && taken.Contains(d))
				return 2;
			return StagesPassed(role, chapter, d) == ChapterStages(chapter).Count() ? 1 : 0;
		}
	}
}
