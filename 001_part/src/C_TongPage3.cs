/*
 * Builds one page. The view prefab is instantiated under the caller's view parent, and the model
 * object is made under a separate transform. The model then receives the view's component and the
 * messenger. The two objects live in different hierarchies and are linked only through the model's
 * fields.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongPage3:ControlBase
{
	public C_TongPage3()
	{
	}
    public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _parentViewObj, Transform _parentObj)
    {
        viewer = BuildViewChild("V_TongPageWuhon", _parentViewObj);
        name = "M_TongPage3";
        modeler = BuildModelChild("M_TongPage3", _parentObj);//数据模块层
        NotificationCenter msger = BuildMsger(_perDefinedMsger);
        M_TongPage3 model = modeler.GetComponent<M_TongPage3>();
        model.Viewer = viewer.GetComponent<V_TongPage3>();
        model.Msger = msger;
    }
	
	public virtual GameObject BuildModelChild(string _ModelName, Transform _parentObj)
    {
		GameObject modelChildObj = new GameObject("M_TongPage3");
		modelChildObj.AddComponent(_ModelName);
        modelChildObj.transform.parent = _parentObj;
		return modelChildObj;
    }
	
	private GameObject BuildViewChild(string _ViewName, GameObject _parentViewObj)
    {
		SceneConfig config = SceneConfig.instance();
		GameObject view = (GameObject)GameObject.Instantiate(config.LoadView(_ViewName));
        view.transform.parent = _parentViewObj.transform;
		// Because this is done after reparenting, setZ is applied to the local position under
		// _parentViewObj rather than to the world position.
		view.transform.localPosition = view.transform.localPosition.setZ(0);
		
		return view;
    }

}
