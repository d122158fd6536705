/*
 * Builds the model side of a page whose view already exists. A model object made under the given
 * transform is handed the view's component and the messenger.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongPage1:ControlBase
{
    public C_TongPage1()
    {

    }

    public virtual void Build(NotificationCenter _perDefinedMsger,GameObject _viewer, Transform _parentObj)
    {
        viewer = _viewer;
        name = "M_TongPage1";
        modeler = BuildModelChild("M_TongPage1", _parentObj);//数据模块层
        NotificationCenter msger = BuildMsger(_perDefinedMsger);
        M_TongPage1 model = modeler.GetComponent<M_TongPage1>();
        model.Viewer = viewer.GetComponent<V_TongPage1>();
        model.Msger = msger;
    }

    /// <summary>
    /// This method is virtual, so a subclass may override how the model is made. The created
    /// object's name stays fixed regardless of _ModelName.
    /// </summary>
    public virtual GameObject BuildModelChild(string _ModelName, Transform _parentObj)
    {
        GameObject modelChildObj = new GameObject("M_TongPage1");
        modelChildObj.AddComponent(_ModelName);
        modelChildObj.transform.parent = _parentObj;
        return modelChildObj;
    }

}
