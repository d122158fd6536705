using System;
using haxe.lang;

/// <summary>
/// The player's display: the head tile by sex, and the top bar's data (on_HxPlayer_Info and the
/// main scene's Player_Info_Init).
/// </summary>
public class HxSystemConfigure : haxe.lang.HxObject
{
	public static HxSystemConfigure m_instance;

	/// <summary>Head tiles by sex (0 to 2), as the top bar places them.</summary>
	static readonly int[][] Heads = new int[][] { new int[] { 719, 415 }, new int[] { 664, 415 }, new int[] { 609, 415 } };

	public HxSystemConfigure()
	{
	}

	public static HxSystemConfigure instance()
	{
		if (HxSystemConfigure.m_instance == null)
		{
			HxSystemConfigure.m_instance = new HxSystemConfigure();
		}
		return HxSystemConfigure.m_instance;
	}

	/// <summary>
	/// {X, Y}; the soul (title) does not change the head.
	/// </summary>
	public virtual object getUserPoint(int sex, string soul)
	{
		int[] head = Heads[System.Math.Max(0, System.Math.Min(2, sex))];
		DynamicObject point = new DynamicObject();
		Reflect.setField(point, "X", head[0]);
		Reflect.setField(point, "Y", head[1]);
		return point;
	}

	/// <summary>
	/// The role's hp, health and stamina with their maxima, as the bars read them.
	/// </summary>
	public static DynamicObject bars(HxRoleUser user)
	{
		DynamicObject info = new DynamicObject();
		Reflect.setField(info, "Hp", user.hp);
		Reflect.setField(info, "MaxHp", user.maxHp);
		Reflect.setField(info, "Health", user.health);
		Reflect.setField(info, "MaxHealth", user.maxHealth);
		Reflect.setField(info, "Stamina", user.stamina);
		Reflect.setField(info, "MaxStamina", user.maxStamina);
		return info;
	}

	/// <summary>
	/// Sends the role's current profile and purse to the top bars.
	/// </summary>
	public virtual void refreshUserInfo(Null<int> unused)
	{
		HxRoleUser user = HxRoleUser.instance();
		DynamicObject info = HxSystemConfigure.bars(user);
		Reflect.setField(info, "Power", user.getSumFightPower(default(Null<bool>)));
		Reflect.setField(info, "Level", user.getLevel());
		Reflect.setField(info, "Gold", user.getgold());
		Reflect.setField(info, "Money", user.getcopper());
		Reflect.setField(info, "Exploit", user.getGeste());
		Reflect.setField(info, "HeroSex", user.getsex());
		Reflect.setField(info, "Type", user.camp);
		Reflect.setField(info, "VIP_Level", user.vip);
		HxMain.output("HxPlayer_Info", "Main_Scence_Init", "Init", info);
		HxMain.output("HxMainScenceInit", "Main_Scence_Init", "Player_Info_Init", info);
	}
}
