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
		HxCreate.open(this, HxWinIds.WIN_CrossWar);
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
			HxMain.output("HxCrossWarClose", "CrossWar", "Hide", "CrossServerWar");
		}
		else if (things == "Replay")
		{
			HxMessageManager.send(HxMessageCode.CROSS_REPLAY, "{\"id\":" + Runtime.toInt(Reflect.field(v, "EventParam")) + "}");
		}
		else
		{
			HxMessageManager.print("HxCrossWar: nothing takes " + things);
		}
	}
}
