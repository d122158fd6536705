using haxe.lang;

/// <summary>
/// The idle window (node "HangUp"): the experience bottle that fills while the role is away, as the
/// server keeps it (IDLE), counted on by the second while the window is open; pouring it into the
/// role (IDLE_GAIN) and buying a speed-up after the tip's yes (IDLE_SPEED).
/// </summary>
public class HxHangUp : haxe.lang.HxObject
{
	public static HxHangUp m_instance;

	/// <summary>The server's idle state: {speed, efficiency, exp, maxExp, model, level, roleExp, purse}.</summary>
	public object idle;

	/// <summary>When the bottle held idle.exp (ms).</summary>
	double since;

	bool opening;

	public static HxHangUp instance()
	{
		if (HxHangUp.m_instance == null)
		{
			HxHangUp.m_instance = new HxHangUp();
		}

		return HxHangUp.m_instance;
	}

	static void output(string from, string things, object param)
	{
		HxMain.output(from, "HangUp", things, param);
	}

	/// <summary>Menu/UIMenuHangUp.</summary>
	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_HangUp);
	}

	public virtual void UICreated(object mark)
	{
		this.opening = true;
		HxMessageManager.send(HxMessageCode.IDLE, null);
	}

	/// <summary>The bottle now: what it held, and what has run in since, up to its size.</summary>
	public virtual int currentExp()
	{
		double flow = Runtime.toDouble(Reflect.field(this.idle, "efficiency")) * ( HxDate.timestamp_utc - this.since ) / 60000;
		return (int) System.Math.Min(Runtime.toDouble(Reflect.field(this.idle, "maxExp")), Runtime.toDouble(Reflect.field(this.idle, "exp")) + System.Math.Floor(flow));
	}

	DynamicObject info()
	{
		DynamicObject p = new DynamicObject();
		Reflect.setField(p, "SpeedNum", Runtime.toInt(Reflect.field(this.idle, "speed")));
		Reflect.setField(p, "Efficiency", Runtime.toDouble(Reflect.field(this.idle, "efficiency")));
		Reflect.setField(p, "CurrentExp", this.currentExp());
		Reflect.setField(p, "MaxExp", Runtime.toInt(Reflect.field(this.idle, "maxExp")));
		return p;
	}

	/// <summary>
	/// A reply with the idle state: the window shows it as things (Init, GainExp, UpSpeed); the
	/// role's level, experience and purse follow it. A failure tips the server's message.
	/// </summary>
	bool take(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return false;
		}

		this.idle = Reflect.field(v, "content");
		this.since = HxDate.timestamp_utc;
		HxRoleUser.instance().level = Runtime.toInt(Reflect.field(this.idle, "level"));
		HxRoleUser.instance().refreshPurse(Reflect.field(this.idle, "purse"));
		return true;
	}

	public virtual void Didle(object v)
	{
		if (!this.take(v) || !this.opening)
		{
			return;
		}

		this.opening = false;
		HxHangUp.output("HxHangUpInfo", "Init", this.info());
		DynamicObject role = new DynamicObject();
		Reflect.setField(role, "modelName", Reflect.field(this.idle, "model"));
		HxHangUp.output("HxHangUpInfo", "CreateRole", role);
		HxHangUp.output("HxHangUpShowClose", "Show", null);
		HxTimer.Register(this);
	}

	public virtual void DidleGain(object v)
	{
		if (this.take(v))
		{
			HxHangUp.output("HxHangUpInfo", "GainExp", this.info());
		}
	}

	public virtual void DidleSpeed(object v)
	{
		HxHangUp.output("HxHangUpTipShowClose", "Hide", null);
		if (this.take(v))
		{
			HxHangUp.output("HxHangUpInfo", "UpSpeed", this.info());
		}
	}

	/// <summary>Each second of the open window: the bottle as it fills.</summary>
	public virtual void TimeRunning(int seconds)
	{
		if (this.idle != null)
		{
			HxHangUp.output("HxHangUpInfo", "RefreshExp", this.info());
		}
	}

	/// <summary>
	/// UIHangUp: GainExp, UpSpeed (the tip with its price first), Hide; UIHangUpTip: Sure, Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		string from = Runtime.toString(Reflect.field(v, "EventFrom"));
		string things = Runtime.toString(Reflect.field(v, "EventThingsName"));
		if (from == "UIHangUpTip")
		{
			if (things == "Sure")
			{
				HxMessageManager.send(HxMessageCode.IDLE_SPEED, null);
			}
			else
			{
				HxHangUp.output("HxHangUpTipShowClose", "Hide", null);
			}

			return;
		}

		switch (things)
		{
			case "GainExp":
				HxMessageManager.send(HxMessageCode.IDLE_GAIN, null);
				break;
			case "UpSpeed":
				HxHangUp.output("HxHangUpTipShowClose", "Show", "花费" + 10 * ( Runtime.toInt(Reflect.field(this.idle, "speed")) + 1 ) + "钻石加速挂机?");
				break;
			case "Hide":
				HxTimer.Release(this);
				HxHangUp.output("HxHangUpShowClose", "Hide", null);
				break;
		}
	}
}
