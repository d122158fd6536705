using System;
using haxe.lang;

/// <summary>
/// The player's role as the game server keeps it: profile (name, level, sex, vip, camp) and
/// purse (gold, copper, geste, and hp, health and stamina with their maxima).
/// </summary>
public class HxRoleUser : haxe.lang.HxObject
{
	public static HxRoleUser m_instance;

	public string account;
	public string userId;
	public string nickName;
	public int sex;
	public int level;
	public int vip;
	/// <summary>0 none, 1 navy, 2 pirate.</summary>
	public int camp;
	public int gold;
	public int copper;
	public int geste;
	public int hp;
	public int maxHp;
	public int health;
	public int maxHealth;
	public int stamina;
	public int maxStamina;

	public HxRoleUser()
	{
	}

	public static HxRoleUser instance()
	{
		if (HxRoleUser.m_instance == null)
		{
			HxRoleUser.m_instance = new HxRoleUser();
		}
		return HxRoleUser.m_instance;
	}

	public static string getUserId()
	{
		return HxRoleUser.instance().userId;
	}

	public static string getNickName()
	{
		return HxRoleUser.instance().nickName;
	}

	public virtual void setLogin(string account, string userId)
	{
		this.account = account;
		this.userId = userId;
	}

	public virtual int getsex() { return this.sex; }
	public virtual int getgold() { return this.gold; }
	public virtual int getcopper() { return this.copper; }
	public virtual int getGeste() { return this.geste; }
	public virtual int getLevel() { return this.level; }

	/// <summary>The VIP bonus to upgrade rates: 1% a VIP level.</summary>
	public virtual double getVipValue() { return this.vip * 0.01; }

	/// <summary>The line-up's fight power as it stands now: its heroes' FightPower (Hx_Hero_HeroModel.getAttributes).</summary>
	public virtual int getSumFightPower(Null<bool> unused)
	{
		int sum = 0;
		foreach (object h in Hx_Hero_HeroManager.instance().getLineUpHerosAll())
		{
			sum += Runtime.toInt(Reflect.field(((Hx_Hero_Hero) h).hmodel.getAttributes(default(Null<bool>)), "FightPower"));
		}
		return sum;
	}

	static int num(object o, string key, int old)
	{
		object v = Reflect.field(o, key);
		return v == null ? old : Runtime.toInt(v);
	}

	/// <summary>
	/// Takes the fields the purse carries and shows them.
	/// </summary>
	public virtual void refreshPurse(object purse)
	{
		if (purse == null)
		{
			return;
		}
		this.gold = num(purse, "gold", this.gold);
		this.copper = num(purse, "copper", this.copper);
		this.geste = num(purse, "geste", this.geste);
		this.hp = num(purse, "hp", this.hp);
		this.maxHp = num(purse, "maxHp", this.maxHp);
		this.health = num(purse, "health", this.health);
		this.maxHealth = num(purse, "maxHealth", this.maxHealth);
		this.stamina = num(purse, "stamina", this.stamina);
		this.maxStamina = num(purse, "maxStamina", this.maxStamina);
		HxSystemConfigure.instance().refreshUserInfo(default(Null<int>));
	}

	public virtual void setProfile(object profile)
	{
		this.nickName = Runtime.toString(Reflect.field(profile, "nickname"));
		this.level = num(profile, "level", this.level);
		this.sex = num(profile, "sex", this.sex);
		this.vip = num(profile, "vip", this.vip);
		this.camp = num(profile, "camp", this.camp);
	}

	void send(string code, int loading)
	{
		HxLoading.Register(loading, new Null<bool>(false, true));
		HxMessageManager.post(code, null);
	}

	/// <summary>
	/// Asks for the whole role; the reply starts the main scene (DuserInfo).
	/// </summary>
	public virtual void sendCodeUserInfo()
	{
		this.send(HxMessageCode.USER_INFO, HxLoading.UserInfo);
	}

	public virtual void sendCodeRefreshPurse()
	{
		this.send(HxMessageCode.USER_PURSE, HxLoading.UserInfo);
	}

	/// <summary>
	/// {profile, purse, buffs, timers, tasks}.
	/// </summary>
	public virtual void DuserInfo(object v)
	{
		HxLoading.Release(HxLoading.UserInfo, new Null<bool>(false, true));
		if (!Runtime.eq(Reflect.field(v, "code"), 0))
		{
			HxMessageManager.print("HxRoleUser: role not read, code " + Std.@string(Reflect.field(v, "code")));
			return;
		}
		object content = Reflect.field(v, "content");
		this.setProfile(Reflect.field(content, "profile"));
		this.refreshPurse(Reflect.field(content, "purse"));
		HxMainMenu.instance().roleReady(content);
		HxLaucher.isGameInit = false;
	}

	public virtual void DrefreshPurse(object v)
	{
		HxLoading.Release(HxLoading.UserInfo, new Null<bool>(false, true));
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			this.refreshPurse(Reflect.field(Reflect.field(v, "content"), "purse"));
		}
	}
}
