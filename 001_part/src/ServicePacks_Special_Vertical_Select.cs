/*
 * Handles a press on one entry of a vertical list in a service-pack screen. When the entry is
 * released, it finds the ServicePacks_Init component three levels up. It hides the four
 * description objects under the instructions clone and selects this entry's index. It then moves
 * the object named by urlStr to a fixed local position. selectNum and urlStr are set per instance
 * and decide which index and which description the entry picks.
 */
using System;
using UnityEngine;

[Serializable]
public class ServicePacks_Special_Vertical_Select : MonoBehaviour
{
	public int selectNum;

	public string urlStr;

	public Transform ServicePacksObject;

	public ServicePacks_Init ServicePacksInitJs;

	public ServicePacks_Special_Vertical_Select()
	{
		// Defaults to the first entry when the inspector sets no other index.
		selectNum = 1;
	}

	public virtual void Awake()
	{
	}

	public virtual void on_release()
	{
		// The lookup runs on every release, so the component must sit on the great-grandparent
		// whenever the entry is pressed.
		ServicePacksInitJs = (ServicePacks_Init)transform.parent.parent.parent.GetComponent("ServicePacks_Init");
		ServicePacksInitJs.game_set_figure_select(1);
		hideAll_contents();
		// Index 1 is selected before the contents are hidden, and this entry's own index is
		// selected after.
		ServicePacksInitJs.game_set_figure_select(selectNum);
		set_Text_show(urlStr);
	}

	public virtual void hideAll_contents()
	{
		ServicePacksInitJs.set_gameobject_show_hide("ServicePacks_Special_Instructions(Clone)/heroZheKou1Des", false);
		ServicePacksInitJs.set_gameobject_show_hide("ServicePacks_Special_Instructions(Clone)/heroZheKou2Des", false);
		ServicePacksInitJs.set_gameobject_show_hide("ServicePacks_Special_Instructions(Clone)/huobingDes", false);
		ServicePacksInitJs.set_gameobject_show_hide("ServicePacks_Special_Instructions(Clone)/zhuadingDes", false);
	}

	public virtual void set_Text_show(string t)
	{
		string text = t;
		// Each known description name has its own hard-coded position under the grandparent. Any
		// other string leaves every position unchanged.
		if (text == "heroZheKou2Des")
		{
			transform.parent.parent.Find(t).localPosition = new Vector3(0.08346224f, -0.01752949f, 0f);
		}
		else if (text == "zhuadingDes")
		{
			transform.parent.parent.Find(t).localPosition = new Vector3(0.1071775f, -0.02594852f, 0f);
		}
		else if (text == "heroZheKou1Des")
		{
			transform.parent.parent.Find(t).localPosition = new Vector3(0.08278441f, -0.03768542f, 0f);
		}
		else if (text == "huobingDes")
		{
			transform.parent.parent.Find(t).localPosition = new Vector3(0.08044934f, -0.04889575f, 0f);
		}
	}

	public virtual void Main()
	{
	}
}
