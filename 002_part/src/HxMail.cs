using System;
using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// The mail box: the role's mails from the server in three tabs (All, System, Private), selecting
/// and deleting them, reading one (its letter, its goods taken into the bag), writing one to
/// another role, and the mail light of the main scene's top bar (lit while a mail is unread).
/// </summary>
public class HxMail : haxe.lang.HxObject
{
	public static HxMail m_instance;

	public HxMain root;

	/// <summary>The top bar's mail light (M_MainSceneTopInfo lights MailInEffect for this id).</summary>
	public const int FLASH_MAIL = 25;

	/// <summary>The server's mails, newest first.</summary>
	public global::Array mails = new global::Array<object>();

	/// <summary>The tab on show: "All", "System" or "Private".</summary>
	public string tab = "All";

	/// <summary>The ids of the mails selected in the tab on show.</summary>
	public List<int> selected = new List<int>();

	/// <summary>The mails of the tab on show, in the list's order (rows and letters go by index).</summary>
	global::Array<object> shown = new global::Array<object>();

	bool open;

	public HxMail()
	{
	}

	public static HxMail instance()
	{
		if (HxMail.m_instance == null || HxMail.m_instance.root != HxMain.root)
		{
			HxMail.m_instance = new HxMail();
			HxMail.m_instance.root = HxMain.root;
		}
		return HxMail.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Mail", things, param);
	}

	/// <summary>
	/// At the main scene's start: the box, for the mail light.
	/// </summary>
	public virtual void init()
	{
		this.open = false;
		HxMessageManager.send(HxMessageCode.MAIL_LIST, null);
	}

	public virtual void MenuOpen()
	{
		this.tab = "All";
		HxCreate.open(this, HxWinIds.WIN_Mail);
		HxMessageManager.send(HxMessageCode.MAIL_LIST, null);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		this.showList();
	}

	/// <summary>
	/// A mail as the list and the letter show it: {Id, Sender, Theme, Date, Des, Read, Reply (from a
	/// role), Rewards (null when there is nothing to take) {Status{...}, GoodS:[{Type, HeadPoint, num}]}}.
	/// </summary>
	public static DynamicObject letter(object mail)
	{
		bool system = Runtime.eq(Reflect.field(mail, "type"), "system");
		DynamicObject one = new DynamicObject();
		Reflect.setField(one, "Id", Runtime.toInt(Reflect.field(mail, "id")));
		Reflect.setField(one, "Sender", system ? "系统" : Std.@string(Reflect.field(mail, "sender")));
		Reflect.setField(one, "Theme", Std.@string(Reflect.field(mail, "theme") ?? ""));
		Reflect.setField(one, "Date", Std.@string(Reflect.field(mail, "time")));
		Reflect.setField(one, "Des", Std.@string(Reflect.field(mail, "content") ?? ""));
		Reflect.setField(one, "Read", Runtime.eq(Reflect.field(mail, "read"), true));
		Reflect.setField(one, "Reply", !system);
		global::Array goods = (global::Array)Reflect.field(mail, "goods");
		int copper = Runtime.toInt(Reflect.field(mail, "copper")), gold = Runtime.toInt(Reflect.field(mail, "gold"));
		if (!Runtime.eq(Reflect.field(mail, "taken"), true) && (goods.length > 0 || copper > 0 || gold > 0))
		{
			DynamicObject status = new DynamicObject();
			foreach (string key in new string[] { "Manual", "Experience", "Endurance", "Service" })
			{
				Reflect.setField(status, key, 0);
			}
			Reflect.setField(status, "Copper", copper);
			Reflect.setField(status, "Gold", gold);
			global::Array<object> list = new global::Array<object>();
			for (int i = 0; i < goods.length; i++)
			{
				DynamicObject good = new DynamicObject();
				Reflect.setField(good, "Type", "Good");
				Reflect.setField(good, "HeadPoint", HxBagControl.instance().getGoodByProtoId(Std.@string(Reflect.field(goods[i], "id"))).getPoint());
				Reflect.setField(good, "num", Std.@string(Reflect.field(goods[i], "amount")));
				list.push(good);
			}
			DynamicObject rewards = new DynamicObject();
			Reflect.setField(rewards, "Status", status);
			Reflect.setField(rewards, "GoodS", list);
			Reflect.setField(one, "Rewards", rewards);
		}
		return one;
	}

	/// <summary>
	/// The tab's mails to the list (its selection cleared), and the input back to the list.
	/// </summary>
	void showList()
	{
		this.selected.Clear();
		this.shown = new global::Array<object>();
		for (int i = 0; i < this.mails.length; i++)
		{
			object type = Reflect.field(this.mails[i], "type");
			if (this.tab == "All" || (this.tab == "System") == Runtime.eq(type, "system"))
			{
				this.shown.push(HxMail.letter(this.mails[i]));
			}
		}
		this.output("HxMailAccept", "Init", HxMain.obj("Mails", this.shown));
		this.output("HxMailAccept", "Select", HxMain.obj("SelectNum", 0));
		this.output("HxMailAccept", "Show", null);
	}

	public virtual int unread()
	{
		int n = 0;
		for (int i = 0; i < this.mails.length; i++)
		{
			n += Runtime.eq(Reflect.field(this.mails[i], "read"), true) ? 0 : 1;
		}
		return n;
	}

	/// <summary>
	/// Takes a reply's box; false (with the server's tip) when it failed.
	/// </summary>
	bool take(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return false;
		}
		object list = Reflect.field(Reflect.field(v, "content"), "mails");
		if (list != null)
		{
			this.mails = (global::Array)list;
			DynamicObject flash = new DynamicObject();
			Reflect.setField(flash, "WinId", HxMail.FLASH_MAIL);
			Reflect.setField(flash, "Flash", this.unread() > 0);
			HxMain.output("HxGameMenuFlash", "GameMenu", "Flash", flash);
		}
		return true;
	}

	/// <summary>The box (list, delete): the list shows it anew while open.</summary>
	public virtual void Dlist(object v)
	{
		if (this.take(v) && this.open)
		{
			this.showList();
		}
	}

	/// <summary>A letter was read: the list stays as it is (the letter is open on it).</summary>
	public virtual void Dread(object v)
	{
		this.take(v);
	}

	/// <summary>The goods went into the bag.</summary>
	public virtual void Dtake(object v)
	{
		if (this.take(v))
		{
			object content = Reflect.field(v, "content");
			HxBagControl.instance().refreshGoods(Reflect.field(content, "bag"));
			HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
			HxMessageManager.Notice("领取成功", default(string));
			this.Dlist(v);
		}
	}

	public virtual void Dwrite(object v)
	{
		if (this.take(v))
		{
			HxMessageManager.Notice("邮件发送成功", default(string));
			this.output("HxMailWriteAccept", "Hide", null);
		}
	}

	void write(string recipient)
	{
		this.output("HxMailWriteAccept", "Init", null);
		// The form observes once it has started, a frame later.
		HxMain.root.event_out_asyn(HxMain.evt("WriteAccept", "Mail", "Init", recipient));
	}

	void delete(global::Array<object> ids)
	{
		HxMessageManager.send(HxMessageCode.MAIL_DELETE, HxMain.obj("ids", ids));
	}

	object mailOf(object id)
	{
		for (int i = 0; i < this.shown.length; i++)
		{
			if (Runtime.eq(Reflect.field(this.shown[i], "Id"), Runtime.toInt(id)))
			{
				return this.shown[i];
			}
		}
		return null;
	}

	/// <summary>
	/// UIMailAceept: a tab, Select {Id, Selected}, SelectAll, CancelSelect, DeleteSelect, Read (Id),
	/// WriteMail, Hide; UIMailGet: Get/Delete (Id), Reply (the row's index), Hide; UIMailWrite: Send
	/// {GetPeople, Theme, Contain}, Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom"));
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		switch (from + "/" + things)
		{
			case "UIMailAceept/All":
			case "UIMailAceept/System":
			case "UIMailAceept/Private":
				this.tab = things;
				this.showList();
				break;
			case "UIMailAceept/Select":
				int id = Runtime.toInt(Reflect.field(param, "Id"));
				this.selected.Remove(id);
				if (Runtime.eq(Reflect.field(param, "Selected"), true) && this.mailOf(id) != null)
				{
					this.selected.Add(id);
				}
				this.output("HxMailAccept", "Select", HxMain.obj("SelectNum", this.selected.Count));
				break;
			case "UIMailAceept/SelectAll":
			case "UIMailAceept/CancelSelect":
				this.selected.Clear();
				for (int i = 0; things == "SelectAll" && i < this.shown.length; i++)
				{
					this.selected.Add(Runtime.toInt(Reflect.field(this.shown[i], "Id")));
				}
				this.output("HxMailAccept", "Select", HxMain.obj("SelectNum", this.selected.Count));
				break;
			case "UIMailAceept/DeleteSelect":
				if (this.selected.Count == 0)
				{
					HxMessageManager.Notice("请先选择要删除的邮件", default(string));
					break;
				}
				global::Array<object> ids = new global::Array<object>();
				foreach (int one in this.selected)
				{
					ids.push(one);
				}
				this.delete(ids);
				break;
			case "UIMailAceept/Read":
				object mail = this.mailOf(param);
				if (mail != null && !Runtime.eq(Reflect.field(mail, "Read"), true))
				{
					Reflect.setField(mail, "Read", true);
					HxMessageManager.send(HxMessageCode.MAIL_READ, HxMain.obj("id", Runtime.toInt(param)));
				}
				break;
			case "UIMailAceept/WriteMail":
				this.write(null);
				break;
			case "UIMailAceept/Hide":
				this.open = false;
				this.output("HxMailAccept", "Hide", null);
				break;
			case "UIMailGet/Get":
				HxMessageManager.send(HxMessageCode.MAIL_TAKE, HxMain.obj("id", Runtime.toInt(param)));
				break;
			case "UIMailGet/Delete":
				this.delete(new global::Array<object>(new object[] { Runtime.toInt(param) }));
				break;
			case "UIMailGet/Hide":
				// The letter closes: the list shows anew (its rows take their letters with them).
				this.showList();
				break;
			case "UIMailGet/Reply":
				object letter = this.shown[Runtime.toInt(param)];
				if (letter != null && Runtime.eq(Reflect.field(letter, "Reply"), true))
				{
					// The letter closes (the list shows anew): the form is written over the list.
					this.showList();
					this.write(Std.@string(Reflect.field(letter, "Sender")));
				}
				break;
			case "UIMailWrite/Send":
				string recipient = Std.@string(Reflect.field(param, "GetPeople") ?? "").Trim();
				string contain = Std.@string(Reflect.field(param, "Contain") ?? "");
				if (recipient == "")
				{
					HxMessageManager.Notice("请输入收件人", default(string));
				}
				else if (contain.Trim() == "")
				{
					HxMessageManager.Notice("请输入邮件内容", default(string));
				}
				else
				{
					DynamicObject data = HxMain.obj("receiver", recipient);
					Reflect.setField(data, "theme", Std.@string(Reflect.field(param, "Theme") ?? ""));
					Reflect.setField(data, "content", contain);
					HxMessageManager.send(HxMessageCode.MAIL_WRITE, data);
				}
				break;
			case "UIMailWrite/Hide":
				this.output("HxMailWriteAccept", "Hide", null);
				break;
		}
	}
}
