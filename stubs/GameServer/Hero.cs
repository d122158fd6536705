// Stands in for the game server's side of the role's wings and magic strength: the state it keeps per role, changed by the client's requests and computed with the wing table (Resources/Data/wing.json).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Role
	{
		/// <summary>Wing id -> {level, exp} of the wings the role has opened.</summary>
		public Dictionary<string, int[]> wings;
		/// <summary>The experience the role can feed its wings.</summary>
		public int wingExp = 1000;
		/// <summary>The magic strength's level and the experience toward the next.</summary>
		public int magicLevel, magicExp;
	}

	/// <summary>
	/// Codes: 3013_001 the wings -> wings; 3013_002 {id, exp} feeds a wing -> wings (-1 too little experience, -2 wing not open);
	/// 3013_003 {pass, accept, useGold} passes one wing's experience on to another, all of it for gold, else half -> wings
	/// (-1 not two open wings, -2 gold short). wings = {wings:[{id, level, exp}], exp, worn}: a wing opens at its level once the
	/// role reaches it, the last one opened is worn. 3013_004 the magic strength -> magic; 3013_005 {num} spends magic stones on it,
	/// 10 experience each -> magic (-1 not that many stones). magic = {level, exp, next, stones}.
	/// </summary>
	public partial class Server
	{
		public const string WingListCode = "3013_001", WingUpgradeCode = "3013_002", WingInheritCode = "3013_003", MagicCode = "3013_004", MagicUpCode = "3013_005";
		public const string MagicStone = "it:monengshi";
		const int InheritGold = 50, StoneExp = 10;

		void AddHero()
		{
			GameCodes[WingListCode] = (area, data) => WithRole(area, data, role => Ok(Wings(role)));
			GameCodes[WingUpgradeCode] = (area, data) => WithRole(area, data, role => FeedWing(role, Text(data, "id"), Text(data, "exp")));
			GameCodes[WingInheritCode] = (area, data) => WithRole(area, data, role => InheritWing(role, Text(data, "pass"), Text(data, "accept"), Text(data, "useGold") == "true"));
			GameCodes[MagicCode] = (area, data) => WithModel(area, data, role => Ok(Magic(role)));
			GameCodes[MagicUpCode] = (area, data) => WithModel(area, data, role => MagicUp(role, Text(data, "num")));
		}

		/// <summary>Experience the magic strength needs to pass its level.</summary>
		public static int NextMagicExp(int level) => 50 * (level + 1);

		JsonObject Magic(Role role)
		{
			return new JsonObject { ["level"] = role.magicLevel, ["exp"] = role.magicExp, ["next"] = NextMagicExp(role.magicLevel), ["stones"] = Have(role, MagicStone) };
		}

		JsonNode MagicUp(Role role, string numText)
		{
			int num;
			if (!int.TryParse(numText, out num) || num <= 0 || num > Have(role, MagicStone))
				return Fail(-1, "魔能石不足");
			role.bag[MagicStone] -= num;
			for (role.magicExp += num * StoneExp; role.magicExp >= NextMagicExp(role.magicLevel); role.magicLevel++)
				role.magicExp -= NextMagicExp(role.magicLevel);
			return Ok(Magic(role));
		}

		/// <summary>Experience a wing needs to pass its level.</summary>
		public static int NextWingExp(int level) => 200 * level;

		JsonObject Wings(Role role)
		{
			role.wings = role.wings ?? new Dictionary<string, int[]>();
			foreach (JsonObject row in Table("wing").OfType<JsonObject>())
				if (role.level >= Num(row, "level") && !role.wings.ContainsKey(Text(row, "id")))
					role.wings[Text(row, "id")] = new[] { 1, 0 };
			return new JsonObject {
				["wings"] = new JsonArray(role.wings.Select(w => (JsonNode)new JsonObject { ["id"] = w.Key, ["level"] = w.Value[0], ["exp"] = w.Value[1] }).ToArray()),
				["exp"] = role.wingExp,
				["worn"] = role.wings.Keys.LastOrDefault(),
			};
		}

		static void AddWingExp(int[] wing, int exp)
		{
			for (wing[1] += exp; wing[1] >= NextWingExp(wing[0]); wing[0]++)
				wing[1] -= NextWingExp(wing[0]);
		}

		JsonNode FeedWing(Role role, string id, string expText)
		{
			Wings(role);
			int exp;
			if (!int.TryParse(expText, out exp) || exp <= 0 || exp > role.wingExp)
				return Fail(-1, "经验不足");
			if (!role.wings.ContainsKey(id))
				return Fail(-2, "翅膀未开启");
			role.wingExp -= exp;
			AddWingExp(role.wings[id], exp);
			return Ok(Wings(role));
		}

		JsonNode InheritWing(Role role, string pass, string accept, bool useGold)
		{
			Wings(role);
			if (pass == accept || !role.wings.ContainsKey(pass) || !role.wings.ContainsKey(accept))
				return Fail(-1, "请选择两个翅膀");
			if (useGold && role.gold < InheritGold)
				return Fail(-2, "钻石不足");
			int[] from = role.wings[pass];
			int total = from[1] + Enumerable.Range(1, from[0] - 1).Sum(NextWingExp);
			role.wings[pass] = new[] { 1, 0 };
			AddWingExp(role.wings[accept], useGold ? total : total / 2);
			if (useGold)
				role.gold -= InheritGold;
			return Ok(Wings(role));
		}
	}
}
