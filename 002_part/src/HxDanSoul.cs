using System;
using haxe.lang;

/// <summary>
/// Magic souls (node "DanSoul"): four souls (attack, defence, health, speed), each taking a share of
/// what the magic strength (HxLoyalty) gains, and each level adding to its property. The strengthen
/// button goes to the magic strength; the server computes the souls.
/// </summary>
public class HxDanSoul : haxe.lang.HxObject
{
	public static HxDanSoul m_instance;

	/// <summary>The souls as the window's view buttons number them (1 health, 2 attack, 3 defence, 4 speed): their names, the
	/// server's order (attack, defence, health, speed) and the property a level adds.</summary>
	static readonly string[] Names = { "", "气血之魂", "攻击之魂", "防御之魂", "速度之魂" };
	static readonly int[] Order = { 0, 2, 0, 1, 3 };
	static readonly int[] PerLevel = { 0, 50, 10, 8, 5 };

	/// <summary>The server's last souls: [{level, exp, next}].</summary>
	global::Array souls;

	bool showing;

	public HxDanSoul()
	{
	}

	public static HxDanSoul instance()
	{
		if (HxDanSoul.m_instance == null)
		{
			HxDanSoul.m_instance = new HxDanSoul();
		}
		return HxDanSoul.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "DanSoul", things, param);
	}

	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_DanSoul);
	}

	public virtual void UICreated(object mark)
	{
		this.showing = true;
		HxMessageManager.send(HxMessageCode.SOUL_INFO, "{}");
	}

	object soul(int n)
	{
		return this.souls.__get(Order[n]);
	}

	public virtual void Dsouls(object v)
	{
		object c = HxGem.content(v);
		if (c == null)
		{
			return;
		}
		this.souls = (global::Array)Reflect.field(c, "souls");
		DynamicObject p = new DynamicObject();
		string[] keys = { "", "Qixue", "Att", "Def", "Spd" };
		for (int n = 1; n <= 4; n++)
		{
			Reflect.setField(p, keys[n] + "Lv", Runtime.toInt(Reflect.field(this.soul(n), "level")));
			Reflect.setField(p, keys[n] + "CurExp", Runtime.toInt(Reflect.field(this.soul(n), "exp")));
			Reflect.setField(p, keys[n] + "MaxExp", Runtime.toInt(Reflect.field(this.soul(n), "next")));
		}
		this.output("HxDanSoul_Init", "Init", p);
		if (this.showing)
		{
			this.showing = false;
			this.output("HxDanSoulShowClose", "Show", null);
		}
	}

	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		if (Runtime.eq(things, "View") && this.souls != null)
		{
			int n = Runtime.toInt(Reflect.field(v, "EventParam"));
			int level = Runtime.toInt(Reflect.field(this.soul(n), "level"));
			this.output("HxDanSoulShowTip", "ShowTips", "<s:0.045><c:ffffff>" + Names[n] + " 魔力等级: " + level + "\\n" + "属性+" + level * PerLevel[n]);
		}
		else if (Runtime.eq(things, "Hide"))
		{
			this.output("HxDanSoulShowClose", "Hide", null);
		}
	}
}
