/*
 * Drives one chapter header in the chapter list; each release toggles between opening this chapter
 * and collapsing it. Opening posts a "ChapterNum" main event and broadcasts this header's index.
 * Collapsing broadcasts -1 and asks the chapter list and hero list to reset and hide. Every header
 * then sets its arrows and text block from the broadcast index, and a second broadcast re-arms the
 * toggle on all other headers. set_slip_back and set_my_chapter must run before the first release,
 * as GatherHero_Chapter does when it creates each header.
 */
using System;
using haxe.lang;
using UnityEngine;
[Serializable]
public class GatherHero_Button_Chapter : MonoBehaviour
{
	private int MaxChapterNum;

	private string CollectTextStr;

	private GatherHero_Chapter gatherHero_Chapter;

	private int EachPageChapterNum = 7;

	private int MyChapter;

	private UnityEngine.Transform ChapterText;

	public UnityEngine.Material[] TextMaterial = new UnityEngine.Material[2];

	private Slip SlipBack;

	/// <summary>
	/// Starts false, so the first release of a header takes the collapse branch. After that it
	/// flips on each release of this same header.
	/// </summary>
	private bool IsSameClick;

	private int clickChapter = -1;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "gather_hero_chapter_button_clicked");
		NotificationCenter.DefaultCenter().AddObserver(this, "gather_hero_chapter_button_clicked2");
	}

	public virtual void set_slip_back(GameObject slip_back)
	{
		SlipBack = (Slip)((UnityEngine.Component)slip_back.GetComponent(typeof(Slip)));
	}

	public virtual void set_my_chapter(int _chapter)
	{
		MyChapter = _chapter;
	}

	public virtual void on_release()
	{
		if ((SlipBack.is_btn_on_back_can_click()))
		{
			// The chapter list component is fetched from three levels up the hierarchy on every
			// allowed release.
			gatherHero_Chapter = (GatherHero_Chapter)((UnityEngine.Component)((UnityEngine.Component)transform.parent.parent.parent).GetComponent("GatherHero_Chapter"));
			if (IsSameClick)
			{
				IsSameClick = false;
				send_chapterNum(MyChapter);
				NotificationCenter.DefaultCenter().PostNotification(this, "gather_hero_chapter_button_clicked", MyChapter);
			}
			else
			{
				IsSameClick = true;
				NotificationCenter.DefaultCenter().PostNotification(this, "gather_hero_chapter_button_clicked", -1);
				NotificationCenter.DefaultCenter().PostNotification(this, "gather_info_list_set_Chapter_position_null", null);
				NotificationCenter.DefaultCenter().PostNotification(this, "on_GatherHero_List_Hide", null);
			}
			// Every other header sees a different index here and sets its IsSameClick to true, so
			// its next release opens it.
			NotificationCenter.DefaultCenter().PostNotification(this, "gather_hero_chapter_button_clicked2", MyChapter);
		}
	}

	public virtual void send_chapterNum(int _ChapterNum)
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "GatherHero");
		Reflect.setField(dynamicObject, "EventFrom", "UIGatherHero");
		Reflect.setField(dynamicObject, "EventThingsName", "ChapterNum");
		Reflect.setField(dynamicObject, "EventParam", (object)_ChapterNum);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}

	public virtual void gather_hero_chapter_button_clicked(Notification e)
	{
		// -1 matches no header, because GatherHero_Chapter numbers headers from 0 upward. A -1
		// broadcast therefore collapses every header.
		int chapter = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data);
		Transform collectText = this.transform.FindChild("GatherHero_Pages_Text_Con").FindChild("GatherHero_Pages_Collect_Text");
		UnityEngine.Vector3 localPosition;
		if ((chapter == MyChapter))
		{
			MaxChapterNum = gatherHero_Chapter.MaxChapterNum;
			CollectTextStr = gatherHero_Chapter.CollectText;
			((UnityEngine.Component)this.transform.FindChild("GatherHero_Pages_Arrow90")).renderer.enabled = true;
			((UnityEngine.Component)this.transform.FindChild("GatherHero_Pages_Arrow1")).renderer.enabled = false;
			localPosition = this.transform.FindChild("GatherHero_Pages_Text_Con").localPosition;
			localPosition.y = 0;
			this.transform.FindChild("GatherHero_Pages_Text_Con").localPosition = localPosition;
			((collectText.GetComponent(typeof(UnityEngine.TextMesh))) as UnityEngine.TextMesh).text = CollectTextStr;
			// When this chapter's entry in the get_Chapter_Perfec array is truthy, the text block
			// is hidden again and the completed background is shown.
			if ((gatherHero_Chapter))
			{
				object perfect = Boo.Lang.Runtime.RuntimeServices.Coerce(gatherHero_Chapter.get_Chapter_Perfec(), typeof(Array));
				if ((Boo.Lang.Runtime.RuntimeServices.ToBool(HxArray.getChildByIndex((Array)perfect, chapter))))
				{
					((UnityEngine.Component)this.transform.FindChild("GatherHero_Pages_Bg_Gather")).renderer.enabled = true;
					localPosition = this.transform.FindChild("GatherHero_Pages_Text_Con").localPosition;
					localPosition.y = -1000;
					this.transform.FindChild("GatherHero_Pages_Text_Con").localPosition = localPosition;
				}
			}
		}
		else
		{
			localPosition = this.transform.FindChild("GatherHero_Pages_Text_Con").localPosition;
			localPosition.y = -1000;
			this.transform.FindChild("GatherHero_Pages_Text_Con").localPosition = localPosition;
			((UnityEngine.Component)this.transform.FindChild("GatherHero_Pages_Arrow90")).renderer.enabled = false;
			((UnityEngine.Component)this.transform.FindChild("GatherHero_Pages_Arrow1")).renderer.enabled = true;
		}
		// Posted by every listening header on every broadcast, always with the same area name.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "GatherHero_ChapterContainer_Show_Area");
	}

	public virtual void gather_hero_chapter_button_clicked2(Notification e)
	{
		int chapter = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data);
		if ((chapter == MyChapter))
		{
			return;
		}
		// A release on another header re-arms this one. The header that was just released keeps
		// the state that on_release gave it.
		IsSameClick = true;
	}

	public virtual void Main()
	{
	}
}
