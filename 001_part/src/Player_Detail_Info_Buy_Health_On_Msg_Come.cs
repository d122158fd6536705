/*
 * Shows the buy-health panel when its notification arrives. Awake registers the observer and parks
 * the panel at -1000, -1000. The handler fills the title and the remaining count, sets the click
 * layer to 2, posts the state-init notification and moves the panel to ShowPos.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class Player_Detail_Info_Buy_Health_On_Msg_Come : MonoBehaviour
{
	[NonSerialized]
	public static bool BuyHealthPageNeverShow = false;
	
	public GameObject ShowPos;
	
	public GameObject DesText;
	
	public GameObject TimesLeft;
	
	public Player_Detail_Info_Buy_Health_On_Msg_Come()
	{
	}
	
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "player_detail_info_buy_health_on_message_come");
		transform.position = new Vector3(-1000f, -1000f, 0f);
	}
	
	public virtual void player_detail_info_buy_health_on_message_come(Notification e)
	{
		DynamicObject dynamicObject = (DynamicObject)RuntimeServices.Coerce(e.data, typeof(DynamicObject));
		// The handler acts only when Result is true; a false Result leaves the panel where it was,
		// which is off-screen after Awake.
		if (RuntimeServices.UnboxBoolean(Reflect.field(dynamicObject, "Result")))
		{
			ClickLayer.NowClickLayer = 2;
			ColorTextMain colorTextMain = (ColorTextMain)DesText.GetComponent("ColorTextMain");
			colorTextMain.change_text((string)RuntimeServices.Coerce(Reflect.field(dynamicObject, "Title"), typeof(string)));
			((TextMesh)TimesLeft.GetComponent("TextMesh")).text = Reflect.field(dynamicObject, "TimesLeft").ToString();
			NotificationCenter.DefaultCenter().PostNotification(this, "buy_health_page_check_state_init", null);
			transform.position = ShowPos.transform.position;
		}
	}
	
	public virtual void Main()
	{
	}
}
