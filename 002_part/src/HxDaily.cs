/*
 * Keeps the server's daily task list and drives the hub page that shows it. MenuOpen passes the
 * open flag to the activity hub. UICreated sets the flag and has the hub show the page and request
 * DAILY_LIST. Each server reply (Dlist, Dreward, Dquick) goes through take, which replaces tasks
 * and refreshes the purse, then rebuilds rows for the page only while open is set. event_in finds
 * tasks by index for Select and by id otherwise, and checks completion and gold locally before
 * sending DAILY_REWARD or DAILY_QUICK.
 */
using System;
using haxe.lang;

/// <summary>
/// The daily tasks (tab 2 of the activity hub): the day's tasks with their progress from the
/// server, receiving a complete task's reward, and completing one at once for gold (asked first).
/// </summary>
public class HxDaily : HxModule<HxDaily>
{
	/// <summary>The server's last tasks: [{id, name, desc, progress, need, point, quickCost, rewards, state}].</summary>
	public global::Array tasks;

	/// <summary>
	/// Set by UICreated and cleared by Hide; while it is false, replies still update tasks but
	/// nothing is output to the page.
	/// </summary>
	bool open;

	public HxDaily()
	{
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Daily", things, param);
	}

	public virtual void MenuOpen()
	{
		HxActivityCommon.instance().open(this, this.open, 2, HxWinIds.WIN_Daily);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		HxActivityCommon.instance().shown("HxDailyShowHide", "Daily", "Show", HxMessageCode.DAILY_LIST);
	}

	/// <summary>The task of that id, or null.</summary>
	object task(object id)
	{
		// Before the first reply tasks is null, so the lookup returns null and every id-based
		// event below is ignored; ids are compared as strings, so 7 and "7" match.
		for (int i = 0; this.tasks != null && i < this.tasks.length; i++)
		{
			if (Std.@string(Reflect.field(this.tasks[i], "id")) == Std.@string(id))
			{
				return this.tasks[i];
			}
		}
		return null;
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		// Select carries a row index into tasks rather than an id, so it relies on the page
		// keeping the order rows() produced.
		if (things == "Select" && this.tasks != null && Runtime.toInt(param) < this.tasks.length)
		{
			object t = this.tasks[Runtime.toInt(param)];
			DynamicObject select = new DynamicObject();
			Reflect.setField(select, "point", HxDaily.point(t));
			Reflect.setField(select, "taskName", Std.@string(Reflect.field(t, "name")));
			Reflect.setField(select, "desc", "<s:0.042><c:ffffff>" + Std.@string(Reflect.field(t, "desc")));
			Reflect.setField(select, "reward", "<s:0.042><c:ffffff>" + HxDaily.rewardText(Reflect.field(t, "rewards")));
			this.output("HxDailyInfo", "Select", select);
		}
		else if (things == "GainReward" && this.task(Reflect.field(param, "DailyId")) != null)
		{
			// An incomplete task only shows a notice and sends nothing to the server.
			if (Std.@string(Reflect.field(this.task(Reflect.field(param, "DailyId")), "state")) != "COMPLETE")
			{
				HxMessageManager.Notice("任务未完成", default(string));
				return;
			}
			HxMessageManager.send(HxMessageCode.DAILY_REWARD, HxMain.obj("id", Std.@string(Reflect.field(param, "DailyId"))));
		}
		else if (things == "QuickCompleteTips" && this.task(Reflect.field(param, "id")) != null)
		{
			object t = this.task(Reflect.field(param, "id"));
			DynamicObject tips = new DynamicObject();
			// The quoted price is the locally held quickCost; the id and index are echoed so the
			// page can answer for the same task.
			Reflect.setField(tips, "tips", "是否花费" + Runtime.toInt(Reflect.field(t, "quickCost")) + "钻石立即完成" + Std.@string(Reflect.field(t, "name")) + "?");
			Reflect.setField(tips, "id", Std.@string(Reflect.field(t, "id")));
			Reflect.setField(tips, "index", Runtime.toInt(Reflect.field(param, "index")));
			this.output("HxDailyInfo", "QuickCompleteTips", tips);
		}
		else if (things == "QuickComplete" && this.task(Reflect.field(param, "DailyId")) != null)
		{
			// Gold is compared with the locally held quickCost; when the purse is short, a notice
			// replaces the request.
			if (HxRoleUser.instance().getgold() < Runtime.toInt(Reflect.field(this.task(Reflect.field(param, "DailyId")), "quickCost")))
			{
				HxMessageManager.Notice("钻石不足", default(string));
				return;
			}
			HxMessageManager.send(HxMessageCode.DAILY_QUICK, HxMain.obj("id", Std.@string(Reflect.field(param, "DailyId"))));
		}
		else if (things == "Hide")
		{
			// The flag stops a repeated Hide from outputting again, but the hub is told tab 2
			// closed every time.
			if (this.open)
			{
				this.open = false;
				this.output("HxDailyShowHide", "Hide", null);
			}
			HxActivityCommon.instance().closed(2);
		}
	}

	static DynamicObject point(object t)
	{
		DynamicObject p = new DynamicObject();
		// point must be an array with at least two numbers, e.g. [3, 5] gives {X: 3, Y: 5}.
		Reflect.setField(p, "X", Runtime.toDouble(((global::Array)Reflect.field(t, "point"))[0]));
		Reflect.setField(p, "Y", Runtime.toDouble(((global::Array)Reflect.field(t, "point"))[1]));
		return p;
	}

	/// <summary>A reward entry's type and name as the rows show them: the currencies by code, an item by its name.</summary>
	static string[] kind(object entry)
	{
		string code = Std.@string(Reflect.field(entry, "code"));
		if (Std.@string(Reflect.field(entry, "type")) != "CURRENCY")
		{
			return new string[] { "item", "道具" };
		}
		// Every non-currency entry counts as an item; among currencies, gold, geste and exp get
		// their own labels and any other code falls back to copper.
		return code == "gold" ? new string[] { "gold", "钻石" } : code == "geste" ? new string[] { "geste", "功勋" } : code == "exp" ? new string[] { "exp", "经验" } : new string[] { "copper", "贝里" };
	}

	static string rewardText(object rewards)
	{
		global::Array list = rewards as global::Array;
		string text = "";
		for (int i = 0; list != null && i < list.length; i++)
		{
			// Entries are joined with two spaces, e.g. amounts 100 and 5 give "label:100
			// label:5".
			text += (i > 0 ? "  " : "") + HxDaily.kind(list[i])[1] + ":" + Runtime.toInt(Reflect.field(list[i], "amount"));
		}
		return text;
	}

	/// <summary>The rows as the page reads them.</summary>
	global::Array<object> rows()
	{
		global::Array<object> rows = new global::Array<object>();
		for (int i = 0; this.tasks != null && i < this.tasks.length; i++)
		{
			object t = this.tasks[i];
			global::Array<object> rewards = new global::Array<object>();
			global::Array list = Reflect.field(t, "rewards") as global::Array;
			// A row shows at most three rewards, while rewardText used by Select and the notice
			// lists them all.
			for (int j = 0; list != null && j < list.length && j < 3; j++)
			{
				DynamicObject r = new DynamicObject();
				string[] k = HxDaily.kind(list[j]);
				Reflect.setField(r, "type", k[0]);
				Reflect.setField(r, "name", k[1]);
				// An item shows code x amount, e.g. code "a1" and amount 2 give "a1x2"; a currency
				// shows only its amount.
				Reflect.setField(r, "content", k[0] == "item" ? Std.@string(Reflect.field(list[j], "code")) + "x" + Runtime.toInt(Reflect.field(list[j], "amount")) : Std.@string(Runtime.toInt(Reflect.field(list[j], "amount"))));
				Reflect.setField(r, "color", "<c:ffffff>");
				rewards.push(r);
			}
			DynamicObject row = new DynamicObject();
			Reflect.setField(row, "taskName", Std.@string(Reflect.field(t, "name")));
			// Progress shows as done over needed, e.g. 3 of 5 gives "3/5".
			Reflect.setField(row, "taskContent", Runtime.toInt(Reflect.field(t, "progress")) + "/" + Runtime.toInt(Reflect.field(t, "need")));
			Reflect.setField(row, "contents", Std.@string(Reflect.field(t, "desc")));
			Reflect.setField(row, "point", HxDaily.point(t));
			Reflect.setField(row, "rewards", rewards);
			Reflect.setField(row, "id", Std.@string(Reflect.field(t, "id")));
			Reflect.setField(row, "state", Std.@string(Reflect.field(t, "state")));
			rows.push(row);
		}
		return rows;
	}

	object take(object v)
	{
		// A failed reply returns null and leaves tasks unchanged, so the callers below do nothing.
		if (!HxMessageManager.ok(v))
		{
			return null;
		}
		object content = Reflect.field(v, "content");
		this.tasks = Reflect.field(content, "tasks") as global::Array;
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		return content;
	}

	public virtual void Dlist(object v)
	{
		if (this.take(v) != null && this.open)
		{
			this.output("HxDailyInfo", "Init", this.rows());
		}
	}

	public virtual void Dreward(object v)
	{
		object content = this.take(v);
		if (content != null && this.open)
		{
			this.output("HxDailyInfo", "GainReward", this.rows());
			// The notice lists the reply's given rewards, not the rewards stored on the task.
			HxMessageManager.Notice("获得 " + HxDaily.rewardText(Reflect.field(content, "given")), default(string));
		}
	}

	public virtual void Dquick(object v)
	{
		if (this.take(v) != null && this.open)
		{
			this.output("HxDailyInfo", "QuickCompleteRefresh", this.rows());
		}
	}
}
