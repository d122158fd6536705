/*
 * Controls one dojo member entry. Build links an existing view to a newly created model object.
 * The two public methods pass member data, a drag-back object, a help-button flag and positions
 * through to that model.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongDojoMember : ControlBase
{
    /// <summary>
    /// This field is null until Build runs, so DojoMemberInfoInit and SetPosition must be called
    /// after Build.
    /// </summary>
    private M_TongDojoMember _model;

    public C_TongDojoMember ()
    {
    }

    public virtual void DojoMemberInfoInit(haxe.lang.DynamicObject _data, GameObject _dragBack, bool require_help_btn_light)
    {
        _model.DojoMemberInfoInit(_data, _dragBack, require_help_btn_light);
    }

    public virtual void SetPosition(Vector3 _pos)
    {
        _model.SetPosition(_pos);
    }

    public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj)
    {
        viewer = _viewer;
        modeler = BuildModelChild("M_TongDojoMember", _parentObj);
        NotificationCenter msger = BuildMsger(_perDefinedMsger);
        _model = modeler.GetComponent<M_TongDojoMember>();
        _model.Viewer = viewer.GetComponent<V_TongDojoMember>();
        _model.Msger = msger;
    }

    private GameObject BuildModelChild (string _ModelName, Transform _parentObj)
    {
        GameObject modelChildObj = new GameObject("M_TongDojoMember");
        modelChildObj.AddComponent(_ModelName);
        modelChildObj.transform.parent = _parentObj;
        return modelChildObj;
    }
}
