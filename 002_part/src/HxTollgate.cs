using haxe.lang;

/// <summary>
/// One stage the role has reached: its row of the stage table ({id "guanqia:N", name, areaId,
/// posX, posY, posZ, x, y, difficulty (the highest, "1".."3"), rewards (JSON text of reward ids)})
/// and its pass status (see HxTollgateType).
/// </summary>
public class HxTollgate : haxe.lang.HxObject
{
	public string stageId;

	public object proto;

	public int passStatus;

	public HxTollgate(string stageId, object proto, int passStatus)
	{
		this.stageId = stageId;
		this.proto = proto ?? new DynamicObject();
		this.passStatus = passStatus;
	}

	/// <summary>
	/// N of "guanqia:N".
	/// </summary>
	public virtual int index()
	{
		return HxTollgateManager.indexOf(this.stageId);
	}

	public virtual int getAreaId()
	{
		return Runtime.toInt(Reflect.field(this.proto, "areaId"));
	}

	public virtual string getName()
	{
		return Runtime.toString(Reflect.field(this.proto, "name")) ?? "";
	}

	public virtual int getPassStatus()
	{
		return this.passStatus;
	}

	public virtual string getDifficulty()
	{
		return Runtime.toString(Reflect.field(this.proto, "difficulty")) ?? "1";
	}

	/// <summary>
	/// The ids of the stage's reward rows.
	/// </summary>
	public virtual global::Array getRewardArr()
	{
		object ids = Reflect.field(this.proto, "rewards");
		if (ids is string)
		{
			ids = global::haxe.Json.parse((string) ids);
		}

		return (global::Array) ids ?? new global::Array<object>();
	}
}
