using System;
using haxe.lang;

/// <summary>
/// The cross-server war's window. Its own script (CrossServerWar_Data) talks to the server and opens
/// the fight, bet and prize windows; the logic opens the window and closes it, and replays a bout.
/// </summary>
public class HxCrossWar : haxe.lang.HxObject
{
	public static HxCrossWar m_instance;

	public HxMain root;

	public HxCrossWar(haxe.lang.EmptyObject empty)
	{
	}

	public HxCrossWar()
	{
	}

	public static HxCrossWar instance()
	{
		if (HxCrossWar.m_instance == null || HxCrossWar.m_instance.root != HxMain.root)
		{
			HxCrossWar.m_instance = new HxCrossWar();
			HxCrossWar.m_instance.root = HxMain.root;
		}
		return HxCrossWar.m_instance;
	}

	public virtual void MenuOpen()
	{
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "Own", this);
		Reflect.setField(param, "WinId", HxWinIds.WIN_CrossWar);
		HxCreate.Create(param, default(Null<bool>));
	}

	public virtual void UICreated(object mark)
	{
		ClickLayer.NowClickLayer = 1;
	}

	/// <summary>
	/// A bout's fight, played in the battle view; the fight's status window (click layer 2) is back
	/// when it closes.
	/// </summary>
	public virtual void Dreplay(object v)
	{
		HxFighter.instance().replay(v, 2);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (things == "Hide")
		{
			ClickLayer.NowClickLayer = 0;
			// The window is a view without a control: the window manager closes it by name.
			HxMain.root.event_out(HxMain.evt("HxCrossWarClose", "CrossWar", "Hide", "CrossServerWar"));
		}
		else if (things == "Replay")
		{
			HxLoading.Register(HxLoading.Common, new Null<bool>(false, true));
			HxMessage msg = new HxMessage();
			msg.code = HxMessageCode.CROSS_REPLAY;
			msg.serverData = "{\"id\":" + Runtime.toInt(Reflect.field(v, "EventParam")) + "}";
			HxMessageManager.instance().sendMessage(msg.gcontent(), default(Null<bool>));
		}
		else
		{
			HxMessageManager.print("HxCrossWar: nothing takes " + things);
		}
	}
}
