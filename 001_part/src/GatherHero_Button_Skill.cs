/*
 * On release, posts the skill name shown on SkillNameText for display. It then selects the
 * "SkillShow" tab through the shared up-tip notification.
 */
using System;
using UnityEngine;
[Serializable]
public class GatherHero_Button_Skill : MonoBehaviour
{
	public Transform SkillNameText;

	private UnityEngine.TextMesh SkillName;

	public virtual void Awake()
	{
		SkillName = (UnityEngine.TextMesh)((SkillNameText.GetComponent(typeof(UnityEngine.TextMesh))));
	}

	public virtual void on_release()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "gather_hero_set_skill_wish_to_show", (object)SkillName.text);
		NotificationCenter.DefaultCenter().PostNotification(this, "gather_hero_on_up_tip_btn_clicked", "SkillShow");
	}

	public virtual void Main()
	{
	}
}
