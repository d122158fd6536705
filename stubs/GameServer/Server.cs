// Stands in for the game's servers: the account server (user/login, modify, binding), the platform server (server list, role creation) and each area's game link, as one plain HTTP server on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	/// <summary>An account of the game's own sign-in (platform "office"); created by its first login.</summary>
	public partial class Account
	{
		public int Id;
		public string Username, Password, OpenId, SessionId, Email, Phone;
		/// <summary>The area the account last entered (set on role creation; the game link may set it too).</summary>
		public string LastAreaId;
	}

	/// <summary>A role of an account in one area.</summary>
	public partial class Role
	{
		public int id, user_id, sex, level = 1;
		public string area, openid, pf, nickname;
		public long jointime, logintime;

		/// <summary>The role as the server list shows it.</summary>
		public JsonObject ToJson()
		{
			return new JsonObject { ["id"] = id, ["areaId"] = area, ["pf"] = pf, ["openid"] = openid, ["user_id"] = user_id, ["nickname"] = nickname, ["jointime"] = jointime, ["sex"] = sex, ["logintime"] = logintime, ["level"] = level };
		}
	}

	/// <summary>A game area; its game link is BaseUrl + "game/" + No.</summary>
	public class Area
	{
		public int No;
		public string Id, Name;
		/// <summary>"new", "hot", "close", "full" or "" (open).</summary>
		public string State;
	}

	/// <summary>
	/// URLs (BaseUrl = "http://127.0.0.1:port/"): POST BaseUrl+"user/login/", "user/modify/", "user/binding/" (form fields);
	/// GET BaseUrl+"main?m="+escaped {"ServerData":{...},"Code":"..."} answered by MainCodes[Code] as {"ServerData":{code,content}};
	/// GET BaseUrl+"game/N?v="+escaped message (or POST it as the body) answered by GameCodes[Code] as {"Code":...,"ServerData":...}.
	/// GET BaseUrl+"res/"+name, the resource link: a scene picture the stage table names is art the project does not have, so it comes blank (an empty body).
	/// Errors are {code:-4 | -9999, content:{php_msg}}. Signatures are not checked. Requests are handled one at a time.
	/// </summary>
	public partial class Server
	{
		public const string ServerListCode = "1003_100", CreateRoleCode = "1003_101";

		public string BaseUrl;
		public readonly List<Area> Areas = new List<Area> { new Area { No = 1, Id = "area:1", Name = "一区", State = "new" }, new Area { No = 2, Id = "area:2", Name = "二区", State = "hot" } };
		/// <summary>By user name.</summary>
		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
		public readonly List<Role> Roles = new List<Role>();
		/// <summary>Platform-server requests: the request's ServerData -> the reply's ServerData.</summary>
		public readonly Dictionary<string, Func<JsonObject, JsonNode>> MainCodes = new Dictionary<string, Func<JsonObject, JsonNode>>();
		/// <summary>Game-link messages: (area, the message's ServerData) -> the reply's ServerData.</summary>
		public readonly Dictionary<string, Func<Area, JsonObject, JsonNode>> GameCodes = new Dictionary<string, Func<Area, JsonObject, JsonNode>>();

		HttpListener listener;
		int nextUserId = 10001, sessions;

		public Server()
		{
			MainCodes[ServerListCode] = ServerList;
			MainCodes[CreateRoleCode] = CreateRole;
			AddGameLink();
		}

		/// <summary>Fills GameCodes (stubs/GameServer/GameLink.cs).</summary>
		partial void AddGameLink();

		/// <summary>Listens on a free loopback port.</summary>
		public static Server Start()
		{
			Server server = new Server();
			for (int attempt = 0; ; attempt++)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				HttpListener l = new HttpListener();
				l.Prefixes.Add("http://127.0.0.1:" + port + "/");
				try { l.Start(); }
				catch (HttpListenerException) when (attempt < 5) { continue; }
				server.listener = l;
				server.BaseUrl = "http://127.0.0.1:" + port + "/";
				break;
			}
			Thread thread = new Thread(server.Serve) { IsBackground = true, Name = "GameServer" };
			thread.Start();
			return server;
		}

		public void Stop()
		{
			try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
		}

		void Serve()
		{
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }
				int status = 200;
				string reply;
				try { lock (this) reply = Answer(ctx.Request); }
				catch (Exception e) { status = 500; reply = e.Message; }
				if (reply == null) { status = 404; reply = "not found"; }
				byte[] bytes = Encoding.UTF8.GetBytes(reply);
				ctx.Response.StatusCode = status;
				ctx.Response.ContentType = "text/plain; charset=utf-8";
				ctx.Response.ContentLength64 = bytes.Length;
				try { ctx.Response.OutputStream.Write(bytes, 0, bytes.Length); ctx.Response.Close(); } catch (Exception) { }
			}
		}

		string Answer(HttpListenerRequest request)
		{
			string path = request.Url.AbsolutePath.TrimEnd('/') + "/";
			string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
			switch (path)
			{
				case "/user/login/": return Json(Login(Form(body)));
				case "/user/modify/": return Json(Modify(Form(body)));
				case "/user/binding/": return Json(Binding(Form(body)));
				case "/main/":
					JsonObject main = Message(Query(request.Url.Query, "m") ?? body);
					string code = (string)main["Code"];
					JsonObject data = Data(main);
					Func<JsonObject, JsonNode> handler;
					return Json(new JsonObject { ["ServerData"] = code != null && MainCodes.TryGetValue(code, out handler) ? handler(data) : Fail(-4, "unknown code " + code) });
			}
			if (path.StartsWith("/res/"))
				return Table("stage").OfType<JsonObject>().Any(s => path == "/res/" + Text(s, "scenePicture") + "/") ? "" : null;
			Area area = path.StartsWith("/game/") ? Areas.FirstOrDefault(a => path == "/game/" + a.No + "/") : null;
			if (area == null)
				return null;
			JsonObject message = Message(Query(request.Url.Query, "v") ?? body);
			string gameCode = (string)message["Code"];
			Func<Area, JsonObject, JsonNode> gameHandler;
			JsonNode result = gameCode != null && GameCodes.TryGetValue(gameCode, out gameHandler) ? gameHandler(area, Data(message)) : Fail(-4, "unknown code " + gameCode);
			return Json(new JsonObject { ["Code"] = gameCode, ["ServerData"] = result });
		}

		// ---- R1, R7, R8: the account server ----

		/// <summary>The game has no register request: an unknown user name signs up with the password it logs in with.</summary>
		JsonNode Login(Dictionary<string, string> form)
		{
			string username = Field(form, "username"), password = Field(form, "password");
			if (username == "" || password == "")
				return Fail(-4, "参数错误");
			Account account;
			if (!Accounts.TryGetValue(username, out account))
			{
				int id = Accounts.Count + 1;
				account = new Account { Id = id, Username = username, Password = password, OpenId = "u" + id };
				Accounts[username] = account;
			}
			else if (account.Password != password)
				return Fail(-9999, "用户名或密码错误");
			account.SessionId = "s" + account.Id + "x" + ++sessions;
			return Ok(new JsonObject { ["id"] = account.Id, ["sessionid"] = account.SessionId, ["pf"] = Field(form, "pf"), ["openid"] = account.OpenId });
		}

		JsonNode Modify(Dictionary<string, string> form)
		{
			Account account = Check(form);
			string npassword = Field(form, "npassword");
			if (account == null || account.Password != Field(form, "oldpassword"))
				return Fail(-9999, "原密码错误");
			if (npassword.Length < 6 || npassword.Length > 12 || npassword != Field(form, "repassword"))
				return Fail(-9999, "新密码不符合要求");
			account.Password = npassword;
			return Ok("ok");
		}

		JsonNode Binding(Dictionary<string, string> form)
		{
			Account account = Check(form);
			if (account == null || account.Password != Field(form, "password"))
				return Fail(-9999, "密码错误");
			if (Field(form, "email") == "")
				return Fail(-4, "参数错误");
			account.Email = Field(form, "email");
			if (Field(form, "phone") != "")
				account.Phone = Field(form, "phone");
			return Ok("ok");
		}

		Account Check(Dictionary<string, string> form)
		{
			Account account;
			return Accounts.TryGetValue(Field(form, "username"), out account) ? account : null;
		}

		// ---- R2, R3: the platform server ----

		/// <summary>The account signed in with openid and sessionid, or null.</summary>
		public Account Session(JsonObject data)
		{
			string openid = Text(data, "openid"), sessionid = Text(data, "sessionid");
			return Accounts.Values.FirstOrDefault(a => a.OpenId == openid && a.SessionId != null && a.SessionId == sessionid);
		}

		JsonNode ServerList(JsonObject data)
		{
			Account account = Session(data);
			if (account == null)
				return Fail(-4, "参数错误");
			JsonArray areas = new JsonArray();
			foreach (Area area in Areas)
			{
				JsonArray roles = new JsonArray();
				foreach (Role role in Roles.Where(r => r.area == area.Id && r.openid == account.OpenId))
					roles.Add(role.ToJson());
				string host = new Uri(BaseUrl).Authority;
				areas.Add(new JsonObject { ["id"] = area.Id, ["name"] = area.Name, ["url"] = BaseUrl + "game/" + area.No, ["host"] = host, ["players"] = Roles.Count(r => r.area == area.Id), ["state"] = area.State, ["roles"] = roles });
			}
			JsonNode lastlogin = account.LastAreaId == null ? null : new JsonObject { ["areaId"] = account.LastAreaId };
			return Ok(new JsonObject { ["lastlogin"] = lastlogin, ["areas"] = areas });
		}

		/// <summary>{openid, pf, sessionid, areaId, nickname, sex} -> the new role, as the server list shows it; it starts at the level GAME_ROLE_LEVEL names (1 by default).</summary>
		JsonNode CreateRole(JsonObject data)
		{
			Account account = Session(data);
			Area area = Areas.FirstOrDefault(a => a.Id == Text(data, "areaId"));
			string nickname = Text(data, "nickname").Trim();
			int sex;
			if (account == null || area == null || !int.TryParse(Text(data, "sex"), out sex) || sex < 0 || sex > 2)
				return Fail(-4, "参数错误");
			if (nickname == "")
				return Fail(-9999, "角色名不能为空");
			if (area.State == "close" || area.State == "full")
				return Fail(-9999, "该服务器暂不能创建角色");
			if (Roles.Any(r => r.area == area.Id && r.nickname == nickname))
				return Fail(-9999, "该角色名已被使用");
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			int userId = nextUserId++;
			int level;
			Role role = new Role { id = userId, user_id = userId, area = area.Id, openid = account.OpenId, pf = Text(data, "pf"), nickname = nickname, sex = sex, jointime = now, logintime = now,
				level = int.TryParse(Environment.GetEnvironmentVariable("GAME_ROLE_LEVEL"), out level) && level > 0 ? level : 1 };
			Roles.Add(role);
			account.LastAreaId = area.Id;
			return Ok(role.ToJson());
		}

		/// <summary>The role user_id in an area, or null.</summary>
		public Role FindRole(string areaId, int userId)
		{
			return Roles.FirstOrDefault(r => r.area == areaId && r.user_id == userId);
		}

		// ---- message plumbing ----

		public static JsonObject Ok(JsonNode content)
		{
			return new JsonObject { ["code"] = 0, ["content"] = content };
		}

		public static JsonObject Fail(int code, string message)
		{
			return new JsonObject { ["code"] = code, ["content"] = new JsonObject { ["php_msg"] = message } };
		}

		/// <summary>A field as text ("" when absent), whether sent as a string or a number.</summary>
		public static string Text(JsonObject data, string key)
		{
			JsonNode node = data?[key];
			return node == null ? "" : node.GetValueKind() == System.Text.Json.JsonValueKind.String ? (string)node : node.ToJsonString();
		}

		/// <summary>The client unescapes some replies, so the JSON carries no '%' or '+' (they go as \u escapes).</summary>
		static string Json(JsonNode node)
		{
			return node.ToJsonString().Replace("%", "\\u0025").Replace("+", "\\u002B");
		}

		static JsonObject Message(string text)
		{
			return string.IsNullOrEmpty(text) ? new JsonObject() : JsonNode.Parse(text) as JsonObject ?? new JsonObject();
		}

		/// <summary>ServerData as an object, also when it was sent as JSON text.</summary>
		static JsonObject Data(JsonObject message)
		{
			JsonNode data = message["ServerData"];
			if (data != null && data.GetValueKind() == System.Text.Json.JsonValueKind.String)
				return Message((string)data);
			return data as JsonObject ?? new JsonObject();
		}

		static string Query(string query, string key)
		{
			string value;
			return Form(query.TrimStart('?')).TryGetValue(key, out value) ? value : null;
		}

		static Dictionary<string, string> Form(string text)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return form;
		}

		static string Field(Dictionary<string, string> form, string key)
		{
			string value;
			return form.TryGetValue(key, out value) ? value : "";
		}
	}
}
