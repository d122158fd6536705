// Stands in for the game server's mail, chat and friends: the mails and friends it keeps per role and the chat lines it keeps per area, relayed between the roles it keeps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>A mail in a role's box: from the system (sender null, may carry goods) or from another role.</summary>
	public class MailRecord
	{
		public int id, copper, gold;
		public Role sender;
		public string theme, content;
		public long time;
		public bool read, taken;
		/// <summary>Item id -> amount.</summary>
		public Dictionary<string, int> goods = new Dictionary<string, int>();

		public JsonObject ToJson()
		{
			return new JsonObject { ["id"] = id, ["type"] = sender == null ? "system" : "private", ["sender"] = sender?.nickname, ["theme"] = theme, ["content"] = content, ["time"] = time,
				["read"] = read, ["taken"] = taken, ["copper"] = copper, ["gold"] = gold, ["goods"] = new JsonArray(goods.Select(g => (JsonNode)new JsonObject { ["id"] = g.Key, ["amount"] = g.Value }).ToArray()) };
		}
	}

	/// <summary>A chat line of an area: channel 1 world, 2 camp, 4 private (to), -1 system (from null).</summary>
	public class ChatLine
	{
		public int index, channel;
		public string area;
		public Role from, to;
		public string content;
	}

	public partial class Role
	{
		/// <summary>Newest last; null until the role first reads its box.</summary>
		public List<MailRecord> mails;
		/// <summary>The user ids of its friends.</summary>
		public List<int> friends = new List<int>();
	}

	/// <summary>
	/// Codes: 3010_001 the box -> {mails:[mail]} (newest first); 3010_002 {ids} deletes -> {mails}; 3010_003 {id} reads -> {mails};
	/// 3010_004 {id} takes a mail's goods into the bag -> {mails, bag:[{id, amount}] (the stacks changed), purse};
	/// 3010_005 {receiver, theme, content} mails another role; 3010_010 {channel} the lines the role sees there -> {lines:[line]};
	/// 3010_011 {channel, content, receiver} says a line there (the roles of that channel see it) -> {lines};
	/// 3010_012 {name} a role of the area by name -> {playerId, nickname}; 3010_020 the friends -> {friends:[self, friend...]};
	/// 3010_021 {name} adds a friend -> {friends}; 3010_022 {playerId} removes one -> {friends}.
	/// mail = {id, type system|private, sender, theme, content, time (ms), read, taken, copper, gold, goods:[{id, amount}]};
	/// line = {index, channel, name, sex, vip, self, content}; friend = {playerId, nickname, sex, location (the area's name), loginState 1 online}.
	/// </summary>
	public partial class Server
	{
		public const string MailListCode = "3010_001", MailDeleteCode = "3010_002", MailReadCode = "3010_003", MailTakeCode = "3010_004", MailWriteCode = "3010_005",
			ChatListCode = "3010_010", ChatSendCode = "3010_011", ChatRoleCode = "3010_012", FriendListCode = "3010_020", FriendAddCode = "3010_021", FriendDeleteCode = "3010_022";

		/// <summary>A channel shows its last lines only.</summary>
		const int ChatShown = 30;

		public readonly List<ChatLine> Chat = new List<ChatLine>();
		int nextMailId = 1;

		void AddMail()
		{
			GameCodes[MailListCode] = (area, data) => WithMails(area, data, role => Mails(role));
			GameCodes[MailDeleteCode] = (area, data) => WithMails(area, data, role =>
			{
				HashSet<string> ids = new HashSet<string>((data["ids"] as JsonArray ?? new JsonArray()).Select(i => i?.ToString()));
				role.mails.RemoveAll(m => ids.Contains(m.id.ToString()));
				return Mails(role);
			});
			GameCodes[MailReadCode] = (area, data) => WithMails(area, data, role =>
			{
				MailRecord mail = role.mails.FirstOrDefault(m => m.id.ToString() == Text(data, "id"));
				if (mail == null)
					return Fail(-1, "邮件不存在");
				mail.read = true;
				return Mails(role);
			});
			GameCodes[MailTakeCode] = (area, data) => WithMails(area, data, role => TakeGoods(role, Text(data, "id")));
			GameCodes[MailWriteCode] = (area, data) => WithMails(area, data, role =>
			{
				string name = Text(data, "receiver").Trim(), content = Text(data, "content");
				Role to = Roles.FirstOrDefault(r => r.area == area.Id && r.nickname == name);
				if (name == "" || content.Trim() == "")
					return Fail(-1, "参数错误");
				if (to == null)
					return Fail(-2, "收件人不存在");
				if (to == role)
					return Fail(-3, "不能给自己发邮件");
				SendMail(to, role, Text(data, "theme"), content);
				return Ok(new JsonObject());
			});
			GameCodes[ChatListCode] = (area, data) => WithRole(area, data, role => Ok(new JsonObject { ["lines"] = Lines(role, Text(data, "channel")) }));
			GameCodes[ChatSendCode] = (area, data) => WithRole(area, data, role => Say(area, role, Text(data, "channel"), Text(data, "content"), Text(data, "receiver")));
			GameCodes[ChatRoleCode] = (area, data) => WithRole(area, data, role =>
			{
				Role other = Roles.FirstOrDefault(r => r.area == area.Id && r.nickname == Text(data, "name").Trim() && r != role);
				return other == null ? Fail(-1, "该玩家不存在") : Ok(new JsonObject { ["playerId"] = other.user_id, ["nickname"] = other.nickname });
			});
			GameCodes[FriendListCode] = (area, data) => WithRole(area, data, role => Ok(Friends(area, role)));
			GameCodes[FriendAddCode] = (area, data) => WithRole(area, data, role =>
			{
				Role other = Roles.FirstOrDefault(r => r.area == area.Id && r.nickname == Text(data, "name").Trim());
				if (other == null)
					return Fail(-1, "该玩家不存在");
				if (other == role)
					return Fail(-2, "不能加自己为好友");
				if (role.friends.Contains(other.user_id))
					return Fail(-3, "已经是好友");
				role.friends.Add(other.user_id);
				return Ok(Friends(area, role));
			});
			GameCodes[FriendDeleteCode] = (area, data) => WithRole(area, data, role =>
			{
				int id;
				if (!int.TryParse(Text(data, "playerId"), out id) || !role.friends.Remove(id))
					return Fail(-1, "不是好友");
				return Ok(Friends(area, role));
			});
		}

		// ---- mail ----

		/// <summary>A role's box, made on its first read with the system's welcome mail, which carries a few goods.</summary>
		JsonNode WithMails(Area area, JsonObject data, Func<Role, JsonNode> answer)
		{
			return WithModel(area, data, role =>
			{
				if (role.mails == null)
				{
					role.mails = new List<MailRecord>();
					MailRecord welcome = SendMail(role, null, "欢迎", "欢迎来到大海!");
					welcome.copper = 1000;
					welcome.goods["it:huobansp01"] = 2;
				}
				return answer(role);
			});
		}

		/// <summary>Puts a mail in a role's box (a system mail when from is null).</summary>
		public MailRecord SendMail(Role to, Role from, string theme, string content)
		{
			MailRecord mail = new MailRecord { id = nextMailId++, sender = from, theme = theme, content = content, time = NowMs() };
			if (to.mails == null)
				to.mails = new List<MailRecord>();
			to.mails.Add(mail);
			return mail;
		}

		static JsonObject Mails(Role role)
		{
			return Ok(new JsonObject { ["mails"] = new JsonArray(Enumerable.Reverse(role.mails).Select(m => (JsonNode)m.ToJson()).ToArray()) });
		}

		/// <summary>-1 no such mail, -2 nothing (left) to take.</summary>
		JsonNode TakeGoods(Role role, string id)
		{
			MailRecord mail = role.mails.FirstOrDefault(m => m.id.ToString() == id);
			if (mail == null)
				return Fail(-1, "邮件不存在");
			if (mail.taken || (mail.goods.Count == 0 && mail.copper == 0 && mail.gold == 0))
				return Fail(-2, "没有可领取的物品");
			JsonArray entries = new JsonArray(mail.goods.Select(g => (JsonNode)new JsonObject { ["type"] = "ITEM", ["code"] = g.Key, ["amount"] = g.Value }).ToArray());
			entries.Add(new JsonObject { ["type"] = "CURRENCY", ["code"] = "copper", ["amount"] = mail.copper });
			entries.Add(new JsonObject { ["type"] = "CURRENCY", ["code"] = "gold", ["amount"] = mail.gold });
			Give(role, entries);
			mail.taken = mail.read = true;
			JsonObject reply = Mails(role);
			reply["content"]["bag"] = new JsonArray(mail.goods.Keys.Select(k => (JsonNode)new JsonObject { ["id"] = k, ["amount"] = Have(role, k) }).ToArray());
			reply["content"]["purse"] = role.Purse();
			return reply;
		}

		// ---- chat ----

		static int Channel(string channel)
		{
			int c;
			return int.TryParse(channel, out c) ? c : 0;
		}

		/// <summary>Whether role sees a line: world and system lines of its area, camp lines of its camp, private lines it sent or got.</summary>
		static bool Sees(Role role, ChatLine line)
		{
			return line.area == role.area && (line.channel == 1 || line.channel == -1 || line.channel == 2 && line.from.camp == role.camp || line.channel == 4 && (line.from == role || line.to == role));
		}

		JsonArray Lines(Role role, string channel)
		{
			int c = Channel(channel);
			return new JsonArray(Chat.Where(l => l.channel == c && Sees(role, l)).Reverse().Take(ChatShown).Reverse().Select(l => (JsonNode)new JsonObject {
				["index"] = l.index, ["channel"] = l.channel, ["name"] = l.from?.nickname ?? "", ["sex"] = l.from?.sex ?? 0, ["vip"] = l.from?.vip ?? 0, ["self"] = l.from == role,
				["content"] = l.content, ["to"] = l.to?.nickname }).ToArray());
		}

		/// <summary>-1 no such receiver, -2 no camp, -3 no guild, -4 empty line, -5 a channel nobody speaks in.</summary>
		JsonNode Say(Area area, Role role, string channel, string content, string receiver)
		{
			int c = Channel(channel);
			Role to = null;
			if (c == 4 && ((to = Roles.FirstOrDefault(r => r.area == area.Id && r.nickname == receiver.Trim())) == null || to == role))
				return Fail(-1, "该玩家不存在");
			if (c == 2 && role.camp == 0)
				return Fail(-2, "您还没有加入阵营");
			if (c == 3)
				return Fail(-3, "您还没有加入联盟");
			if (content.Trim() == "")
				return Fail(-4, "不能发送空消息");
			if (c != 1 && c != 2 && c != 4)
				return Fail(-5, "不能在这个频道发送消息");
			Chat.Add(new ChatLine { index = Chat.Count + 1, channel = c, area = area.Id, from = role, to = to, content = content });
			return Ok(new JsonObject { ["lines"] = Lines(role, channel) });
		}

		// ---- friends ----

		JsonObject Friends(Area area, Role role)
		{
			JsonArray list = new JsonArray();
			foreach (Role r in new[] { role }.Concat(role.friends.Select(id => FindRole(role.area, id)).Where(r => r != null)))
				list.Add(new JsonObject { ["playerId"] = r.user_id, ["nickname"] = r.nickname, ["sex"] = r.sex, ["location"] = area.Name, ["loginState"] = r.sid != null ? 1 : 0 });
			return new JsonObject { ["friends"] = list };
		}
	}
}
