/*
 * Keeps the boat's slave page in step with the server: event_in turns page events into GRIP_INFO,
 * GRIP_LIST or GRIP_ACTION requests, and Dgrip and Dlist turn the replies into the page's Init,
 * RefreshLog and list data. The cage and list type chosen in event_in are kept on the instance, so
 * later actions and the next list reply use them. One instance serves each HxMain.root, reached
 * through instance().
 */
using System;
using haxe.lang;

/// <summary>
/// The boat's slaves: gripping other roles into the two cages (the list for a cage, then the
/// fight), taking a slave's geste, freeing or pressing it; as a slave, revolting or asking another
/// role for help; freeing a friend from its master. The server fights and keeps who serves whom.
/// </summary>
public class HxGripServant : haxe.lang.HxObject
{
	public static HxGripServant m_instance;

	public HxMain root;

	/// <summary>The cage the open list grips into; the list asked for.</summary>
	int cage = 1;
	string listType = "ServantList";

	public HxGripServant()
	{
	}

	/// <summary>
	/// A new instance is made whenever HxMain.root has changed, so cage goes back to 1 and listType
	/// back to "ServantList" with a new root.
	/// </summary>
	public static HxGripServant instance()
	{
		if (HxGripServant.m_instance == null || HxGripServant.m_instance.root != HxMain.root)
		{
			HxGripServant.m_instance = new HxGripServant();
			HxGripServant.m_instance.root = HxMain.root;
		}
		return HxGripServant.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "GripServant", things, param);
	}

	public virtual void event_in(object v)
	{
		// Each event carries a name and one int parameter; the parameter is a cage for
		// "ServantList", a player id or cage for actions, and unused for the other lists.
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		int p = Runtime.toInt(Reflect.field(v, "EventParam"));
		DynamicObject data = new DynamicObject();
		if (things == "Init")
		{
			HxMessageManager.send(HxMessageCode.GRIP_INFO, null);
		}
		else if (things == "ServantList" || things == "HelpList" || things == "SaveList")
		{
			// Only "ServantList" picks the cage; "HelpList" and "SaveList" keep the cage chosen
			// before, so an action taken from them still grips into that cage.
			this.cage = things == "ServantList" ? p : this.cage;
			// Kept so Dlist can send its rows under the same name the page asked for.
			this.listType = things;
			Reflect.setField(data, "type", things);
			HxMessageManager.send(HxMessageCode.GRIP_LIST, data);
		}
		else
		{
			Reflect.setField(data, "action", things);
			Reflect.setField(data, "playerId", p);
			// "lockedCage" names its cage in the parameter itself; every other action uses the
			// cage of the last servant list, 1 if none was opened.
			Reflect.setField(data, "cage", things == "lockedCage" ? p : this.cage);
			HxMessageManager.send(HxMessageCode.GRIP_ACTION, data);
			// These three actions close the list window straight after sending, without waiting
			// for the reply.
			if (things == "Dekaron" || things == "Help" || things == "Save")
			{
				this.output("HxBlackShopSlaversListHide", "Hide", null);
			}
		}
	}

	/// <summary>{code, content: grip}: the page and its log.</summary>
	public virtual void Dgrip(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			// A failure with code -3 asks for the page again; any other failure stops here without
			// changing the page.
			if (Runtime.eq(Reflect.field(v, "code"), -3))
			{
				HxMessageManager.send(HxMessageCode.GRIP_INFO, null);
			}
			return;
		}
		object c = Reflect.field(v, "content");
		HxRoleUser.instance().refreshPurse(Reflect.field(c, "purse"));
		if (Reflect.field(c, "message") != null)
		{
			HxMessageManager.Notice(Std.@string(Reflect.field(c, "message")), default(string));
		}
		global::Array<object> servants = new global::Array<object>();
		object given = Reflect.field(c, "servants");
		for (int i = 0; i < HxArray.getLength(given); i++)
		{
			object s = HxArray.getChildByIndex(given, i);
			DynamicObject servant = new DynamicObject();
			Reflect.setField(servant, "cageId", Runtime.toInt(Reflect.field(s, "cageId")));
			Reflect.setField(servant, "playerId", Runtime.toInt(Reflect.field(s, "playerId")));
			Reflect.setField(servant, "name", Std.@string(Reflect.field(s, "name")));
			Reflect.setField(servant, "geste", Runtime.toInt(Reflect.field(s, "geste")));
			double left = Runtime.toDouble(Reflect.field(s, "left"));
			// The time left picks its format by size: a left of 3600000 or more shows hours as
			// "HH:mm:ss", while 90000 shows only "mm:ss".
			Reflect.setField(servant, "endTime", HxDate.time_to_string_format(left, left >= 3600000 ? "HH:mm:ss" : "mm:ss"));
			Reflect.setField(servant, "gender", Runtime.toInt(Reflect.field(s, "sex")));
			servants.push(servant);
		}
		DynamicObject init = new DynamicObject();
		Reflect.setField(init, "Count", Runtime.toInt(Reflect.field(c, "presses")));
		Reflect.setField(init, "Identity", Std.@string(Reflect.field(c, "identity")));
		// Servants held over cages open: with one servant and cage2 open this reads "1/2", with
		// cage2 closed "1/1".
		Reflect.setField(init, "SlaveIconInfo", servants.length + "/" + (Runtime.eq(Reflect.field(c, "cage2"), true) ? 2 : 1));
		Reflect.setField(init, "Cage1", Runtime.eq(Reflect.field(c, "cage1"), true));
		Reflect.setField(init, "Cage2", Runtime.eq(Reflect.field(c, "cage2"), true));
		// Each pair maps the page's key, first, to the reply's field, second; each value is read
		// as an int.
		foreach (string[] k in new string[][] { new string[] { "helpRemains", "helpsLeft" }, new string[] { "helps", "helps" }, new string[] { "SaveRemains", "savesLeft" },
			new string[] { "Saves", "saves" }, new string[] { "HuntRemains", "huntsLeft" }, new string[] { "Hunts", "hunts" } })
		{
			Reflect.setField(init, k[0], Runtime.toInt(Reflect.field(c, k[1])));
		}
		Reflect.setField(init, "MyServant", servants);
		// Init goes out before the log, so the page has its layout before the log rows arrive.
		this.output("HxGripServant_Init", "Init", init);
		this.output("HxGripServant_refreshLog", "RefreshLog", Reflect.field(c, "log"));
	}

	/// <summary>{code, content:{list}}: the list the page opens.</summary>
	public virtual void Dlist(object v)
	{
		// A failed list reply is dropped without telling the page.
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		global::Array<object> list = new global::Array<object>();
		object given = Reflect.field(Reflect.field(v, "content"), "list");
		for (int i = 0; i < HxArray.getLength(given); i++)
		{
			object r = HxArray.getChildByIndex(given, i);
			DynamicObject row = new DynamicObject();
			Reflect.setField(row, "playerId", Runtime.toInt(Reflect.field(r, "playerId")));
			Reflect.setField(row, "name", Std.@string(Reflect.field(r, "name")));
			Reflect.setField(row, "level", Runtime.toInt(Reflect.field(r, "level")));
			Reflect.setField(row, "slaveIdentity", Std.@string(Reflect.field(r, "identity")));
			Reflect.setField(row, "slaveSize", Runtime.toInt(Reflect.field(r, "slaves")));
			Reflect.setField(row, "masterName", Std.@string(Reflect.field(r, "master")));
			Reflect.setField(row, "gender", Runtime.toInt(Reflect.field(r, "sex")));
			list.push(row);
		}
		// The rows go to the page under the stored listType, so one handler serves the servant,
		// help and save lists.
		this.output("HxGripServant_ServantList", this.listType, list);
	}
}
