using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// The skills, read from the skill table as they are asked for and kept.
/// </summary>
public class HxSkillManager : haxe.lang.HxObject
{
	public static HxSkillManager m_instance;

	readonly Dictionary<string, HxSkill> skills = new Dictionary<string, HxSkill>();

	public static HxSkillManager instance()
	{
		if (HxSkillManager.m_instance == null)
		{
			HxSkillManager.m_instance = new HxSkillManager();
		}

		return HxSkillManager.m_instance;
	}

	/// <summary>
	/// An id with no row gives a skill with empty texts.
	/// </summary>
	public virtual HxSkill getSkillById(string id)
	{
		HxSkill skill;
		if (!this.skills.TryGetValue(id ?? "", out skill))
		{
			skill = new HxSkill(id, HxDataManager.instance().read("skill", "id", new global::Array<object>(new object[] { id })).__get(0));
			this.skills[id ?? ""] = skill;
		}

		return skill;
	}

	/// <summary>
	/// The rows of loadSkillByIds, kept.
	/// </summary>
	public virtual void DataReady(object v)
	{
		global::Array rows = (global::Array) Reflect.field(v, "EventParam");
		for (int i = 0; rows != null && i < rows.length; i++)
		{
			string id = Runtime.toString(Reflect.field(rows[i], "id"));
			this.skills[id] = new HxSkill(id, rows[i]);
		}
	}
}
