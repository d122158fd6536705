/*
 * Posts gather_hero_on_up_tip_btn_clicked on release, with the plain string "SkillHide" as its
 * data rather than a DynamicObject.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class GatherHero_SkillExplain_CloseWin : MonoBehaviour
{
	public virtual void on_release()
	{
		NotificationCenter.DefaultCenter().PostNotification(this,"gather_hero_on_up_tip_btn_clicked","SkillHide");
	}
	
	public virtual void Main()
	{
	}
}
