using haxe.lang;

/// <summary>
/// One skill, from a row of the skill table: {id, name, description, targetDescription, map,
/// targetMap} (the two icon tiles as JSON text {X, Y}).
/// </summary>
public class HxSkill : haxe.lang.HxObject
{
	public string id;

	public object proto;

	public HxSkill(string id, object proto)
	{
		this.id = id;
		this.proto = proto ?? new DynamicObject();
	}

	string text(string key)
	{
		return Runtime.toString(Reflect.field(this.proto, key)) ?? "";
	}

	object point(string key)
	{
		object p = Reflect.field(this.proto, key);
		return p is string ? global::haxe.Json.parse((string) p) : p;
	}

	public virtual string name()
	{
		return this.text("name");
	}

	public virtual string description()
	{
		return this.text("description");
	}

	public virtual string targetDescription()
	{
		return this.text("targetDescription");
	}

	public virtual object getSkillMap()
	{
		return this.point("map");
	}

	public virtual object getSkillTargetMap()
	{
		return this.point("targetMap");
	}
}
