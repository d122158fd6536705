/*
 * Unity component that drives a hang-up confirmation popup. Start calls init, which subscribes to
 * show/close notifications from the default NotificationCenter, hooks three buttons in
 * Viewer.HashMap to one release handler and caches the "Hook" object, so init must run before any
 * events arrive. A "Show" event sets the popup text, plays the show animation and sets ClickLayer
 * to 2. A "Hide" event reverses this and restores layer 1. Button releases are turned into
 * outgoing "main_on_event" notifications by sendData, or toggle the hook mark.
 */
using UnityEngine;   
 using haxe.lang;   
 using System;   
 using Std = global::Std;   
   
 [System.Serializable]    
  public class M_HangUp_Tip : MonoBehaviour {   
   
	public   ViewBase  Viewer;	
	public   NotificationCenter  Msger;	
	private   GameObject  Hook_T;	
	/// <summary>
	/// Stays false until the hook button is first pressed, even if the Hook renderer starts
	/// enabled.
	/// </summary>
	private   bool  hookTag;	
   
    public M_HangUp_Tip() {
    }
   
  public virtual void  Start (){  
 		M_HangUp_Tip _gthis = this;
		_gthis.init();
	}  
	    
	private   void  init (){  
		NotificationCenter.DefaultCenter().AddObserver(((object) (this) ),"on_HxHangUpTipShowClose");
		// All three buttons share on_release, which tells them apart by comparing the GameObject
		// in the notification data.
		this.Viewer.HashMap[((string) ("SureBtn") )].Button.AddObserver(((object) (this) ),"on_release");
	    this.Viewer.HashMap[((string) ("CannelBtn") )].Button.AddObserver(((object) (this) ),"on_release");
	    this.Viewer.HashMap[((string) ("HookBtn") )].Button.AddObserver(((object) (this) ),"on_release");
	    this.Hook_T = this.Viewer.HashMap[((string) ("Hook") )].GameObj;
	}  
	  
    public virtual   void  on_HxHangUpTipShowClose (   Notification  e ){  
		object  p = global::Reflect.field(((object) (e.data) ),((string) ("EventThingsName") ));
		// Any EventThingsName other than "Show" or "Hide" is ignored.
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator( p , ((object) ("Show") ) ))
		{
			string  TarString = global::Std.@string(((object) (global::Reflect.field(((object) (e.data) ),((string) ("EventParam") ))) ));
		    ColorTextMain  Color_MainText = ((ColorTextMain) (((object) (this.Viewer.HashMap[((string) ("ColorText") )].GameObj.GetComponent("ColorTextMain"))) ) );
		    (  Color_MainText ).change_text(TarString);
		    this.Viewer.HashMap[((string) ("Page") )].GameObj.animation.Play(((string) ("Windows_Show") ), PlayMode.StopSameLayer);
		    ClickLayer.NowClickLayer = ((int) (2) );
		}
		else {
			if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator( p , ((object) ("Hide") ) ))
			{
				this.Viewer.HashMap[((string) ("Page") )].GameObj.animation.Play(((string) ("Windows_Hide") ), PlayMode.StopSameLayer);
				ClickLayer.NowClickLayer = ((int) (1) );
			}
		}
	}  
	  
	private   void  on_release (   Notification  e ){  
 		M_HangUp_Tip _gthis = this;
		GameObject  target = e.data as GameObject;
	    if ((UnityEngine.Object) target == (UnityEngine.Object) this.Viewer.HashMap[((string) ("SureBtn") )].GameObj)
	    {
			// The current hookTag is sent as EventParam, so the receiver gets the checkbox state
			// at the moment of confirming.
			_gthis.sendData(((string) ("Sure") ),((object) (this.hookTag) ));
		}
		else {
			if ((UnityEngine.Object) target == (UnityEngine.Object) this.Viewer.HashMap[((string) ("CannelBtn") )].GameObj)
			{
				// Cancel does not play the hide animation itself; it only posts a "Hide" event
				// with a null parameter.
				_gthis.sendData(((string) ("Hide") ),null);
		    }
			else {
				if ((UnityEngine.Object) target == (UnityEngine.Object) this.Viewer.HashMap[((string) ("HookBtn") )].GameObj)
				{
					if (this.Hook_T.renderer.enabled)
					{  
						 // The assignment expression yields the new enabled value. Pressing while
						 // the mark is visible hides it and sets hookTag to false.
						 this.hookTag = ((bool) ((( Hook_T).renderer.enabled = false) ));
					}
					else {  
						 this.hookTag = ((bool) ((( Hook_T).renderer.enabled = true) ));
					}  
				}
			}
		}
	}  
	  
	private   void  sendData (   string  EventThingsName,   object  EventParam ){  
		// A new payload is built on each call, carrying three fixed fields plus the two arguments.
		DynamicObject  EventData = new DynamicObject();
		Reflect.setField(((object) (EventData) ),((string) ("EventType") ),((object) ("click") ));
		Reflect.setField(((object) (EventData) ),((string) ("EventNode") ),((object) ("HangUp") ));
	    Reflect.setField(((object) (EventData) ),((string) ("EventFrom") ),((object) ("UIHangUpTip") ));
	    Reflect.setField(((object) (EventData) ),((string) ("EventThingsName") ),((object) (EventThingsName) ));
	    Reflect.setField(((object) (EventData) ),((string) ("EventParam") ),((object) (EventParam) ));
	    NotificationCenter.DefaultCenter().PostNotification(((object) (this) ),((string) ("main_on_event") ),((object) (EventData) ));
	}  
} 
