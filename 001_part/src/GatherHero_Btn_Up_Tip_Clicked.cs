/*
 * A group of tab buttons that share the "gather_hero_on_up_tip_btn_clicked" notification.
 * Releasing one posts its BtnName, and every registered instance, the sender included, restyles
 * itself as selected or unselected. When "SkillShow" is the selected tab, it moves SkillPage into
 * view and sends a "Show" event the first time. When any other tab is selected, it parks SkillPage
 * off-screen.
 */
using System;
using haxe.lang;
using UnityEngine;
[Serializable]
public class GatherHero_Btn_Up_Tip_Clicked : MonoBehaviour
{
	/// <summary>
	/// Index 0 styles an unselected label and index 1 the selected one, so both slots must be
	/// assigned.
	/// </summary>
	public UnityEngine.Material[] TextMaterial = new UnityEngine.Material[2];

	public string BtnName = string.Empty;

	public Transform BtnText;

	public Transform Btn_bg_un;

	public Transform Btn_title_bg_un;

	public GameObject SkillPageShowPos;

	public GameObject SkillPage;

	/// <summary>
	/// Cleared after the first SkillShow selection, so this instance sends the Show event only
	/// once.
	/// </summary>
	private bool FirstInit = true;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "gather_hero_on_up_tip_btn_clicked");
	}

	public virtual void on_release()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "gather_hero_on_up_tip_btn_clicked", BtnName);
	}

	public virtual void gather_hero_on_up_tip_btn_clicked(Notification e)
	{
		GatherHero_Btn_Up_Tip_Clicked self = this;
		// A payload that is not a string is coerced to one through the Boo runtime before it is
		// compared with BtnName.
		string text = e.data is string ? (string)e.data : (string)Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(string));
		GatherHero_SkillExplain_CreateList gatherHero_SkillExplain_CreateList;
		if ((text == BtnName))
		{
			BtnText.renderer.material = TextMaterial[1];
			Btn_title_bg_un.renderer.enabled = false;
			UnityEngine.Vector3 localPosition = Btn_bg_un.localPosition;
			localPosition.y = -20;
			Btn_bg_un.localPosition = localPosition;
		}
		else
		{
			BtnText.renderer.material = TextMaterial[0];
			Btn_title_bg_un.renderer.enabled = true;
			UnityEngine.Vector3 localPosition = Btn_bg_un.localPosition;
			localPosition.y = 0;
			Btn_bg_un.localPosition = localPosition;
			// Unselected tabs return here, so only the selected tab decides where SkillPage goes.
			return;
		}
		if ((text == "SkillShow"))
		{
			if (FirstInit)
			{
				self.send_show_skill_page_message();
				FirstInit = false;
			}
			gatherHero_SkillExplain_CreateList = (GatherHero_SkillExplain_CreateList)((UnityEngine.Component)SkillPage.GetComponentInChildren(typeof(GatherHero_SkillExplain_CreateList)));
			SkillPage.transform.localPosition = SkillPageShowPos.transform.localPosition;
			gatherHero_SkillExplain_CreateList.set_skill_show_pos();
		}
		else
		{
			UnityEngine.Vector3 localPosition = SkillPage.transform.localPosition;
			// An x of -1000 moves the page out of the visible area. The y and z values are kept.
			localPosition.x = -1000;
			SkillPage.transform.localPosition = localPosition;
		}
	}

	private void send_show_skill_page_message()
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "GatherHero");
		Reflect.setField(dynamicObject, "EventThingsName", "Show");
		Reflect.setField(dynamicObject, "EventParam", null);
		Reflect.setField(dynamicObject, "EventFrom", "UISkillDes");
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}

	public virtual void Main()
	{
	}
}
