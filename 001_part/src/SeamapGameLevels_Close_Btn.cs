/*
 * When released, posts a "Hide" click event with a null parameter on "main_on_event", then posts
 * "on_ShowHideScene" with true, in that order.
 */
using UnityEngine;
using haxe.lang;
[System.Serializable]
public class SeamapGameLevels_Close_Btn : MonoBehaviour {
    public virtual void on_release() {
        {object _innerTemp16 = new DynamicObject();
        Reflect.setField(_innerTemp16, "EventType", "click" );
        Reflect.setField(_innerTemp16, "EventNode", "GameLevels" );
        Reflect.setField(_innerTemp16, "EventFrom", "UIGameLevels" );
        Reflect.setField(_innerTemp16, "EventThingsName", "Hide" );
        Reflect.setField(_innerTemp16, "EventParam", null );
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _innerTemp16 );}
        NotificationCenter.DefaultCenter().PostNotification(this, "on_ShowHideScene", (object)true );
    }
}
