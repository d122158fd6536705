using haxe.lang;

/// <summary>
/// The role's tasks as the server keeps them ([{id, state}], state "IN_PROGRESS" or "COMPLETE");
/// the main quest is the trunk task ("tasktrunk:N").
/// </summary>
public class HxTaskList : haxe.lang.HxObject
{
	public static HxTaskList m_instance;

	public global::Array<object> tasks = new global::Array<object>();

	public static HxTaskList instance()
	{
		if (HxTaskList.m_instance == null)
		{
			HxTaskList.m_instance = new HxTaskList();
		}

		return HxTaskList.m_instance;
	}

	/// <summary>
	/// Asks the server for the tasks (DtaskList).
	/// </summary>
	public virtual void init()
	{
		HxMessageManager.post(HxMessageCode.TASK_LIST, null);
	}

	public virtual void DtaskList(object v)
	{
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			this.setTasks(Reflect.field(Reflect.field(v, "content"), "tasks"));
		}
	}

	/// <summary>
	/// [{id, state}], kept as {Id, State}.
	/// </summary>
	public virtual void setTasks(object records)
	{
		this.tasks = new global::Array<object>();
		global::Array list = records as global::Array;
		for (int i = 0; list != null && i < list.length; i++)
		{
			DynamicObject task = new DynamicObject();
			Reflect.setField(task, "Id", Reflect.field(list[i], "id"));
			Reflect.setField(task, "State", Reflect.field(list[i], "state"));
			this.tasks.push(task);
		}
	}

	/// <summary>
	/// The main quest {Id, State}, or null when the role has none.
	/// </summary>
	public virtual object getOnTask()
	{
		foreach (object task in this.tasks)
		{
			if (Runtime.toString(Reflect.field(task, "Id")).Contains("trunk:"))
			{
				return task;
			}
		}

		return null;
	}
}
