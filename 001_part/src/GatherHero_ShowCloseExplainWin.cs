/*
 * Plays this explanation window's show or hide animation when an on_HxGatherHeroExplainShowClose
 * notification arrives. On Hide it waits for the clip length, restores the click layer and then
 * destroys its own game object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class GatherHero_ShowCloseExplainWin : MonoBehaviour
{
	private GatherHero_ShowHeroExplain gatherHeroExplain;
	
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxGatherHeroExplainShowClose");
	}
	
	public virtual IEnumerator on_HxGatherHeroExplainShowClose(Notification e)
	{
		object EventThingsName = Reflect.field(e.data,"EventThingsName");
		if (RuntimeServices.EqualityOperator(EventThingsName, "Show"))
		{
			animation.Play("Battle_Array_Hero_Info_Page_Show");
		}
		else if (RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
		{
			animation.Play("Battle_Array_Hero_Info_Page_Hide");
			// The wait uses animation.clip, the component's default clip, which is not necessarily
			// the hide clip just played.
			yield return new WaitForSeconds(animation.clip.length);
			// Restores the layer that an open GatherHero_ShowHeroExplain saved in old_layer;
			// without such a window it falls back to layer 1.
			if (GameObject.Find("GatherHero_HeroExplain(Clone)"))
			{
				gatherHeroExplain = (GatherHero_ShowHeroExplain)GameObject.Find("GatherHero_HeroExplain(Clone)").GetComponent("GatherHero_ShowHeroExplain");
				ClickLayer.NowClickLayer = gatherHeroExplain.old_layer;
				GameObject.DestroyImmediate(gameObject);
			}
			else
			{
				ClickLayer.NowClickLayer = 1;
				GameObject.DestroyImmediate(gameObject);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
