/*
 * Handles one map point named by PointType and reacts both to clicks and to the ship's collider
 * arriving. A click recenters the camera on the point's parent and aims the ship here, and it
 * opens level selection only when the ship already targets this point and is stopped. When a ship
 * aimed here arrives, the point is recorded as the current one and the menu and level selection
 * open. Both paths post the same ShowSelectWin main_on_event, the arrival path asynchronously
 * through a coroutine.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class DotClick : MonoBehaviour
{
    
    public string PointType;
    
    private SmallShip SS_JS = null;
    
    public virtual void on_release()
    {
        bool stopped = true;
        NotificationCenter.DefaultCenter().PostNotification(this, "setShipPosOnSpringboard");
        NotificationCenter.DefaultCenter().PostNotification(this, "backCamTween", transform.parent.position);
        NotificationCenter.DefaultCenter().PostNotification(this, "ship_setTargetPoint", PointType);
        
        // The ship is found by the scene path Ship_Object/ShipMc on every click, so renaming that
        // object breaks clicks.
        SS_JS = (SmallShip)GameObject.Find("Ship_Object/ShipMc").GetComponent(typeof(SmallShip));
        // When the ship is not sitting on this point, its move status is posted as false and the
        // level menu is hidden.
        if(SS_JS.nowPoint != PointType)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "ship_setMoveStatus", false);
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxGameLevelsHideMenu");			
        }
        // Only a further click on the point the ship already targets and rests at opens the
        // selection window. Here stopped is simply true.
        if(SS_JS.targetPoint == PointType 
           && SS_JS.stop == stopped)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "ship_setTargetPoint", PointType);
            NotificationCenter.DefaultCenter().PostNotification(this, "on_GameLevelSelect_Init", PointType);
            DynamicObject eventData = new haxe.lang.DynamicObject();
            Reflect.setField(eventData, "EventType", "click");
            Reflect.setField(eventData, "EventNode", "GameLevels");
            Reflect.setField(eventData, "EventFrom", "UIGameLevels");
            Reflect.setField(eventData, "EventThingsName", "ShowSelectWin");
            Reflect.setField(eventData, "EventParam", PointType);
            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
        }
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // Only the ship's own collider, named ShipMc, counts, and only when this point is its
        // target, so passing through other points does nothing.
        if (((UnityEngine.Object) other).name == "ShipMc")
        {
            SS_JS = (SmallShip) other.gameObject.GetComponent(typeof(SmallShip));
			
            if (SS_JS.targetPoint == PointType)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "ship_setMoveStatus", true);
                NotificationCenter.DefaultCenter().PostNotification(this, "ship_setNowPoint", PointType);
				NotificationCenter.DefaultCenter().PostNotification(this, "on_HxGameLevelsShowMenu");
                NotificationCenter.DefaultCenter().PostNotification(this, "on_GameLevelSelect_Init", PointType);
                haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
                Reflect.setField(eventData, "EventType", "click");
                Reflect.setField(eventData, "EventNode", "GameLevels");
                Reflect.setField(eventData, "EventFrom", "UIGameLevels");
                Reflect.setField(eventData, "EventThingsName", "ShowSelectWin");
                Reflect.setField(eventData, "EventParam", PointType);
                StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", eventData));
            }
        }
    }
}
