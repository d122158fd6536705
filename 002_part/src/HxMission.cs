using System;
using haxe.lang;

/// <summary>
/// The main scene's task list: the role's tasks (the main quest's step) with their names from the
/// task table and their states from the server; a task in progress leads to its target's screen,
/// a complete one gives its reward (with the reward effect) and the quest's next step follows.
/// </summary>
public class HxMission : haxe.lang.HxObject
{
	public static HxMission m_instance;

	public HxMain root;

	/// <summary>The rows on show, each with its task row's link.</summary>
	global::Array<object> rows = new global::Array<object>();

	public HxMission()
	{
	}

	public static HxMission instance()
	{
		if (HxMission.m_instance == null || HxMission.m_instance.root != HxMain.root)
		{
			HxMission.m_instance = new HxMission();
			HxMission.m_instance.root = HxMain.root;
		}
		return HxMission.m_instance;
	}

	/// <summary>Asks for the tasks with their states (Dlist).</summary>
	public virtual void init()
	{
		HxMessageManager.post(HxMessageCode.MISSION_LIST, null);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		int index = Runtime.toInt(Reflect.field(v, "EventParam"));
		if (index < 0 || index >= this.rows.length)
		{
			return;
		}
		object row = this.rows[index];
		if (things == "Mission_Link")
		{
			HxMain.root.event_in(HxMain.evt(Std.@string(Reflect.field(row, "Link")), "Menu", "Show", null));
		}
		else if (things == "Mission_Get_Praise")
		{
			HxMessageManager.post(HxMessageCode.MISSION_REWARD, HxMain.obj("id", Std.@string(Reflect.field(row, "Id"))));
		}
	}

	/// <summary>The tasks go to HxTaskList; the list shows them with the task table's type, name and content.</summary>
	object take(object v)
	{
		if (!Runtime.eq(Reflect.field(v, "code"), 0))
		{
			HxMessageManager.Notice(Std.@string(Reflect.field(Reflect.field(v, "content"), "php_msg")), default(string));
			return null;
		}
		object content = Reflect.field(v, "content");
		HxTaskList.instance().setTasks(Reflect.field(content, "tasks"));
		global::Array<object> ids = new global::Array<object>();
		foreach (object task in HxTaskList.instance().tasks)
		{
			ids.push(Reflect.field(task, "Id"));
		}
		global::Array table = HxDataManager.instance().getTaskByIds(ids);
		this.rows = new global::Array<object>();
		foreach (object task in HxTaskList.instance().tasks)
		{
			object t = table.__get(HxArraySort.GetArrayIndex(table, Reflect.field(task, "Id"), "id"));
			DynamicObject row = new DynamicObject();
			Reflect.setField(row, "Id", Reflect.field(task, "Id"));
			Reflect.setField(row, "State", Reflect.field(task, "State"));
			Reflect.setField(row, "Type", Runtime.toInt(Reflect.field(t, "type")) == 1 ? "TRUNK" : "BRANCH");
			Reflect.setField(row, "TaskName", Std.@string(Reflect.field(t, "name")));
			Reflect.setField(row, "Content", Std.@string(Reflect.field(t, "content")));
			Reflect.setField(row, "Link", Std.@string(Reflect.field(t, "link")));
			this.rows.push(row);
		}
		HxMain.output("HxMission", "Mission", "Init", this.rows);
		return content;
	}

	public virtual void Dlist(object v)
	{
		this.take(v);
	}

	/// <summary>The reward: the purse, a notice and the reward effect.</summary>
	public virtual void Dreward(object v)
	{
		object content = this.take(v);
		if (content == null)
		{
			return;
		}
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		HxMessageManager.Notice("任务完成", default(string));
		HxCreate.open(this, HxWinIds.WIN_TaskRewardEffect);
	}

	public virtual void UICreated(object mark)
	{
		HxMain.output("HxTaskRewardEffect", "Mission", "Play", null);
	}
}
