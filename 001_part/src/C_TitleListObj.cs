/*
 * Builds one title-list entry as a view and model pair. The view is instantiated from the prefab
 * that SceneConfig loads and is placed under the view parent. The model is a new GameObject under
 * the model parent. Its component is then linked to the view, to the messenger and, last, to the
 * item data. All arguments arrive as object and are cast inside Build.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TitleListObj:ControlBase
{
	
	/// <summary>
	/// Viewer and Msger are set before Init, so Init runs with both available. If _itemData is not
	/// a DynamicObject, or _initType is not a string, the as-casts pass null to Init.
	/// </summary>
	public virtual void Build(NotificationCenter _perDefinedMsger,object _itemData,object _position,object _modeParent,object _viewParent,object _initType,Slip _slip)
	{
		name = "M_TitleListObj";
		viewer= BuildView("V_TitleListObj",_position,_viewParent as GameObject);
		modeler = BuildModel("M_TitleListObj",_modeParent as GameObject);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_TitleListObj modelTitleListObj = modeler.GetComponent<M_TitleListObj>();
		modelTitleListObj.Viewer = viewer.GetComponent<V_TitleListObj>();
		modelTitleListObj.Msger = msger;
		modelTitleListObj.Init(_itemData as haxe.lang.DynamicObject,_initType as string,_slip);
	}
	
	public virtual GameObject BuildView(string _viewName,object _position, GameObject _parent)
	{
		SceneConfig config = SceneConfig.instance();
		GameObject view = (GameObject)GameObject.Instantiate(config.LoadView(_viewName));
        view.transform.parent = _parent.transform;
        // This is set after parenting, so _position is taken relative to _parent. It must be a
        // boxed Vector3, or the unboxing cast throws.
        view.transform.localPosition = (Vector3)_position ;
		
		return view;
	}
	
	public virtual GameObject BuildModel (string _ModelName, GameObject _parent)
    {
		// The object is named from the name field, which Build sets just before. _ModelName only
		// chooses the component type that is added.
		GameObject modelChildObj = new GameObject(name);
		modelChildObj.AddComponent(_ModelName);
        modelChildObj.transform.parent = _parent.transform;
		return modelChildObj;
    }

}
