/*
 * Maps a release on a hero card's status button to one "main_on_event" click. The event is chosen
 * from the card's HeroStatus and IsGather values and the inspector's ButtonNum. Status -2 sends
 * notUnlock and -1 sends Buy with the buy prefab spawned; other values branch on IsGather and on
 * which of the two buttons this is. Every branch that spawns a prefab first sets
 * ClickLayer.NowClickLayer to 2.
 */
using System;
using haxe.lang;
using UnityEngine;
[Serializable]
public class GatherHero_Button_HeroStatus : MonoBehaviour
{
	public int ButtonNum = 1;

	public Transform UpgradeStar;

	public Transform GatherBuyHero;

	public virtual void on_release()
	{
		sendOnClickEvent();
	}

	public virtual void sendOnClickEvent()
	{
		// The card's GatherHero_EachHeroInfo is two levels up the hierarchy.
		Transform parent = gameObject.transform.parent.parent;
		GatherHero_EachHeroInfo gatherHero_EachHeroInfo = (GatherHero_EachHeroInfo)((UnityEngine.Component)parent.GetComponent("GatherHero_EachHeroInfo"));
		DynamicObject heroInfo = new DynamicObject();
		heroInfo = gatherHero_EachHeroInfo.HeroInfo;
		DynamicObject eventParam = new DynamicObject();
		DynamicObject eventData = new DynamicObject();
		Reflect.setField(eventData, "EventType", "click");
		Reflect.setField(eventData, "EventNode", "GatherHero");
		Reflect.setField(eventData, "EventFrom", "UIGatherHero");
		// HeroStatus must unbox as an int. The branches below read it as -2, -1, below 3, or 3 and
		// above.
		int heroStatus = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(heroInfo, "HeroStatus"));
		if ((heroStatus == -2))
		{
			Reflect.setField(eventData, "EventThingsName", "notUnlock");
			Reflect.setField(eventData, "EventParam", null);
		}
		else
		{
			if ((heroStatus == -1))
			{
				Reflect.setField(eventParam, "SampleId", Reflect.field(heroInfo, "SampleId"));
				Reflect.setField(eventData, "EventThingsName", "Buy");
				Reflect.setField(eventData, "EventParam", eventParam);
				ClickLayer.NowClickLayer = 2;
				UnityEngine.Object.Instantiate(this.GatherBuyHero);
			}
			else
			{
				// For example, status 2 with IsGather true gives StarUp with the hero's Id. Status
				// 5 with IsGather true gives StrengthHero with its SampleId.
				if ((heroStatus < 3))
				{
					if ((Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(heroInfo, "IsGather"))))
					{
						Reflect.setField(eventParam, "Id", Reflect.field(heroInfo, "Id"));
						Reflect.setField(eventData, "EventThingsName", "StarUp");
						Reflect.setField(eventData, "EventParam", eventParam);
						ClickLayer.NowClickLayer = 2;
						UnityEngine.Object.Instantiate(this.UpgradeStar);
					}
					else
					{
						// For a hero with IsGather false, button 1 means Gather in both status
						// ranges. Button 2 means StarUp here and StrengthHero in the range of 3
						// and above.
						if ((ButtonNum == 1))
						{
							Reflect.setField(eventParam, "SampleId", Reflect.field(heroInfo, "SampleId"));
							Reflect.setField(eventData, "EventThingsName", "Gather");
							Reflect.setField(eventData, "EventParam", eventParam);
						}
						else
						{
							// A ButtonNum other than 1 or 2 leaves EventThingsName and EventParam
							// unset, yet the event is still posted below.
							if ((ButtonNum == 2))
							{
								Reflect.setField(eventParam, "Id", Reflect.field(heroInfo, "Id"));
								Reflect.setField(eventData, "EventThingsName", "StarUp");
								Reflect.setField(eventData, "EventParam", eventParam);
								ClickLayer.NowClickLayer = 2;
								UnityEngine.Object.Instantiate(this.UpgradeStar);
							}
						}
					}
				}
				else
				{
					if ((Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(heroInfo, "IsGather"))))
					{
						Reflect.setField(eventParam, "SampleId", Reflect.field(heroInfo, "SampleId"));
						Reflect.setField(eventData, "EventThingsName", "StrengthHero");
						Reflect.setField(eventData, "EventParam", eventParam);
					}
					else
					{
						if ((ButtonNum == 1))
						{
							Reflect.setField(eventParam, "SampleId", Reflect.field(heroInfo, "SampleId"));
							Reflect.setField(eventData, "EventThingsName", "Gather");
							Reflect.setField(eventData, "EventParam", eventParam);
						}
						else
						{
							if ((ButtonNum == 2))
							{
								Reflect.setField(eventParam, "SampleId", Reflect.field(heroInfo, "SampleId"));
								Reflect.setField(eventData, "EventThingsName", "StrengthHero");
								Reflect.setField(eventData, "EventParam", eventParam);
							}
						}
					}
				}
			}
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
	}

	public virtual void Main()
	{
	}
}
