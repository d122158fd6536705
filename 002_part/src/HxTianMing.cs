using System;
using haxe.lang;

/// <summary>
/// Destiny (node "TianMing"): destiny pills fed to it fill its progress, and each level adds 5% to the
/// gems' properties. Opens from the gem window (and the new-feature popup) at role level
/// HxGem.DESTINY_LEVEL. The server keeps the level, the progress and the pills.
/// </summary>
public class HxTianMing : haxe.lang.HxObject
{
	public static HxTianMing m_instance;

	/// <summary>The gem property bonus of a destiny level, in percent.</summary>
	public const int GEM_BONUS = 5;

	/// <summary>The window waits for its first state to show.</summary>
	bool showing;

	public HxTianMing()
	{
	}

	public static HxTianMing instance()
	{
		if (HxTianMing.m_instance == null)
		{
			HxTianMing.m_instance = new HxTianMing();
		}
		return HxTianMing.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "TianMing", things, param);
	}

	public virtual void UICreated(object mark)
	{
		this.showing = true;
		HxMessageManager.send(HxMessageCode.DESTINY_INIT, "{}");
	}

	/// <summary>The first reply shows the window; an upgrade's its new state.</summary>
	public virtual void Ddestiny(object v)
	{
		object c = HxGem.content(v);
		if (c == null)
		{
			return;
		}
		int level = Runtime.toInt(Reflect.field(c, "level"));
		DynamicObject p = new DynamicObject();
		Reflect.setField(p, "Level", level);
		Reflect.setField(p, "CurPro", Runtime.toInt(Reflect.field(c, "progress")));
		Reflect.setField(p, "MaxPro", Runtime.toInt(Reflect.field(c, "need")));
		Reflect.setField(p, "CurGemPro", GEM_BONUS * level + "%");
		Reflect.setField(p, "NextGemPro", GEM_BONUS * (level + 1) + "%");
		Reflect.setField(p, "CurTM", Runtime.toInt(Reflect.field(c, "pills")));
		this.output("HxTianMing_Init", "Init", p);
		if (this.showing)
		{
			this.showing = false;
			this.output("HxTianMing_ShowClose", "Show", null);
		}
	}

	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		if (Runtime.eq(things, "Show"))
		{
			if (HxRoleUser.instance().getLevel() < HxGem.DESTINY_LEVEL)
			{
				HxMessageManager.Notice("Lv." + HxGem.DESTINY_LEVEL, default(string));
				return;
			}
			HxCreate.open(this, HxWinIds.WIN_TianMing);
		}
		else if (Runtime.eq(things, "Upgrade"))
		{
			HxMessageManager.send(HxMessageCode.DESTINY_UPGRADE, "{\"num\":" + Runtime.toInt(Reflect.field(Reflect.field(v, "EventParam"), "num")) + "}");
		}
		else if (Runtime.eq(things, "Hide"))
		{
			this.output("HxTianMing_ShowClose", "Hide", null);
			HxGem.instance().refresh();
		}
		else if (Runtime.eq(things, "CheckInfo"))
		{
			HxMessageManager.Notice("天命丹: 每颗增加10点天命进度", default(string));
		}
	}
}
