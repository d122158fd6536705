/*
 * Lists the day's activities in tab 1 of the activity hub. MenuOpen has the hub open the window
 * unless the page is open or on show, and UICreated marks the page open and asks for the list.
 * Dlist and Djoin turn the server's replies into page rows. A Join sends the row's id; a reply
 * without a launch module re-lists the rows and notes the claim, while one with a launch module
 * closes the page and calls that module's MenuOpen.
 */
using System;
using haxe.lang;

/// <summary>
/// The everyday activities (tab 1 of the activity hub): the day's activities with their times and
/// states from the server; joining one claims its supply, or closes the hub and opens the
/// activity's own screen (its module's MenuOpen).
/// </summary>
public class HxActivity : HxModule<HxActivity>
{
	/// <summary>
	/// UICreated sets this and hide clears it; show drops replies while it is off, and MenuOpen
	/// passes it so a second open is ignored.
	/// </summary>
	bool open;

	public HxActivity()
	{
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Activity", things, param);
	}

	public virtual void MenuOpen()
	{
		HxActivityCommon.instance().open(this, this.open, 1, HxWinIds.WIN_EverydayActivity);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		// Shows the page, marks tab 1 in the hub and sends ACTIVITY_LIST, whose reply arrives
		// through Dlist.
		HxActivityCommon.instance().shown("HxActivityShowClose", "Activity", "Show", HxMessageCode.ACTIVITY_LIST);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (things == "Join")
		{
			DynamicObject id = new DynamicObject();
			// The id is sent as text, whatever type EventParam had.
			Reflect.setField(id, "id", Std.@string(Reflect.field(v, "EventParam")));
			HxMessageManager.send(HxMessageCode.ACTIVITY_JOIN, id);
		}
		else if (things == "Hide")
		{
			this.hide();
		}
	}

	void hide()
	{
		if (this.open)
		{
			this.open = false;
			this.output("HxActivityShowClose", "Hide", null);
		}
		// This runs on every hide, even when the page was not open.
		HxActivityCommon.instance().closed(1);
	}

	public virtual void Dlist(object v)
	{
		object content = HxMessageManager.content(v);
		if (content != null)
		{
			this.show(Reflect.field(content, "activities"));
		}
	}

	/// <summary>The rows as the page reads them.</summary>
	void show(object activities)
	{
		global::Array list = activities as global::Array;
		if (!this.open || list == null)
		{
			return;
		}
		global::Array<object> rows = new global::Array<object>();
		for (int i = 0; i < list.length; i++)
		{
			object a = list[i];
			DynamicObject head = new DynamicObject();
			// "head" is a two-number array, [X, Y], for the row's picture.
			Reflect.setField(head, "X", Runtime.toDouble(((global::Array)Reflect.field(a, "head"))[0]));
			Reflect.setField(head, "Y", Runtime.toDouble(((global::Array)Reflect.field(a, "head"))[1]));
			DynamicObject row = new DynamicObject();
			Reflect.setField(row, "Head", head);
			Reflect.setField(row, "RewardIntro", Reflect.field(a, "rewardIntro"));
			Reflect.setField(row, "Time", Reflect.field(a, "time"));
			Reflect.setField(row, "Name", Reflect.field(a, "name"));
			Reflect.setField(row, "Status", Runtime.toInt(Reflect.field(a, "status")));
			Reflect.setField(row, "Type", Runtime.toInt(Reflect.field(a, "type")));
			// Only a true value turns Auto on; a missing value gives false.
			Reflect.setField(row, "Auto", Runtime.eq(Reflect.field(a, "auto"), true));
			Reflect.setField(row, "Tip", Reflect.field(a, "tip"));
			Reflect.setField(row, "Id", Reflect.field(a, "id"));
			rows.push(row);
		}
		this.output("HxActivity_Init", "Init", rows);
	}

	public virtual void Djoin(object v)
	{
		object content = HxMessageManager.content(v);
		if (content == null)
		{
			return;
		}
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		string launch = Std.@string(Reflect.field(content, "launch"));
		// Std.string of a missing field gives "null", so both values mean there is no module to
		// launch.
		if (launch == "" || launch == "null")
		{
			this.show(Reflect.field(content, "activities"));
			HxMessageManager.Notice("领取成功", default(string));
			return;
		}
		this.hide();
		object module = HxMain.module(launch);
		if (module != null)
		{
			// The module is called by name; a launch naming no known module leaves only the hide.
			Runtime.callField(module, "MenuOpen", Runtime.hash("MenuOpen"), new global::Array<object>());
		}
	}
}
