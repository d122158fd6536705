/*
 * Runs the limited-activity tab (4) of the activity hub: MenuOpen and UICreated hand opening and
 * showing to the hub, and Dlist and Dreceive send each reply through take, which settles the purse
 * and redraws the activity rows through show while the window is open. rewardText and rewardName
 * turn reward entries into text for the rows and for the notice after a reward is received.
 */
using System;
using haxe.lang;

/// <summary>
/// The limited activities (tab 4 of the activity hub): each activity with its rewards and their
/// states from the server; a reward reached is received, a recharge one not reached leads to the
/// recharge screen (the page does that itself).
/// </summary>
public class HxLimitActivity : HxModule<HxLimitActivity>
{
	/// <summary>
	/// True only between UICreated and Hide; show draws nothing while it is false.
	/// </summary>
	bool open;

	public HxLimitActivity()
	{
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "LimitActivity", things, param);
	}

	public virtual void MenuOpen()
	{
		// The current open state goes to the hub with the tab and window id, which handles
		// opening.
		HxActivityCommon.instance().open(this, this.open, 4, HxWinIds.WIN_LimitActivity);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		HxActivityCommon.instance().shown("HxLimitActivityShowHide", "LimitActivity", "show", HxMessageCode.LIMIT_LIST);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (things == "Receive")
		{
			// The reward to receive is named by the event parameter, sent as text.
			HxMessageManager.send(HxMessageCode.LIMIT_RECEIVE, HxMain.obj("id", Std.@string(Reflect.field(v, "EventParam"))));
		}
		else if (things == "Hide" || things == "hide")
		{
			// The hide is sent only if the window is open, but the hub is told the tab closed
			// either way; both spellings of the event are accepted.
			if (this.open)
			{
				this.open = false;
				this.output("HxLimitActivityShowHide", "hide", null);
			}
			HxActivityCommon.instance().closed(4);
		}
	}

	/// <summary>A reward's entries as text: the currencies and items by name (an item the table lacks by its id).</summary>
	public static string rewardText(object entries)
	{
		// Anything not an array gives "". Entries are split by two spaces, each as name, "x",
		// amount: gold 50 and copper 200 give "钻石x50  贝里x200".
		global::Array list = entries as global::Array;
		string text = "";
		for (int i = 0; list != null && i < list.length; i++)
		{
			text += (i > 0 ? "  " : "") + rewardName(Std.@string(Reflect.field(list[i], "code"))) + "x" + Runtime.toInt(Reflect.field(list[i], "amount"));
		}
		return text;
	}

	/// <summary>A reward's name: the currency's, else the item table's, else its code.</summary>
	public static string rewardName(string code)
	{
		// The item table is looked up for every code, then the three currency codes take their
		// fixed names before the item's name; a code found nowhere is shown as itself.
		object item = HxDataManager.instance().getItemSO(code);
		return code == "gold" ? "钻石" : code == "copper" ? "贝里" : code == "geste" ? "功勋" : item == null ? code : Std.@string(Reflect.field(item, "name"));
	}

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
			global::Array<object> rewards = new global::Array<object>();
			global::Array given = Reflect.field(a, "rewards") as global::Array;
			for (int j = 0; given != null && j < given.length; j++)
			{
				object r = given[j];
				DynamicObject point = new DynamicObject();
				// Each reward's point is a two-entry array read as X then Y.
				Reflect.setField(point, "X", Runtime.toDouble(((global::Array)Reflect.field(r, "point"))[0]));
				Reflect.setField(point, "Y", Runtime.toDouble(((global::Array)Reflect.field(r, "point"))[1]));
				DynamicObject reward = new DynamicObject();
				Reflect.setField(reward, "intro", Reflect.field(r, "intro"));
				Reflect.setField(reward, "point", point);
				Reflect.setField(reward, "configId", Reflect.field(r, "configId"));
				Reflect.setField(reward, "eventType", Runtime.toInt(Reflect.field(r, "eventType")));
				Reflect.setField(reward, "state", Reflect.field(r, "state"));
				Reflect.setField(reward, "rewardInfo", HxLimitActivity.rewardText(Reflect.field(r, "reward")));
				rewards.push(reward);
			}
			DynamicObject row = new DynamicObject();
			Reflect.setField(row, "activityName", Reflect.field(a, "name"));
			Reflect.setField(row, "activityTitle", Reflect.field(a, "title"));
			Reflect.setField(row, "activityIntro", Reflect.field(a, "intro"));
			Reflect.setField(row, "activityType", Reflect.field(a, "type"));
			Reflect.setField(row, "activity", rewards);
			rows.push(row);
		}
		this.output("HxLimitActivityInit", "init", rows);
	}

	object take(object v)
	{
		// A failure returns null, so Dreceive shows no notice and the rows stay as they were.
		if (!HxMessageManager.ok(v))
		{
			return null;
		}
		object content = Reflect.field(v, "content");
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		this.show(Reflect.field(content, "activities"));
		return content;
	}

	public virtual void Dlist(object v)
	{
		this.take(v);
	}

	public virtual void Dreceive(object v)
	{
		object content = this.take(v);
		if (content != null)
		{
			// The notice lists what the reply's given field holds, in the same form as the rows'
			// reward text.
			HxMessageManager.Notice("获得 " + HxLimitActivity.rewardText(Reflect.field(content, "given")), default(string));
		}
	}
}
