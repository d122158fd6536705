/*
 * Drives a yes/no dialog. init wires the Yes, No and check buttons and caches the page, tip row,
 * tick and content text. set_tip_box opens the page, shows or hides the tip row, sets the message
 * and records the event origin, event name and the click layer to restore. Yes posts a
 * "main_on_event" message with the tick state as EventParam. Both Yes and No then hide the page
 * and restore the recorded layer.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_Tip_ask_page : MonoBehaviour 
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	private V_MainBoat tipView;
	private GameObject Ask_page_T;
	private GameObject Tip_T;
	private GameObject Tick_T;
	private bool hookTag;
	private int HideClickLayerNum;
	private string EventFrom;
	private string EventThingsName;
	private ColorTextMain tipInfoTextJS;

	public virtual void Start()
	{
		init();
	}

	private void init()
	{
		Viewer.HashMap["YesBtn"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["NoBtn"].Button.AddObserver(this,"on_release");
		this.Ask_page_T = Viewer.HashMap["Page"].GameObj;
		// The Tip entry's view is cast to V_MainBoat, whose HashMap supplies the Check marker and
		// CheckBtn.
		this.tipView = ((V_MainBoat)(Viewer.HashMap["Tip"].View));
		this.Tip_T = Viewer.HashMap["Tip"].GameObj;
		this.Tick_T = this.tipView.HashMap["Check"].GameObj;
		this.tipInfoTextJS = ((ColorTextMain)(Viewer.HashMap["Content"].GameObj.GetComponent("ColorTextMain")));
		this.tipView.HashMap["CheckBtn"].Button.AddObserver(this,"on_release");
	}

	public virtual void set_tip_box(bool isTip,int clickNum,string textStr,string thingName,string _eventForm)
	{
		// The page is shown at local y 0 and hidden at -10000.
		this.Ask_page_T.transform.localPosition = new Vector3(this.Ask_page_T.transform.localPosition.x,0,this.Ask_page_T.transform.localPosition.z);
		// clickNum is only stored here. The layer changes when the dialog closes, in send_event.
		HideClickLayerNum = clickNum;
		if (isTip)
		{
			this.Tip_T.transform.localPosition = new Vector3(this.Tip_T.transform.localPosition.x,0,this.Tip_T.transform.localPosition.z);
		}
		else
		{
			this.Tip_T.transform.localPosition = new Vector3(this.Tip_T.transform.localPosition.x,-10000,this.Tip_T.transform.localPosition.z);
		}
		this.tipInfoTextJS.change_text(textStr);
		EventFrom = _eventForm;
		EventThingsName = thingName;
	}

	public virtual void on_release(Notification e)
	{
		// e.data must be a GameObject. Buttons are told apart by object name, so the scene objects
		// must carry exactly these names.
		string subject = ((GameObject)e.data).name;
		if (subject == "BlackShopTip_Ask_Page_Button_No")
		{
			send_event(false);
		}
		else
		{
			if (subject == "BlackShopTip_Ask_Page_Button_Yes")
			{
				send_event(true);
			}
			else
			{
				if (subject == "BlackShopTip_Ask_Page_Button_If_Never_Tip")
				{
					// Each click toggles the tick and sets hookTag to the new state. hookTag is
					// not reset by set_tip_box, so it carries over between openings.
					if (Tick_T.renderer.enabled)
					{
						hookTag = Tick_T.renderer.enabled = false;
					}
					else
					{
						hookTag = Tick_T.renderer.enabled = true;
					}
				}
			}
		}
	}

	private void send_event(bool isSend)
	{
		// No skips the post but still closes the dialog and restores the layer.
		if (isSend)
		{
			DynamicObject _data = new DynamicObject();
			Reflect.setField(_data,"EventType","click");
			Reflect.setField(_data,"EventNode","BlackShop");
			Reflect.setField(_data,"EventFrom",EventFrom);
			Reflect.setField(_data,"EventThingsName",EventThingsName);
			Reflect.setField(_data,"EventParam",hookTag);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",_data);
		}
		Ask_page_T.transform.localPosition = new Vector3(Ask_page_T.transform.localPosition.x,-10000,Ask_page_T.transform.localPosition.z);
		ClickLayer.NowClickLayer = HideClickLayerNum;
	}
}
