/// <summary>
/// One guide step, built from a row of the guide config: {id "guidTask:N", index, enter, trigger,
/// next, back, dir, x, y, circle, head, align, content, parentView, moveHead, reshow, lineupClose,
/// end}. A condition is [param1, param2] as listenerGuide receives them; next and back conditions carry
/// the id of the step they lead to as a third entry.
/// </summary>
public class HxGuideTriggerNode : haxe.lang.HxObject
{
	/// <summary>
	/// Set while a step waits for the upgrade panel; HxNewGuide.Init clears it.
	/// </summary>
	public static bool UpGuide;

	public string id;

	public object proto;

	public HxGuideTriggerNode()
	{
	}

	public virtual void SetProto(object row)
	{
		this.proto = row;
		this.id = global::Std.@string(global::Reflect.field(row, "id"));
	}

	object field(string name)
	{
		return global::Reflect.field(this.proto, name);
	}

	bool flag(string name)
	{
		object v = this.field(name);
		return v is bool ? (bool) v : global::haxe.lang.Runtime.toInt(v) != 0;
	}

	/// <summary>
	/// A list field, written either as an array or as its JSON text; missing gives null.
	/// </summary>
	global::Array list(string name)
	{
		object v = this.field(name);
		if (v is string)
		{
			v = ( (string) v == "" ) ? null : global::haxe.Json.parse((string) v);
		}

		return (global::Array) v;
	}

	/// <summary>
	/// The condition of the list that matches (param1, param2), or null.
	/// </summary>
	global::Array match(string name, int param1, object param2)
	{
		global::Array conds = this.list(name);
		if (conds == null)
		{
			return null;
		}

		string p2 = global::Std.@string(param2);
		for (int i = 0; i < conds.length; i++)
		{
			global::Array c = (global::Array) conds[i];
			if (global::haxe.lang.Runtime.toInt(c[0]) == param1 && global::Std.@string(c[1]) == p2)
			{
				return c;
			}
		}

		return null;
	}

	public virtual int Index()
	{
		return global::haxe.lang.Runtime.toInt(this.field("index"));
	}

	public virtual bool isEnterNode()
	{
		return this.flag("enter");
	}

	public virtual bool isActive(int param1, object param2)
	{
		return this.match("trigger", param1, param2) != null;
	}

	public virtual HxGuideTriggerNode getNextNode(int param1, object param2)
	{
		global::Array c = this.match("next", param1, param2);
		return c == null ? null : HxNewGuide.instance().getTaskById(global::Std.@string(c[2]));
	}

	public virtual HxGuideTriggerNode getBackNode(int param1, object param2)
	{
		global::Array c = this.match("back", param1, param2);
		return c == null ? null : HxNewGuide.instance().getTaskById(global::Std.@string(c[2]));
	}

	public virtual bool isDesktopReshow()
	{
		return this.flag("reshow");
	}

	public virtual bool isLineUpClose()
	{
		return this.flag("lineupClose");
	}

	public virtual bool isEnd()
	{
		return this.flag("end");
	}

	/// <summary>
	/// Six numbers (end x/y, start x/y, middle x/y) of the head-move hint, or null for none.
	/// </summary>
	public virtual global::Array MoveHeadPositions()
	{
		return this.list("moveHead");
	}

	public virtual int fingerDir()
	{
		return global::haxe.lang.Runtime.toInt(this.field("dir"));
	}

	public virtual double fingerX()
	{
		return global::haxe.lang.Runtime.toDouble(this.field("x"));
	}

	public virtual double fingerY()
	{
		return global::haxe.lang.Runtime.toDouble(this.field("y"));
	}

	public virtual bool circle()
	{
		return this.flag("circle");
	}

	/// <summary>
	/// The guide head picture, 1 to 6.
	/// </summary>
	public virtual int contentY()
	{
		int head = global::haxe.lang.Runtime.toInt(this.field("head"));
		return head < 1 ? 1 : head;
	}

	public virtual string align()
	{
		return global::Std.@string(this.field("align") ?? "");
	}

	public virtual string content()
	{
		return global::Std.@string(this.field("content") ?? "");
	}

	public virtual string parentView()
	{
		return global::Std.@string(this.field("parentView") ?? "");
	}
}
