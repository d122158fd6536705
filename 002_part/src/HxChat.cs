using System;
using haxe.lang;

/// <summary>
/// The chat page and the friends page: a channel's lines from the server (world, camp, guild,
/// private with a chosen role, system), saying a line there, a speaker's menu (view his equipment,
/// add him as a friend, talk to him in private), and the friend list (add, remove, private chat).
/// </summary>
public class HxChat : haxe.lang.HxObject
{
	public static HxChat m_instance;

	public HxMain root;

	/// <summary>1 world, 2 camp, 3 guild, 4 private, 5 friends, -1 system.</summary>
	public int channel = 1;

	/// <summary>The role the private channel talks to ("" for none yet).</summary>
	public string receiver = "";

	/// <summary>The window a private chat was asked from, which the chat goes back to (0: none).</summary>
	public int jump;

	/// <summary>The lines on show, by their Index: the speakers' names.</summary>
	global::Array<object> lines = new global::Array<object>();

	public HxChat()
	{
	}

	public static HxChat instance()
	{
		if (HxChat.m_instance == null || HxChat.m_instance.root != HxMain.root)
		{
			HxChat.m_instance = new HxChat();
			HxChat.m_instance.root = HxMain.root;
		}
		return HxChat.m_instance;
	}

	/// <summary>Seen by the chat page (through the top bar) as chat_page_on_message_come.</summary>
	void output(string things, object param)
	{
		HxMain.output("HxChatPage", "Chat_Page", things, param);
	}

	public virtual void UICreated(object mark)
	{
		this.output("Show", null);
		if (this.jump != 0)
		{
			this.talkTo(this.receiver);
			return;
		}
		this.list(1);
	}

	/// <summary>Another window's menu asks to talk to a role in private: the chat opens on him, and goes back to that window.</summary>
	public virtual void talkFrom(int win, string name)
	{
		this.jump = win;
		this.receiver = name;
		HxCreate.open(this, HxWinIds.WIN_ChatPage);
	}

	/// <summary>A channel's lines; the friends channel shows the friend list instead.</summary>
	void list(int c)
	{
		this.channel = c;
		if (c == 5)
		{
			this.lines = new global::Array<object>();
			DynamicObject none = HxMain.obj("Channel", 5);
			Reflect.setField(none, "Content", this.lines);
			this.output("Get_Chat_Content", none);
			HxMessageManager.send(HxMessageCode.FRIEND_LIST, null);
			return;
		}
		HxMessageManager.send(HxMessageCode.CHAT_LIST, HxMain.obj("channel", c));
	}

	/// <summary>{lines:[{index, channel, name, sex, vip, self, content}]} of the channel on show.</summary>
	public virtual void Dlines(object v)
	{
		object c = HxMessageManager.content(v);
		if (c == null)
		{
			return;
		}
		global::Array got = (global::Array)Reflect.field(c, "lines");
		this.lines = new global::Array<object>();
		for (int i = 0; i < got.length; i++)
		{
			object line = got[i];
			object head = haxe.Json.parse(Std.@string(Reflect.field(HxDataManager.instance().read("hero", "id", new global::Array<object>(new object[] { "hero:role" + Std.@string(Reflect.field(line, "sex")) })).__get(0), "headPoint")));
			DynamicObject one = HxMain.obj("Channel", Runtime.toInt(Reflect.field(line, "channel")));
			Reflect.setField(one, "Name", Std.@string(Reflect.field(line, "name")));
			Reflect.setField(one, "Vip", Runtime.toInt(Reflect.field(line, "vip")));
			Reflect.setField(one, "IsSelf", Runtime.eq(Reflect.field(line, "self"), true));
			Reflect.setField(one, "Content", Std.@string(Reflect.field(line, "content")));
			Reflect.setField(one, "X", Runtime.toInt(Reflect.field(head, "X")));
			Reflect.setField(one, "Y", Runtime.toInt(Reflect.field(head, "Y")));
			Reflect.setField(one, "Index", i);
			this.lines.push(one);
		}
		DynamicObject param = HxMain.obj("Channel", this.channel);
		Reflect.setField(param, "Content", this.lines);
		if (this.channel == 4)
		{
			DynamicObject info = HxMain.obj("Receiver", this.receiver);
			Reflect.setField(info, "PrivateChatType", this.jump != 0 ? "Jump" : this.receiver == "" ? "Open" : "");
			Reflect.setField(info, "WindowId", this.jump != 0 ? this.jump : WIN_ID.WIN_ID_CHAT);
			Reflect.setField(param, "PrivateInfo", info);
		}
		this.output("Get_Chat_Content", param);
	}

	/// <summary>A line was said: the channel anew, and the top bar shows it.</summary>
	public virtual void Dsay(object v)
	{
		object c = Reflect.field(v, "content");
		global::Array got = Runtime.eq(Reflect.field(v, "code"), 0) ? (global::Array)Reflect.field(c, "lines") : null;
		this.Dlines(v);
		if (got != null && got.length > 0)
		{
			object last = got[got.length - 1];
			DynamicObject words = HxMain.obj("Content", Std.@string(Reflect.field(last, "name")) + ": " + Std.@string(Reflect.field(last, "content")));
			Reflect.setField(words, "Prior", false);
			this.output("Refresh_Single_Chat_Words", words);
		}
	}

	/// <summary>The role to talk to in private exists: the private channel with him.</summary>
	public virtual void Drole(object v)
	{
		object c = HxMessageManager.content(v);
		if (c != null)
		{
			this.receiver = Std.@string(Reflect.field(c, "nickname"));
			this.output("Get_Private_Chat_Player", HxMain.obj("Name", this.receiver));
			this.list(4);
		}
	}

	/// <summary>{friends:[self, friend...]}: the friend list, shown when asked for.</summary>
	public virtual void Dfriends(object v)
	{
		this.friends(v, true, null);
	}

	public virtual void DfriendAdded(object v)
	{
		this.friends(v, false, "添加好友成功");
	}

	public virtual void DfriendRemoved(object v)
	{
		this.friends(v, false, null);
	}

	void friends(object v, bool show, string tip)
	{
		object c = HxMessageManager.content(v);
		if (c == null)
		{
			return;
		}
		if (tip != null)
		{
			HxMessageManager.Notice(tip, default(string));
		}
		HxMain.output("HxFriendList_Init", "Friend_Page", "Init", c);
		if (show)
		{
			HxMain.output("HxFriendList_Init", "Friend_Page", "Show", null);
		}
	}

	void talkTo(string name)
	{
		HxMessageManager.send(HxMessageCode.CHAT_ROLE, HxMain.obj("name", name));
	}

	void addFriend(string name)
	{
		if (name.Trim() == "")
		{
			HxMessageManager.Notice("请输入好友名字", default(string));
			return;
		}
		HxMessageManager.send(HxMessageCode.FRIEND_ADD, HxMain.obj("name", name));
	}

	/// <summary>
	/// Chat_Page/UIChat_Page: Show, Hide, Get_Chat_Content (channel), Send_Chat_Content (the line),
	/// Get_Private_Chat_Player (a name), ShowChatOnly, Chat_Link_Clicked {Index, Event_Type 1 view
	/// equipment, 2 add friend, 3 private chat, 4 guild invite}; Friend_Page/UIFriend_Page: Add
	/// {InviteName}, Delete {DelPlayerId}, Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		if (Runtime.eq(Reflect.field(v, "EventFrom"), "UIFriend_Page"))
		{
			if (things == "Add")
			{
				this.addFriend(Std.@string(Reflect.field(param, "InviteName") ?? ""));
			}
			else if (things == "Delete")
			{
				HxMessageManager.send(HxMessageCode.FRIEND_DELETE, HxMain.obj("playerId", Runtime.toInt(Reflect.field(param, "DelPlayerId"))));
			}
			else if (things == "Hide")
			{
				HxMain.output("HxFriendList_Init", "Friend_Page", "Hide", null);
			}
			return;
		}
		switch (things)
		{
			case "Show":
				this.channel = 1;
				this.receiver = "";
				this.jump = 0;
				HxCreate.open(this, HxWinIds.WIN_ChatPage);
				break;
			case "Hide":
				this.output("Hide", null);
				break;
			case "Get_Chat_Content":
				this.list(Runtime.toInt(param));
				break;
			case "Send_Chat_Content":
				DynamicObject line = HxMain.obj("channel", this.channel);
				Reflect.setField(line, "content", Std.@string(param));
				Reflect.setField(line, "receiver", this.receiver);
				HxMessageManager.send(HxMessageCode.CHAT_SEND, line);
				break;
			case "Get_Private_Chat_Player":
				this.talkTo(Std.@string(param ?? ""));
				break;
			case "Chat_Link_Clicked":
				object said = this.lines.__get(Runtime.toInt(Reflect.field(param, "Index")));
				string name = said == null ? "" : Std.@string(Reflect.field(said, "Name"));
				switch (Runtime.toInt(Reflect.field(param, "Event_Type")))
				{
					case 1:
						DynamicObject who = HxMain.obj("WindId", Reflect.field(param, "WindowId"));
						Reflect.setField(who, "Name", name);
						HxMain.root.event_in(HxMain.evt("UIGameContainer", "GameContainer", "ViewEquip", who));
						break;
					case 2:
						this.addFriend(name);
						break;
					case 3:
						this.talkTo(name);
						break;
					default:
						HxMessageManager.Notice("您还没有加入联盟", default(string));
						break;
				}
				break;
		}
	}
}
