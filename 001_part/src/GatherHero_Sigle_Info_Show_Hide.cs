/*
 * Shows or hides a hero info page by moving this object. InfoPageShow sets click layer 3 and
 * places the page at a fixed local position. InfoPageHide sets layer 1, calls destroyModel on the
 * parent's GatherHero_HeadMap_Info_Come and moves the page to (-1000, 1000, 1000).
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class GatherHero_Sigle_Info_Show_Hide : MonoBehaviour
{
	private GatherHero_HeadMap_Info_Come gatherHero_info;
	
	public virtual void Awake()
	{
		// The parent must carry GatherHero_HeadMap_Info_Come, or the hide branch fails on a null
		// reference.
		gatherHero_info = (GatherHero_HeadMap_Info_Come)transform.parent.GetComponent("GatherHero_HeadMap_Info_Come");
		NotificationCenter.DefaultCenter().AddObserver(this,"Check_Gather_InfoPage_Show_Hide");
	}
	
	public virtual void Check_Gather_InfoPage_Show_Hide(Notification e)
	{
		object EventThingsName = Reflect.field(e.data,"EventThingsName");
		if (RuntimeServices.EqualityOperator(EventThingsName, "InfoPageShow"))
		{
			ClickLayer.NowClickLayer = 3;
			transform.localPosition = new Vector3(-2.307492f, -2.747621f, 12);
		}
		else if (RuntimeServices.EqualityOperator(EventThingsName, "InfoPageHide"))
		{
			ClickLayer.NowClickLayer = 1;
			gatherHero_info.destroyModel();
			transform.localPosition = new Vector3(-1000, 1000, 1000);
		}
	}
	
	public virtual void Main()
	{
	}
}
