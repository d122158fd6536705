/*
 * When released, reads the integer shown on the child "Num" text mesh and posts it as a "Stars"
 * click event on "main_on_event", then posts "on_UIChapterRewardShowClose" with "Show", so the
 * reward event is sent before the close request.
 */
using UnityEngine;
using haxe.lang;
[System.Serializable]
public class GiftItem_Btn : MonoBehaviour {
    int giftItem;
    public virtual void on_release() {
        TextMesh giftText = transform.Find("Num").GetComponent( "TextMesh" ) as TextMesh;
        // int.Parse throws if the displayed text is not a plain integer; the parsed value is kept
        // in giftItem.
        giftItem = int.Parse(giftText.text);
        object _tmp0_ = new DynamicObject();
        Reflect.setField(_tmp0_, "EventType", "click" )
        ;
        Reflect.setField(_tmp0_, "EventNode", "GameLevels" )
        ;
        Reflect.setField(_tmp0_, "EventFrom", "UIGameLevels" )
        ;
        Reflect.setField(_tmp0_, "EventThingsName", "Stars" )
        ;
        Reflect.setField(_tmp0_, "EventParam", (object)giftItem) ;
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _tmp0_);
        object _tmp1_ = new DynamicObject();
        Reflect.setField(_tmp1_, "EventThingsName", "Show" )
        ;
        NotificationCenter.DefaultCenter().PostNotification(this, "on_UIChapterRewardShowClose", _tmp1_);
    }
}
