/*
 * Builds the model side for a view that already exists. A new GameObject under the given transform
 * gets the model component, which is then given the view's component and the messenger.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongInitation:ControlBase
{
    private M_TongInitation _model;
    public C_TongInitation()
    {

    }

    public virtual void Build(NotificationCenter _perDefinedMsger,GameObject _viewer, Transform _parentObj)
    {
        viewer = _viewer;
        name = "M_TongInitation";
        modeler = BuildModelChild("M_TongInitation",_parentObj);//数据模块层
        NotificationCenter msger = BuildMsger(_perDefinedMsger);
        _model = modeler.GetComponent<M_TongInitation>();
        _model.Viewer = viewer.GetComponent<V_TongInitation>();
        _model.Msger = msger;
    }

    /// <summary>
    /// This method is public and virtual, so a subclass can change how the model object is made.
    /// The object name stays fixed whatever _ModelName holds.
    /// </summary>
    public virtual GameObject BuildModelChild(string _ModelName, Transform _parentObj)
    {
        GameObject modelChildObj = new GameObject("M_TongInitation");
        modelChildObj.AddComponent(_ModelName);
        modelChildObj.transform.parent = _parentObj;
        return modelChildObj;
    }

}
