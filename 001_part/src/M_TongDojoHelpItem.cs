/*
 * Shows one entry in a helper list. setInfo fills the entry from a member record or moves it out
 * of the way when given null. A click on its button posts a "RefuseHelp" request with the stored
 * member id through the default notification center.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;


[Serializable]
public class M_TongDojoHelpItem : MonoBehaviour
{
    
    public V_TongDojoHelpItem Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// Only setInfo sets this, and only when _self is false. Otherwise it keeps its previous value,
    /// which is 0 at first, and that value is what a click sends.
    /// </summary>
    private int playerId;

    public M_TongDojoHelpItem()
    {
    }

    public void Start()
    {
        this.AddEventListeners();
    }

    public void AddEventListeners()
    {
        this.Viewer.Btn.AddObserver(this, "on_release");
    }

    private void on_release(Notification e)
    {
        DynamicObject param = new DynamicObject();
        Reflect.setField(param, "MemberId", this.playerId);
        this.sendMessage(param);
    }

    private void sendMessage(object _param)
    {
        DynamicObject message = new DynamicObject();
        Reflect.setField(message, "EventType", "click");
        Reflect.setField(message, "EventNode", "TongPanel");
        Reflect.setField(message, "EventFrom", "UIDoJo");
        Reflect.setField(message, "EventThingsName", "RefuseHelp");
        Reflect.setField(message, "EventParam", _param);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", message);
    }

    public void setInfo(object _param, bool _self)
    {
        object value = _param;
        // The coercion runs before the null check. The null branch never reads info.
        if (!(_param is DynamicObject))
        {
            value = RuntimeServices.Coerce(value, typeof(DynamicObject));
        }
        DynamicObject info = (DynamicObject) value;
        // With no record, the entry is moved to world z -1100. The other rows here use the same
        // value for their hidden state.
        if (RuntimeServices.EqualityOperator(null, _param))
        {
            int hiddenZ = -1100;
            UnityEngine.Vector3 position = this.Viewer.transform.position;
            position.z = hiddenZ;
            this.Viewer.transform.position = position;
        }
        else
        {
            // For the player's own entry, the id and z position are left alone, but the icon, name
            // and power below are still filled in.
            if (!_self)
            {
                this.playerId = RuntimeServices.UnboxInt32(Reflect.@field(_param, "Id"));
                int shownZ = 0;
                UnityEngine.Vector3 localPosition = this.Viewer.transform.localPosition;
                localPosition.z = shownZ;
                this.Viewer.transform.localPosition = localPosition;
            }
            // The icon tile comes from the nested Map record's X and Y sprite coordinates.
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(this.Viewer.Bmp, RuntimeServices.UnboxSingle(Reflect.@field(Reflect.@field(info, "Map"), "X")), RuntimeServices.UnboxSingle(Reflect.@field(Reflect.@field(info, "Map"), "Y")));
            TextMesh nameText = this.Viewer.Name;
            string color = "#ffffff";
            object nameValue = Reflect.@field(info, "Name");
            if (!(nameValue is string))
            {
                nameValue = RuntimeServices.Coerce(nameValue, typeof(string));
            }
            nameText.text = ColorFont.getColorText(color, (string) nameValue);
            // FightPower is converted with ToString and drawn in red.
            this.Viewer.PowerValue.text = ColorFont.getColorText("#ff0000", Reflect.@field(info, "FightPower").ToString());
        }
    }
}
