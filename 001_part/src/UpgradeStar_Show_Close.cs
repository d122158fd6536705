/*
 * Shows or tears down the star-upgrade window on on_HxUpgradeStarShowClose notifications.
 * StarUpShow puts this object at local x 0 and raises the click layer to 4. StarUpHide restores
 * LastLayer, destroys the parent object and moves any People_Property object back to world x 0.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class UpgradeStar_Show_Close : MonoBehaviour {
    public int LastLayer;
    /// <summary>
    /// 3 is only the default; a value serialized in the scene or prefab replaces it after
    /// construction.
    /// </summary>
    public UpgradeStar_Show_Close() {
        this.LastLayer = 3;
    }
    
    public virtual void Awake() {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxUpgradeStarShowClose");
    }
    
    public virtual void on_HxUpgradeStarShowClose(Notification e) {
        object evename;
        // e.data is read directly without coercion; names other than StarUpShow and StarUpHide do
        // nothing.
        evename = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(evename, "StarUpShow")) {
            ClickLayer.NowClickLayer = 4;
            Vector3 localPos;
            localPos = this.transform.localPosition;
            localPos.x = 0;
            this.transform.localPosition = localPos;
        }
        else if (RuntimeServices.EqualityOperator(evename, "StarUpHide")) {
            ClickLayer.NowClickLayer = this.LastLayer;
            // Unity defers Destroy to the end of the frame, so the People_Property step below
            // still runs.
            UnityEngine.Object.Destroy(this.transform.parent.gameObject);
            if (GameObject.FindWithTag("People_Property")) {
                Vector3 propertyPos;
                propertyPos = GameObject.FindWithTag("People_Property").transform.position;
                propertyPos.x = 0;
                GameObject.FindWithTag("People_Property").transform.position = propertyPos;
            } 
        }
    }
}
