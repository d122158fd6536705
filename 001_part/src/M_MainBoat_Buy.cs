/*
 * Shows and hides the industry buy panel. Open events set the panel text and bring it on screen,
 * SureBuy or Hide move it away, and the sure button reports the index last received through
 * on_Industry_locationId.
 */
using System;
//军衔服确认

using UnityEngine;

[Serializable]
public class M_MainBoat_Buy : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	
	private int IndexId;//数组角标
	private GameObject ShowObject;
	
	public virtual void Start()
	{
		init();
	}
	
	private void init()
	{
		Msger.AddObserver(this,"on_HxIndustryTipShowClose");
		Msger.AddObserver(this,"on_Industry_locationId");
		ShowObject = Viewer.HashMap["BuyPage"].GameObj;
		//事件订阅
		Viewer.HashMap["SureBtn"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["CannelBtn"].Button.AddObserver(this,"on_release");
	}
	
	public virtual void	on_Industry_locationId(Notification e)
	{
		// Keeps the latest index so a later sure tap can send it back as EventParam.
		IndexId = Convert.ToInt32(e.data);
	}
	
	/*弹出购买框*/
	public virtual void on_HxIndustryTipShowClose(Notification e){//取消 开启
		object _l_data = e.data;
		
		string EventThingsName = Reflect.field(_l_data, "EventThingsName") as string;
		if(EventThingsName == "Open"){
			
			// Layer 2 is set while the panel is open; closing it resets the layer to 0.
			ClickLayer.NowClickLayer = 2;
			
			string EventParam = Reflect.field(_l_data, "EventParam") as string;
			Viewer.HashMap["BuyContents"].text.text = EventParam;
			ShowObject.transform.localPosition = new Vector3(0,0,0);
		}else if(EventThingsName == "SureBuy" || EventThingsName == "Hide"){
			// The panel is hidden by moving it far off screen, not by deactivating it.
			ShowObject.transform.localPosition = new Vector3(-10000,-10000,-1000);
			ClickLayer.NowClickLayer = 0;
		}
		
	}
	
	public virtual void on_release(Notification e){
		haxe.lang.DynamicObject _l_dynamic_object = new haxe.lang.DynamicObject();
		Reflect.setField(_l_dynamic_object, "EventType", "click");
		Reflect.setField(_l_dynamic_object, "EventNode", "BlackShop");
		Reflect.setField(_l_dynamic_object, "EventFrom", "UIIndustry");
		string _l_btnName = (e.data as GameObject).name;
		// Cancel posts Hide and sure posts SureBuy with IndexId; the event is posted to the
		// default center either way.
		if(_l_btnName=="BlackShop_buy_industry_cannel"){
			Reflect.setField(_l_dynamic_object, "EventThingsName", "Hide");
			Reflect.setField(_l_dynamic_object, "EventParam", null);
		}else if(_l_btnName=="BlackShop_buy_industry_sure"){
			Reflect.setField(_l_dynamic_object, "EventThingsName", "SureBuy");
			Reflect.setField(_l_dynamic_object, "EventParam", IndexId);
		}
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",_l_dynamic_object);
	}
	
}
