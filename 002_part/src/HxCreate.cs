using System;
using haxe.lang;

/// <summary>
/// Opens windows: Create asks the window manager (through the screens' side) to build window WinId;
/// when the window is ready the manager answers with the event Create/Done and the id, and the
/// requester's UICreated({Param}) runs.
/// </summary>
public class HxCreate : haxe.lang.HxObject
{
	static global::Array<object> pending = new global::Array<object>();

	public static void reset()
	{
		HxCreate.pending = new global::Array<object>();
	}

	/// <summary>
	/// param: {Own (gets UICreated; may be absent), Param (handed back), WinId}.
	/// </summary>
	public static void Create(object param, Null<bool> unused)
	{
		HxCreate.pending.push(param);
		HxMain.output("HxCreate", "Create", "Create", Runtime.toInt(Reflect.field(param, "WinId")));
	}

	/// <summary>
	/// Opens window winId for own (may be null); param comes back in own's UICreated.
	/// </summary>
	public static void open(object own, int winId, object param = null)
	{
		DynamicObject request = new DynamicObject();
		Reflect.setField(request, "Own", own);
		Reflect.setField(request, "Param", param);
		Reflect.setField(request, "WinId", winId);
		HxCreate.Create(request, default(Null<bool>));
	}

	/// <summary>
	/// The manager's answer: the oldest request for that window gets its UICreated.
	/// </summary>
	public static void created(object v)
	{
		int index = HxArraySort.GetArrayIndex(HxCreate.pending, Reflect.field(v, "EventParam"), "WinId");
		if (index < 0)
		{
			return;
		}
		object request = HxCreate.pending[index];
		global::Array<object> rest = new global::Array<object>();
		for (int i = 0; i < HxCreate.pending.length; i++)
		{
			if (i != index)
			{
				rest.push(HxCreate.pending[i]);
			}
		}
		HxCreate.pending = rest;
		object own = Reflect.field(request, "Own");
		if (own != null)
		{
			DynamicObject mark = new DynamicObject();
			Reflect.setField(mark, "Param", Reflect.field(request, "Param"));
			Runtime.callField(own, "UICreated", Runtime.hash("UICreated"), new global::Array<object>(new object[] { mark }));
		}
	}
}
