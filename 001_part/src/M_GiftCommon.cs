/*
 * Runs a gift panel with five tabs numbered 0 to 4 (toy, prop, first charge, VIP, recharge), plus
 * a close button and a gold readout. currentMark holds the open tab and changes only through
 * SetSelect, which also moves SelectEffect onto that tab's button. Tab clicks go through
 * switchingModule, which asks the menu to show the chosen module. close posts a Hide event for the
 * module in currentMark. Every event goes out as main_on_event on the default NotificationCenter.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;

	[System.Serializable]
	public class M_GiftCommon : MonoBehaviour
	{
		public V_GiftCommon Viewer;
		public NotificationCenter Msger;

		int currentMark;
		
	public	virtual void  Start()
		{
Viewer.CloseBtn.AddObserver(this, "on_release");
Viewer.ToyBtn.AddObserver(this, "on_release");
Viewer.PropBtn.AddObserver(this, "on_release");
Viewer.FirstChargeBtn.AddObserver(this, "on_release");
Viewer.VipBtn.AddObserver(this, "on_release");
Viewer.RechargeBtn.AddObserver(this, "on_release");
// Subscribes to the close notification on the default center, so other code can close the panel.
NotificationCenter.DefaultCenter().AddObserver(this, "close");
Viewer.GoldText.text = UtilTools.GetUserGold().ToString();
		}
		
	/// <summary>
	/// The position starts at ToyBtn, so mark 0 and any value outside 1 to 4 put the highlight on
	/// the toy tab.
	/// </summary>
	public	virtual void  SetSelect(int _currentMark)
		{
			var self_ = this;
currentMark = _currentMark;
UnityEngine.Vector3 _curTransform = Viewer.ToyBtn.transform.position;
switch (currentMark) {
	case 1: 
		_curTransform = Viewer.PropBtn.transform.position;
		break;
	case 2: 
		_curTransform = Viewer.FirstChargeBtn.transform.position;
		break;
	case 3: 
		_curTransform = Viewer.VipBtn.transform.position;
		break;
	case 4: 
		_curTransform = Viewer.RechargeBtn.transform.position;
		break;
	default: 
		break;
}

// Offsets the highlight slightly from the button's position on all three axes.
_curTransform.x -= 0.01f;
_curTransform.y -= 0.05f;
_curTransform.z -= 0.01f;
Viewer.SelectEffect.position = _curTransform ;
		}
		
	/// <summary>
	/// The Hide event names the module for currentMark; a mark outside 0 to 4 posts the envelope
	/// with no EventNode or EventFrom.
	/// </summary>
	public	virtual void  close()
		{
DynamicObject _emitData = new DynamicObject();
global::Reflect.setField(_emitData, "EventType", "click");
global::Reflect.setField(_emitData, "EventParam", null);
global::Reflect.setField(_emitData, "EventThingsName", "Hide");
switch (currentMark) {
	case 0: 
		global::Reflect.setField(_emitData, "EventNode", "Toy");
		global::Reflect.setField(_emitData, "EventFrom", "UIToy");
		break;
	case 1: 
		global::Reflect.setField(_emitData, "EventNode", "Market");
		global::Reflect.setField(_emitData, "EventFrom", "UIMarket");
		break;
	case 2: 
		global::Reflect.setField(_emitData, "EventNode", "RechargePackage");
		global::Reflect.setField(_emitData, "EventFrom", "UIRechargePackage");
		break;
	case 3: 
		global::Reflect.setField(_emitData, "EventNode", "Vip");
		global::Reflect.setField(_emitData, "EventFrom", "UIVip");
		break;
	case 4: 
		global::Reflect.setField(_emitData, "EventNode", "Recharge");
		global::Reflect.setField(_emitData, "EventFrom", "UIRecharge");
		break;
	default: 
		break;
}
NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _emitData);
		}
		
		
	/// <summary>
	/// Clicking the tab that is already open does nothing. This method never changes currentMark
	/// itself.
	/// </summary>
	void  switchingModule(int _mark)
		{
			var self_ = this;
if (_mark == currentMark) return;
DynamicObject _emitData = new DynamicObject();
global::Reflect.setField(_emitData, "EventType", "click");
global::Reflect.setField(_emitData, "EventNode", "Menu");
global::Reflect.setField(_emitData, "EventParam", null);
global::Reflect.setField(_emitData, "EventThingsName", "Show");

switch (_mark) {
	case 0: 
		global::Reflect.setField(_emitData, "EventFrom", "UIToy");
		break;
	case 1: 
		global::Reflect.setField(_emitData, "EventFrom", "UIMenuMarket");
		break;
	case 2: 
		global::Reflect.setField(_emitData, "EventFrom", "UIRechargePackage");
		break;
	case 3: 
		// VIP is the only tab whose EventNode is changed from Menu.
		global::Reflect.setField(_emitData, "EventNode", "Vip");
		global::Reflect.setField(_emitData, "EventFrom", "UIVip");
		break;
	case 4: 
		global::Reflect.setField(_emitData, "EventFrom", "UIRecharge");
		break;
	default: 
		break;
}
NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _emitData);
		}
		
	public	virtual void  on_release(Notification e)
		{
			var self_ = this;
var sender = e.data;
// Closing hides the current module first, then resets the click layer to 0 and asks for
// C_GiftCommon to be destroyed.
if (RuntimeServices.EqualityOperator(sender, Viewer.CloseBtn.transform.gameObject))
{
	close();
	ClickLayer.NowClickLayer = 0;
	NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_GiftCommon");
}
else if (RuntimeServices.EqualityOperator(sender, Viewer.ToyBtn.transform.gameObject))
{
	self_.switchingModule(0);
}
else if (RuntimeServices.EqualityOperator(sender, Viewer.PropBtn.transform.gameObject))
{
	self_.switchingModule(1);
}
else if (RuntimeServices.EqualityOperator(sender, Viewer.FirstChargeBtn.transform.gameObject))
{
	self_.switchingModule(2);
}
else if (RuntimeServices.EqualityOperator(sender, Viewer.VipBtn.transform.gameObject))
{
	self_.switchingModule(3);
}
else if (RuntimeServices.EqualityOperator(sender, Viewer.RechargeBtn.transform.gameObject))
{
	self_.switchingModule(4);
}

		}
		
		public M_GiftCommon(){}
	}
