/*
 * Drives a recharge panel. Start subscribes to panel commands and to the nine amount buttons.
 * on_release turns a pressed button into a tier from 1 to 9 and posts it as a main_on_event click.
 * on_HxRecharge_Accept handles the Show, Recharge and Hide commands. A Recharge command sets a
 * two-second lock, then runs start_pay_money, which shows a loading overlay, turns the tier into
 * an amount, sends a signed request, and then either posts the server's error as tip text or
 * passes the returned content to Bonjour.pay_money. The overlay is hidden one second after either
 * outcome.
 */
using UnityEngine;

[System.Serializable]
public class M_Recharge : UnityEngine.MonoBehaviour
{
	public V_Recharge Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Set to 1 while a recharge is in its two-second lock, and any Recharge command arriving
	/// during that time is dropped.
	/// </summary>
	public byte btnShelfter = 0;
	
	
	public virtual void  Start ()
	{
		// Registers for commands addressed to this panel, then announces that the c_recharge
		// prefab has been created.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxRecharge_Accept");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_recharge");
		// All nine buttons share one handler, and on_release tells them apart by the GameObject
		// carried in the notification data.
		this.Viewer.btn10.AddObserver(this, "on_release");
		this.Viewer.btn30.AddObserver(this, "on_release");
		this.Viewer.btn50.AddObserver(this, "on_release");
		this.Viewer.btn100.AddObserver(this, "on_release");
		this.Viewer.btn300.AddObserver(this, "on_release");
		this.Viewer.btn500.AddObserver(this, "on_release");
		this.Viewer.btn1000.AddObserver(this, "on_release");
		this.Viewer.btn2000.AddObserver(this, "on_release");
		this.Viewer.btn5000.AddObserver(this, "on_release");
	}
	
	
	
	public virtual void  on_release ( Notification e  )
	{
		// Stays 0 when the data matches none of the buttons, and then nothing is posted.
		int nMsgBackType = 0;
		object obj = e.data;
		// Tiers follow button order. For example, btn300 gives 5, which start_pay_money maps to
		// nums = 3000.
		if (obj == this.Viewer.btn10.transform.gameObject) {
			nMsgBackType = 1;
		} else if (obj == this.Viewer.btn30.transform.gameObject) {
			nMsgBackType = 2;
		} else if (obj == this.Viewer.btn50.transform.gameObject) {
			nMsgBackType = 3;
		} else if (obj == this.Viewer.btn100.transform.gameObject) {
			nMsgBackType = 4;
		} else if (obj == this.Viewer.btn300.transform.gameObject) {
			nMsgBackType = 5;
		} else if (obj == this.Viewer.btn500.transform.gameObject) {
			nMsgBackType = 6;
		} else if (obj == this.Viewer.btn1000.transform.gameObject) {
			nMsgBackType = 7;
		} else if (obj == this.Viewer.btn2000.transform.gameObject) {
			nMsgBackType = 8;
		} else if (obj == this.Viewer.btn5000.transform.gameObject) {
			nMsgBackType = 9;
		}
		if (nMsgBackType > 0) {
			// The tier is not paid here but goes out as a click event.
			// on_HxRecharge_Accept_Recharge later reads a tier from the Type field of a Recharge
			// command's EventParam.
			haxe.lang.DynamicObject eventObj = new haxe.lang.DynamicObject();
			Reflect.setField(eventObj, "EventType", "click");
			Reflect.setField(eventObj, "EventNode", "Recharge");
			Reflect.setField(eventObj, "EventFrom", "UIRecharge");
			Reflect.setField(eventObj, "EventThingsName", "Recharge");
			Reflect.setField(eventObj, "EventParam", nMsgBackType);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventObj);
		}
	}
	
	
	
	public virtual void  on_HxRecharge_Accept ( Notification e  )
	{
		// Names other than Show, Recharge and Hide have no effect.
		string thingsName = Reflect.@field(e.data, "EventThingsName") as string;
		if (thingsName == "Show") {
			ClickLayer.NowClickLayer = 1;
		} else if (thingsName == "Recharge") {
			StartCoroutine_Auto(this.on_HxRecharge_Accept_Recharge(Reflect.@field(e.data, "EventParam") as haxe.lang.DynamicObject));
		} else if (thingsName == "Hide") {
			// Hide restores the previous window id, resets the click layer and asks for the
			// C_Recharge control to be destroyed.
			Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), Und3WindowId.Get_WIN_old_id());
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_Recharge");
		}
	}
	
	
	
	public virtual System.Collections.IEnumerator  on_HxRecharge_Accept_Recharge ( haxe.lang.DynamicObject _v  )
	{
		// A second Recharge within two seconds of the first ends here without starting a payment.
		if (this.btnShelfter == 1) {
			yield break;
		}
		this.btnShelfter = 1;
		StartCoroutine(this.start_pay_money(System.Convert.ToInt32(Reflect.@field(_v, "Type"))));
		// The lock is released after two seconds whether or not the payment coroutine has
		// finished.
		yield return new WaitForSeconds(2);
		this.btnShelfter = 0;
		yield break;
	}
	
	
	
	public virtual System.Collections.IEnumerator  start_pay_money ( int Type  )
	{
		haxe.lang.DynamicObject eventObj = new haxe.lang.DynamicObject();
		Reflect.setField(eventObj, "EventType", "click");
		Reflect.setField(eventObj, "EventNode", "Loding_Send");
		Reflect.setField(eventObj, "EventFrom", "UIChargeLoading");
		Reflect.setField(eventObj, "EventThingsName", "Show");
		Reflect.setField(eventObj, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventObj);
		// A tier outside 1 to 9 leaves nums at 0, and the request is still sent.
		int nums = 0;
		int payType = Type;
		if (payType == 1) {
			nums = 100;
		} else if (payType == 2) {
			nums = 300;
		} else if (payType == 3) {
			nums = 500;
		} else if (payType == 4) {
			nums = 1000;
		} else if (payType == 5) {
			nums = 3000;
		} else if (payType == 6) {
			nums = 5000;
		} else if (payType == 7) {
			nums = 10000;
		} else if (payType == 8) {
			nums = 20000;
		} else if (payType == 9) {
			nums = 50000;
		}
		string URL = SHUserInfo.MAIN_SERVER_LINK;
		// The signature is the MD5 of the upper-cased, URL-escaped parameter string with a fixed
		// suffix appended. The same fields plus sig then go into the JSON body appended to the
		// server link.
		string ss = WWW.EscapeURL((((((((((((((("areaId=" + SHUserInfo.NowPlatformServerId) + "&nums=") + nums) + "&openid=") + SHUserInfo.NowPlatformAccountId) + "&pf=") + SHUserInfo.NowPlatform) + "&sessionid=") + SHUserInfo.sessionid) + "&user_id=") + SHUserInfo.UserId) + "SIGN_SECRET_PLACEHOLDER"))));
		string sig = md5CS.Md5Sum(ss.ToUpper());
		URL = URL + WWW.EscapeURL((((((((((((((((((((("{\"ServerData\":{\"pf\":\"" + SHUserInfo.NowPlatform) + "\",\"openid\":\"") + SHUserInfo.NowPlatformAccountId) + "\",\"areaId\":\"") + SHUserInfo.NowPlatformServerId) + "\",\"user_id\":\"") + SHUserInfo.UserId) + "\",\"sessionid\":\"") + SHUserInfo.sessionid) + "\",\"nums\":\"") + nums) + "\",\"sig\":\"") + sig) + "\"},\"Code\":\"1002_100\"}"))))))));
		WWW www = new WWW(URL);
		// Yields until the download finishes or reports an error.
		while (!www.isDone && www.error == null) {
			yield return www;
		}
		if (www.error != null) {
			// On a network error only the reconnect tip is posted, and the response is not parsed.
			NotificationCenter.DefaultCenter().PostNotification(this, "reconnect_server_show_tip", null);
		} else {
			string Result = WWW.UnEscapeURL(www.text);
			haxe.lang.DynamicObject _v = haxe.Json.parse(Result) as haxe.lang.DynamicObject;
			// A code of 0 means success. Codes -2 to -5 each post a fixed tip, -9999 shows php_msg
			// from the content when present, and any other code shows a generic tip.
			int code = System.Convert.ToInt32(Reflect.@field(Reflect.@field(_v, "ServerData"), "code"));
			if (code != 0) {
				int errorCode = code;
				if (errorCode == -2) {
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>角色未找到");
				} else if (errorCode == -3) {
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>应用平台未找到");
				} else if (errorCode == -4) {
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>参数错误");
				} else if (errorCode == -5) {
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>签名不正确");
				} else if (errorCode == -9999) {
					haxe.lang.DynamicObject _content = Reflect.@field(Reflect.@field(_v, "ServerData"), "content") as haxe.lang.DynamicObject;
					object _data = Reflect.@field(_content, "php_msg");
					if (_data != null) {
						NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>" + _data);
					} else {
						NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>未知错误");
					}
				} else {
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>未知错误");
				}
			} else {
				haxe.lang.DynamicObject v_goods = Reflect.@field(Reflect.@field(_v, "ServerData"), "content") as haxe.lang.DynamicObject;
				// The amount and a product id are added to the returned content before it goes to
				// Bonjour.pay_money.
				Reflect.setField(v_goods, "nums", nums);
				Reflect.setField(v_goods, "productId", "com.example.game.gold");
				Bonjour.pay_money(this, v_goods);
			}
		}
		// Reuses the object from the Show event with its name switched to Hide, so the overlay
		// closes one second after any outcome, including a network error.
		yield return new WaitForSeconds(1f);
		Reflect.setField(eventObj, "EventThingsName", "Hide");
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventObj);
		yield break;
	}
}
