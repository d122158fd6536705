/*
 * When released, reads the text of the sibling "SubTitle/Num" text mesh and posts it unchanged, as
 * a string, in a "ReceiveReward" click event on "main_on_event".
 */
using UnityEngine;
using haxe.lang;
[System.Serializable]
public class RewardRecievedBtn : MonoBehaviour {
    public virtual void on_release() {
        // The path is looked up from the parent, so this button must share a parent with
        // "SubTitle".
        string target = (transform.parent.Find("SubTitle/Num").GetComponent( "TextMesh" ) as TextMesh).text;
        {object _innerTemp6 = new DynamicObject();
        Reflect.setField(_innerTemp6, "EventType", "click" );
        Reflect.setField(_innerTemp6, "EventNode", "GameLevels" );
        Reflect.setField(_innerTemp6, "EventFrom", "UIGameLevels" );
        Reflect.setField(_innerTemp6, "EventThingsName", "ReceiveReward" );
        Reflect.setField(_innerTemp6, "EventParam", (object)target );
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _innerTemp6 );}
    }
}
