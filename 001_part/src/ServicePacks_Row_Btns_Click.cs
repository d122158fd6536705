/*
 * Handles release on a row button. If the Slip allows the click, it hides the reward rows and left
 * slots and marks button SelectNum as selected among seven type buttons. It also resets the state
 * objects and the right text. It then either places a special-instructions panel or posts a
 * main_on_event click notification carrying ThingsName.
 */
using UnityEngine;
using System;
using GameObject = UnityEngine.GameObject;
using Object = UnityEngine.Object;
using haxe.lang;

[Serializable]
public class ServicePacks_Row_Btns_Click : MonoBehaviour {
    public Transform Special_Instructions;
    /// <summary>
    /// This button's index among the seven type buttons styled on release.
    /// </summary>
    public int SelectNum;
    /// <summary>
    /// The value Special_Instructions opens the local panel, and any other value is posted as
    /// EventThingsName.
    /// </summary>
    public string ThingsName;
    public Transform slipObj;
    /// <summary>
    /// Clone made on the first Special_Instructions release and kept while not null.
    /// </summary>
    Transform Special_Instructions_T;
    public GameObject ServicePacksObject;
    ServicePacks_Init ServicePacksInitJs;

    public virtual void Awake() {

    }

    public virtual void on_release() {
        Slip sl = slipObj.GetComponent<Slip>();
        // Nothing happens unless the Slip reports that a click is allowed.
        if (sl.is_btn_on_back_can_click()) {
            ServicePacksInitJs = (ServicePacks_Init)ServicePacksObject.GetComponent("ServicePacks_Init");
            ServicePacks_Rewards_Cut_Set ServicePacks_Init_Js= (ServicePacks_Rewards_Cut_Set)ServicePacksInitJs.ServicePacks_Drag_Part_Content_T.GetComponent("ServicePacks_Rewards_Cut_Set");

            ServicePacks_Init_Js.clean_item(0);
            // Assumes Type_button_trans has at least seven entries. Both coordinate pairs are 1,
            // 403, so selected and unselected buttons differ only in materials.
            for (int i = 0; i < 7; i++) {
                if (i == SelectNum) 
                    ServicePacksInitJs.HxServicePacks_Type_Button(i, true, 1, 403, 1, 403);
                else
                    ServicePacksInitJs.HxServicePacks_Type_Button(i, false, 1, 403, 1, 403);
            }
            ServicePacksInitJs.clean_select_item(0);
            ServicePacksInitJs.init_state();
            ServicePacksInitJs.set_right_contents(string.Empty, false);
            if (this.ThingsName == "Special_Instructions") {
                if (this.Special_Instructions_T == null) set_Special_Instructions_contents();
            } else {
                // Any special-instructions clone is found by its (Clone) name and destroyed before
                // the event is posted.
                if (GameObject.Find("ServicePacks_Special_Instructions(Clone)")) GameObject.DestroyImmediate(GameObject.Find("ServicePacks_Special_Instructions(Clone)"));
                DynamicObject info = new DynamicObject();
                Reflect.setField(info, "EventType", "click");
                Reflect.setField(info, "EventNode", "ServicePacks");
                Reflect.setField(info, "EventFrom", "UIServicePacks");
                Reflect.setField(info, "EventThingsName", ThingsName);
                Reflect.setField(info, "EventParam", null);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
            }
        }
    }

    public virtual void set_Special_Instructions_contents() {
        // Parents the clone under ServicePacksObject and places it at a fixed x and y with z = 0.
        Special_Instructions_T = Instantiate(this.Special_Instructions) as Transform;
        Special_Instructions_T.parent = ServicePacksObject.transform;
        float y = 0.3427353f;

        float X = -3.749995f;
        Vector3 vtor = Special_Instructions_T.localPosition;
        vtor.y = y;
        Special_Instructions_T.localPosition = vtor;
        vtor = Special_Instructions_T.localPosition;
        vtor.x = X;
        Special_Instructions_T.localPosition = vtor;
        int Z = 0;
        vtor = Special_Instructions_T.localPosition;
        vtor.z = Z;
        Special_Instructions_T.localPosition = vtor;
    }

    public virtual void Main() {
    }
}
