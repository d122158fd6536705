/*
 * Turns a button release into a "main_on_event" click for the GatherHero node, naming the action
 * from the inspector string EventThingsname. The Buy action also spawns a copy of the
 * GatherBuyHero prefab. Nothing is posted while this object's renderer is off, or while the label
 * color prints the same as the grey built below.
 */
using System;
using haxe.lang;
using UnityEngine;
[Serializable]
public class GatherHero_Btn_Clicked : MonoBehaviour
{
	public Transform BtnText;

	public string EventThingsname = string.Empty;

	public Transform UpgradeStar;

	public Transform GatherBuyHero;

	public virtual void on_release()
	{
		// The two colors are compared by their ToString text. A label color that differs from this
		// grey only past the printed precision still counts as equal, so the click is ignored.
		UnityEngine.Color color = new UnityEngine.Color(0.898f, 0.898f, 0.898f, 1f);
		if ((gameObject.renderer.enabled))
		{
			DynamicObject dynamicObject;
			if ((BtnText.renderer.material.color.ToString() != color.ToString()))
			{
				dynamicObject = new DynamicObject();
				Reflect.setField(dynamicObject, "EventType", "click");
				Reflect.setField(dynamicObject, "EventNode", "GatherHero");
				Reflect.setField(dynamicObject, "EventFrom", "UIGatherHero");
				Reflect.setField(dynamicObject, "EventParam", null);
				// Any EventThingsname other than Buy, Gather or Strengthen leaves EventThingsName
				// unset, but the event is still posted.
				if ((EventThingsname == "Buy"))
				{
					UnityEngine.Object.Instantiate(this.GatherBuyHero);
					Reflect.setField(dynamicObject, "EventThingsName", "Buy");
				}
				else
				{
					if ((EventThingsname == "Gather"))
					{
						Reflect.setField(dynamicObject, "EventThingsName", "Gather");
					}
					else
					{
						if ((EventThingsname == "Strengthen"))
						{
							// Strengthen becomes StarUp, and spawns UpgradeStar, only when the
							// label text is exactly this string. Any other label gives
							// StrengthHero.
							if (((BtnText.GetComponent(typeof(UnityEngine.TextMesh))) as UnityEngine.TextMesh).text.Equals("提升霸气"))
							{
								Reflect.setField(dynamicObject, "EventThingsName", "StarUp");
								UnityEngine.Object.Instantiate(this.UpgradeStar);
							}
							else
							{
								Reflect.setField(dynamicObject, "EventThingsName", "StrengthHero");
							}
						}
					}
				}
				NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
