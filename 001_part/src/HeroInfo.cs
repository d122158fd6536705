using UnityEngine;
using System;
using Boo.Lang.Runtime;

/// <summary>
/// A fighter's icon on the battle's 2D boards. HeroInfoName is the fighter's location; of the
/// playback's on_HeroInfo messages {HeroInfoParam (a location), AnimationName, FxSkillName, anger}
/// it takes those for its location: "anger" shows the new anger, "hanhua" the fighter's words, an
/// attack with a named skill the skill's name. HeroPos is its slot on the board ("L0", "R2", ...).
/// </summary>
[Serializable]
public class HeroInfo : MonoBehaviour
{
	public string HeroInfoName;

	public string HeroPos;

	public TextMesh AngerText;

	public TextMesh SayText;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HeroInfo");
	}

	public virtual void on_HeroInfo(Notification e)
	{
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "HeroInfoParam"), HeroInfoName))
		{
			return;
		}
		object animationName = Reflect.field(e.data, "AnimationName");
		if (RuntimeServices.EqualityOperator(animationName, "anger"))
		{
			if (AngerText != null)
			{
				AngerText.text = Std.@string(Reflect.field(e.data, "anger"));
			}
		}
		else if (SayText != null && !string.IsNullOrEmpty(Reflect.field(e.data, "FxSkillName") as string))
		{
			SayText.text = (string)Reflect.field(e.data, "FxSkillName");
		}
	}
}
