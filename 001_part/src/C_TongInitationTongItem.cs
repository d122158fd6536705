/*
 * Controls one item in a list. Build pairs an existing view with a new model object.
 * SetItemPosition and SetItemInfo forward the position, item data and a drag-back object to that
 * model.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongInitationTongItem:ControlBase
{
    /// <summary>
    /// This field is set by Build. The forwarding methods throw NullReferenceException until Build
    /// has run.
    /// </summary>
    private M_TongInitationTongItem _model;
    public C_TongInitationTongItem()
    {

    }

    public virtual void SetItemPosition(Vector3 _pos)
    {
        _model.SetItemPosition(_pos);
    }

    public virtual void SetItemInfo(haxe.lang.DynamicObject _info, GameObject _dragBack)
    {
        _model.SetItemInfo(_info, _dragBack);
    }

    public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj)
    {
        viewer = _viewer;
        name = "M_TongInitationTongItem";
        modeler = BuildModelChild("M_TongInitationTongItem", _parentObj);//数据模块层
        NotificationCenter msger = BuildMsger(_perDefinedMsger);
        _model = modeler.GetComponent<M_TongInitationTongItem>();
        _model.Viewer = viewer.GetComponent<V_TongInitationTongItem>();
        _model.Msger = msger;
    }

    /// <summary>
    /// The new object always gets the fixed name below. _ModelName only selects which component is
    /// added.
    /// </summary>
    public virtual GameObject BuildModelChild(string _ModelName, Transform _parentObj)
    {
        GameObject modelChildObj = new GameObject("M_TongInitationTongItem");
        modelChildObj.AddComponent(_ModelName);
        modelChildObj.transform.parent = _parentObj;
        return modelChildObj;
    }

}
