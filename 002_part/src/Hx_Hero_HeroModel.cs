using haxe.lang;

/// <summary>
/// What a hero is: its prototype (a row of the hero table: id, name, model, career, quality,
/// headPoint, heroPoint, skillId, the base stats hp, attack, armor, speed, accuracy, crit, miss,
/// ignore, and the aptitudes hpMulti, attackMulti, armorMulti, speedMulti) and the role's record of
/// it (sampleId, role, star, qualityLevel = growth, strengthLevel, lineupPos).
/// </summary>
public class Hx_Hero_HeroModel : haxe.lang.HxObject
{
	/// <summary>
	/// The hero's id (the id of its record), which what it wears names.
	/// </summary>
	public string id;

	public string prototypeId;

	public object proto;

	/// <summary>
	/// The strengthen level.
	/// </summary>
	public int strengthenPro;

	public bool role;

	public int star;

	public double growth;

	/// <summary>
	/// The line-up slot, 0 to 4; -1 when not in the line-up.
	/// </summary>
	public int lineupPos;

	public Hx_Hero_HeroModel(object record, object proto)
	{
		this.id = Runtime.toString(Reflect.field(record, "id"));
		this.prototypeId = Runtime.toString(Reflect.field(record, "sampleId"));
		this.proto = proto ?? new DynamicObject();
		this.setRecord(record);
	}

	/// <summary>
	/// Takes the fields the record carries.
	/// </summary>
	public virtual void setRecord(object record)
	{
		this.role = Runtime.eq(Reflect.field(record, "role"), true);
		this.star = Runtime.toInt(Reflect.field(record, "star"));
		this.growth = Runtime.toDouble(Reflect.field(record, "qualityLevel"));
		this.strengthenPro = Runtime.toInt(Reflect.field(record, "strengthLevel"));
		object pos = Reflect.field(record, "lineupPos");
		this.lineupPos = pos == null ? -1 : Runtime.toInt(pos);
	}

	int num(string key)
	{
		return Runtime.toInt(Reflect.field(this.proto, key));
	}

	object point(string key)
	{
		object p = Reflect.field(this.proto, key);
		return p is string ? global::haxe.Json.parse((string) p) : p;
	}

	public virtual string getModel()
	{
		return Runtime.toString(Reflect.field(this.proto, "model")) ?? "";
	}

	public virtual bool isRole()
	{
		return this.role;
	}

	public virtual int getStar()
	{
		return this.star;
	}

	public virtual void setStar(int star)
	{
		this.star = star;
	}

	public virtual double getGrowth()
	{
		return this.growth;
	}

	public virtual void setGrowth(double growth)
	{
		this.growth = growth;
	}

	/// <summary>
	/// The head's tile {X, Y}; the role's head is the player's, by sex.
	/// </summary>
	public virtual object getPoint(Null<bool> unused)
	{
		return this.role ? HxSystemConfigure.instance().getUserPoint(HxRoleUser.instance().getsex(), null) : this.point("headPoint");
	}

	public virtual object getHeroPoint()
	{
		return this.point("heroPoint");
	}

	/// <summary>
	/// The role is called by the player's name.
	/// </summary>
	public virtual string getName()
	{
		return this.role ? HxRoleUser.getNickName() : Runtime.toString(Reflect.field(this.proto, "name")) ?? "";
	}

	public virtual string getallName()
	{
		return this.getName();
	}

	public virtual int getCareer()
	{
		return this.num("career");
	}

	public virtual int getQuality()
	{
		return this.num("quality");
	}

	/// <summary>
	/// Heroes fight at the role's level.
	/// </summary>
	public virtual int getLevel()
	{
		return HxRoleUser.instance().getLevel();
	}

	public virtual int getLineupPos()
	{
		return this.lineupPos;
	}

	public virtual string getSkillId(Null<bool> unused)
	{
		return Runtime.toString(Reflect.field(this.proto, "skillId"));
	}

	/// <summary>
	/// One of getAttributes' values, by an HxHeroAttributeKey.
	/// </summary>
	public virtual int getSumAttribute(string key)
	{
		return Runtime.toInt(Reflect.field(this.getAttributes(default(Null<bool>)), key));
	}

	static int round(double x)
	{
		return (int) System.Math.Floor(x + 0.5);
	}

	/// <summary>
	/// The hero's attributes with what it wears, as every screen shows them (HxBagFrame.attributes).
	/// </summary>
	public virtual object getAttributes(Null<bool> unused)
	{
		HxBagFrame bag = HxBagFrame.instance();
		return bag.attributes(this, bag.worn(bag.equips(), this.id));
	}

	/// <summary>
	/// Its own: each star adds 10% to the prototype's aptitudes and growth above 20 adds 1% a point; a
	/// stat is its base plus its aptitude times the level (a tenth of it for attack, armor and speed);
	/// each star adds 5 to accuracy, crit, miss and ignore.
	/// </summary>
	public virtual object getOwnAttributes()
	{
		double k = 1 + 0.1 * this.star + 0.01 * System.Math.Max(0, this.growth - 20);
		int level = this.getLevel();
		int hpMulti = round(this.num("hpMulti") * k);
		int attackMulti = round(this.num("attackMulti") * k);
		int armorMulti = round(this.num("armorMulti") * k);
		int speedMulti = round(this.num("speedMulti") * k);
		int hp = this.num("hp") + hpMulti * level;
		int attack = this.num("attack") + attackMulti * level / 10;
		int armor = this.num("armor") + armorMulti * level / 10;
		int speed = this.num("speed") + speedMulti * level / 10;
		int accuracy = this.num("accuracy") + 5 * this.star;
		int crit = this.num("crit") + 5 * this.star;
		int miss = this.num("miss") + 5 * this.star;
		int ignore = this.num("ignore") + 5 * this.star;
		DynamicObject a = new DynamicObject();
		Reflect.setField(a, "HealthMulti", hpMulti);
		Reflect.setField(a, "AttackMulti", attackMulti);
		Reflect.setField(a, "ArmorMulti", armorMulti);
		Reflect.setField(a, "SpeedMulti", speedMulti);
		Reflect.setField(a, "Hp", hp);
		Reflect.setField(a, "Attack", attack);
		Reflect.setField(a, "Armor", armor);
		Reflect.setField(a, "Speed", speed);
		Reflect.setField(a, "Accuracy", accuracy);
		Reflect.setField(a, "Crit", crit);
		Reflect.setField(a, "Miss", miss);
		Reflect.setField(a, "Ignore", ignore);
		return a;
	}
}
