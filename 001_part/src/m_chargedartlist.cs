/*
 * Two row components fill one entry of a list from an array record read by position.
 * M_ChargeDartList picks a sprite offset from element 4, and with type 1 shows the type icon and
 * the attack button and keeps element 0 as fightId. It then shows the name, level and fighting
 * text from elements 1 to 3, and a press on the button posts a "main_on_event" click carrying
 * fightId. M_ChargeDartList_Text shows a one-based rank and the name, then either a formatted
 * hours:minutes time from element 2 or the text of element 3, chosen by tag.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
public class M_ChargeDartList : MonoBehaviour
{
    public V_ChargeDartList Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// Element 0 of the last record passed with type 1; calls with other types hide the button but
    /// leave this value as it was, and it stays null until a type 1 call.
    /// </summary>
    private object fightId;
    public virtual void  Start (){
        M_ChargeDartList me = this;
        me.init ();
    }
    
    /// <summary>
    /// Runs once from Start, so the attack button reaches on_release only after the component has
    /// started.
    /// </summary>
    private void  init (){
        Viewer.ChargeDart_Page_Attack_Btn.AddObserver (this, "on_release");
    }
    
    public virtual void  Set_List_Data (int type, object ev){
        object data = ev;
        // Records that are not already an Array are coerced so that the HxArray index reads below
        // work on them.
        if (!(data is Array)) {
            data = RuntimeServices.Coerce (data, typeof (Array));
        }
        // Element 4 equal to 1 selects SpriteX 162 and any other value 108; set_mesh_uv then
        // applies the chosen offset to the mesh.
        if (!RuntimeServices.EqualityOperator (HxArray.getChildByIndex ((Array) data, 4), 1)) {
            Viewer.ChargeDart_Page_Type.SpriteX = 108;
        } else {
            Viewer.ChargeDart_Page_Type.SpriteX = 162;
        }
        Viewer.ChargeDart_Page_Type.set_mesh_uv ();
        if (type == 1) {
            Viewer.ChargeDart_Page_Type_Obj.SetActive (true);
            Viewer.ChargeDart_Page_Attack_Btn_Obj.SetActive (true);
            M_ChargeDartList me = this;
            me.fightId = HxArray.getChildByIndex ((Array) data, 0);
        } else {
            Viewer.ChargeDart_Page_Type_Obj.SetActive (false);
            Viewer.ChargeDart_Page_Attack_Btn_Obj.SetActive (false);
        }
        // Adding string.Empty turns the element into its text form; the name goes through or_text
        // and then fomat_text, while level and fighting text are set directly.
        Viewer.ChargeDart_Page_Name.or_text = RuntimeServices.op_Addition (HxArray.getChildByIndex ((Array) data, 1), string.Empty);
        Viewer.ChargeDart_Page_Name.fomat_text ();
        Viewer.ChargeDart_Page_Level.text = RuntimeServices.op_Addition (HxArray.getChildByIndex ((Array) data, 2), string.Empty);
        Viewer.ChargeDart_Page_Fighting_text.text = RuntimeServices.op_Addition (HxArray.getChildByIndex ((Array) data, 3), string.Empty);
    }
    
    private void  on_release (Notification e){
        M_ChargeDartList me = this;
        me.sendData ("Fight", fightId);
    }
    
    /// <summary>
    /// Builds a dynamic object with five fields and posts it at once on the default center; from
    /// on_release the name is "Fight" and the parameter is fightId.
    /// </summary>
    private void  sendData (string EventThingsName, object EventParam){
        haxe.lang.DynamicObject sendData = new haxe.lang.DynamicObject ();
        Reflect.setField (sendData, "EventType", "click");
        Reflect.setField (sendData, "EventNode", "GangEscort");
        Reflect.setField (sendData, "EventFrom", "UIGangEscort");
        Reflect.setField (sendData, "EventThingsName", EventThingsName);
        Reflect.setField (sendData, "EventParam", EventParam);
        NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", sendData);
    }
    
    public M_ChargeDartList (){
    }
}


public class M_ChargeDartList_Text : MonoBehaviour
{
    public V_ChargeDartList_Text Viewer;
    public NotificationCenter Msger;
    public virtual void  Start (){
    }
    
    public virtual void  Set_List_Data (int tag, int num, object ev){
        object data = ev;
        if (!(data is Array)) {
            data = RuntimeServices.Coerce (data, typeof (Array));
        }
        // num is zero-based, so num 0 shows rank "1".
        Viewer.ChargeDartList_Rank.text = RuntimeServices.op_Addition ((num + 1), string.Empty);
        Viewer.ChargeDartList_Name.or_text = RuntimeServices.op_Addition (HxArray.getChildByIndex ((Array) data, 1), string.Empty);
        Viewer.ChargeDartList_Name.fomat_text ();
        string str = null;
        // Tag 1 reads element 2 as a millisecond count for getTimeStr; any other tag shows element
        // 3 as text.
        if (tag == 1) {
            M_ChargeDartList_Text me = this;
            str = me.getTimeStr (RuntimeServices.UnboxDouble (HxArray.getChildByIndex ((Array) data, 2)));
        } else {
            str = RuntimeServices.op_Addition (HxArray.getChildByIndex ((Array) data, 3), string.Empty);
        }
        Viewer.ChargeDartList_Contents.text = str;
    }
    
    /// <summary>
    /// Takes the Hours and Minutes components of the TimeSpan, so whole days are dropped, and pads
    /// each to two digits: 5400000 ms gives 1 h 30 min, shown as "01:30", and 90000000 ms (25 h)
    /// gives Hours 1, shown as "01:00".
    /// </summary>
    private string  getTimeStr (double t){
        int hour = System.TimeSpan.FromMilliseconds (t).Hours;
        int min = System.TimeSpan.FromMilliseconds (t).Minutes;
        string hourStr = null;
        string minStr = null;
        if (hour < 10) {
            hourStr = RuntimeServices.op_Addition ("0", hour);
        } else {
            hourStr = RuntimeServices.op_Addition (string.Empty, hour);
        }
        if (min < 10) {
            minStr = RuntimeServices.op_Addition ("0", min);
        } else {
            minStr = RuntimeServices.op_Addition (string.Empty, min);
        }
        return RuntimeServices.op_Addition (RuntimeServices.op_Addition (hourStr, ":"), minStr);
    }
}
