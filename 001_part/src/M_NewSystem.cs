/*
 * Runs a panel that shows one icon and a description for an entry with a numeric id, driven by the
 * default NotificationCenter. Start registers for "on_HxGameNewMenuAccept" and the close button,
 * then posts "CreatePerfabDone". An "Init" action fills the icon rectangle, Win_id and tip text
 * from the first element of the parameter array, and "Show" raises the click layer to 1. Pressing
 * close resets the click layer, asks for this control to be destroyed, and posts a "main_on_event"
 * click whose EventFrom is chosen by Win_id, so Init must have run for that choice to be set.
 */
using System;
using UnityEngine;
using haxe.lang;


[Serializable]
public class M_NewSystem:MonoBehaviour {
	public V_NewSystem Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Read from the first entry during Init and used by on_release to pick the EventFrom name. It
	/// stays 0 until an Init with data arrives, and 0 falls to the default branch.
	/// </summary>
	public int Win_id;
	
	//构造函数
	public M_NewSystem():base() {
	}
	
	public virtual void Start() {
		// The observers are registered before CreatePerfabDone is posted, so an Init posted in
		// response to that notice can already be received.
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxGameNewMenuAccept");
		Viewer.ColseBtn.AddObserver(this,"on_release");
		NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
	}
	
	//数据
	public virtual void on_HxGameNewMenuAccept(Notification e) {
		M_NewSystem parentObj = this;
		// The action name is compared by value through the Boo runtime. Any action other than Init
		// or Show is ignored.
		System.Object actionName = Reflect.field(e.data,"EventThingsName");
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(actionName, "Init") ) {
			parentObj.setData(Reflect.field(e.data,"EventParam"));
		}
		else if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(actionName, "Show") ) {
			ClickLayer.NowClickLayer = (int)1;
		}
	}
	
	/// <summary>
	/// Only element 0 of the list is read. An empty list leaves the icon, tips and Win_id
	/// unchanged. Input that is not an array is coerced to System.Array before its length is taken.
	/// </summary>
	private void setData(System.Object _list) {
		System.Object _tmpList = _list;
		if ( !(_list is System.Array) ) {
			_tmpList = (System.Array)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpList, typeof(System.Array)));
		}
		int _len = HxArray.getLength((((System.Array)(System.Array)(_tmpList))));
		if ( _len > 0 ) {
			System.Object _tmpVO = _list;
			if ( !(_list is System.Array) ) {
				_tmpVO = (System.Array)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpVO, typeof(System.Array)));
			}
			System.Object _tmpMessage = HxArray.getChildByIndex((((System.Array)(System.Array)(_tmpVO))),0);
			if ( !(_tmpMessage is haxe.lang.DynamicObject) ) {
				_tmpMessage = (haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpMessage, typeof(haxe.lang.DynamicObject)));
			}
			haxe.lang.DynamicObject _data = ((haxe.lang.DynamicObject)(haxe.lang.DynamicObject)(_tmpMessage));
			// The x, y, w and h fields set the icon's sprite rectangle. set_mesh_uv runs only
			// after all four and the id are assigned.
			Viewer.Icon.SpriteX = (float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_data,"x")));
			Viewer.Icon.SpriteY = (float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_data,"y")));
			Viewer.Icon.SpriteWidth = (float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_data,"w")));
			Viewer.Icon.SpriteHeight = (float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_data,"h")));
			Win_id = (int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data,"id")));
			Viewer.Icon.set_mesh_uv();
			// The description is appended to a fixed formatting prefix and four spaces, and the
			// combined string goes to the tip text.
			string _tips = (string)(Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.05><c:7e4927>    ",Reflect.field(_data,"des")));
			Viewer.Tips.change_text(_tips);
		}
	}
	
	public virtual void on_release(Notification e) {
		// The handler acts only when the notification's data is the close button's own GameObject.
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, (((UnityEngine.Component)(((UnityEngine.Component)(Viewer.ColseBtn)))).gameObject)) ) {
			// Resetting the layer to 0 undoes the 1 set by the Show action.
			ClickLayer.NowClickLayer = (int)0;
			NotificationCenter.DefaultCenter().PostNotification(this,"On_Destory_Control","C_NewSystem");
			haxe.lang.DynamicObject data = new haxe.lang.DynamicObject();
			Reflect.setField(data,"EventType","click");
			Reflect.setField(data,"EventNode","Menu");
			Reflect.setField(data,"EventThingsName","Show");
			Reflect.setField(data,"EventParam",null);
			// Win_id selects the EventFrom name; for example, 23 gives "UIMenuMoneyTree". An id
			// with no case leaves EventFrom unset. Id 58 also changes EventNode from "Menu" to
			// "TianMing".
			switch (Win_id) {
			case (int)29:
				Reflect.setField(data,"EventFrom","UIActivity");
				break;
			case (int)23:
				Reflect.setField(data,"EventFrom","UIMenuMoneyTree");
				break;
			case (int)22:
				Reflect.setField(data,"EventFrom","UIMenuDaily");
				break;
			case (int)11:
				Reflect.setField(data,"EventFrom","UITongPanel");
				break;
			case (int)14:
				Reflect.setField(data,"EventFrom","UIMenuTattoo");
				break;
			case (int)39:
				Reflect.setField(data,"EventFrom","UISuppress");
				break;
			case (int)40:
				Reflect.setField(data,"EventFrom","UIGroupBuy");
				break;
			case (int)57:
				Reflect.setField(data,"EventFrom","UIMaze");
				break;
			case (int)72:
				Reflect.setField(data,"EventFrom","UIPointHero");
				break;
			case (int)32:
				Reflect.setField(data,"EventFrom","UIGemPanel");
				break;
			case (int)55:
				Reflect.setField(data,"EventFrom","UISoul");
				break;
			case (int)73:
				Reflect.setField(data,"EventFrom","UIGhostLands");
				break;
			case (int)71:
				Reflect.setField(data,"EventFrom","UIArtifact");
				break;
			case (int)12:
				Reflect.setField(data,"EventFrom","UIRanking");
				break;
			case (int)56:
				Reflect.setField(data,"EventFrom","UIMenuNickName");
				break;
			case (int)34:
				Reflect.setField(data,"EventFrom","UIZodia");
				break;
			case (int)58:
				Reflect.setField(data,"EventFrom","UITianMing");
				Reflect.setField(data,"EventNode","TianMing");
				break;
			case (int)60:
				Reflect.setField(data,"EventFrom","UIMenuDanSoul");
				break;
			case (int)61:
				Reflect.setField(data,"EventFrom","UIMenuLoyalty");
				break;
			default:
				break;
			}
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",data);
		}
	}
	
}
