/*
 * Handles a failure-page button release: the Hide action pushes ParentObject back along local z,
 * and any other action name is posted as a click event on main_on_event carrying this button's
 * EventThingsName.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class FailurePage_Button_Click : UnityEngine.MonoBehaviour
{
    public string EventThingsName;
    public UnityEngine.Transform ParentObject;

    public FailurePage_Button_Click() { }

    public virtual void on_release()
    {
        if(EventThingsName == "Hide"){
            // Moving to z 10000 hides the panel without deactivating it and keeps its x and y.
            int pos_Hide_Num_Z = 10000;
            UnityEngine.Vector3 temp = this.ParentObject.localPosition;
            float float_temp_z= pos_Hide_Num_Z; 
            temp.z = float_temp_z;
            UnityEngine.Vector3 vector3_set_ret = ParentObject.localPosition = temp;
        }else
        {
            haxe.lang.DynamicObject ree_dynamic;
            ree_dynamic = new haxe.lang.DynamicObject();
            // These fields mark the event as a click from the failure page; EventParam is always
            // null here.
            Reflect.setField(ree_dynamic, "EventType", "click");
            Reflect.setField(ree_dynamic, "EventNode", "FailurePage");
            Reflect.setField(ree_dynamic, "EventFrom", "UIFailurePage");
            Reflect.setField(ree_dynamic, "EventThingsName", this.EventThingsName);
            Reflect.setField(ree_dynamic, "EventParam", null);
            NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",ree_dynamic);
        }
    }

    public virtual void Main()
    {
    }
}
