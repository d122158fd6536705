/*
 * Holds the item parent plus a drag object and its PageDrag, and Awake only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GroupBuy : ViewBase
{
    public Transform Item_PartentObj;
    public GameObject Page_drag_Obj;
    public PageDrag Page_drag;
    public override void Awake()
    {
        base.Awake();
    }
}
