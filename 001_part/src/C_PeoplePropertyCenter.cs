/*
 * Wires an existing viewer, a new model object under the given parent and a message center into
 * the model component, then initialises it and passes it the data.
 */
using UnityEngine;

[System.Serializable]
public class C_PeoplePropertyCenter : ControlBase {
    public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, object _data, object _parent) {
		name="M_PeoplePropertyCenter";
		viewer=_viewer;
		// A parent that is not already a Transform is coerced to one first.
		modeler=BuildModel("M_PeoplePropertyCenter",(_parent is Transform?_parent:Boo.Lang.Runtime.RuntimeServices.Coerce(_parent, typeof(Transform))) as Transform);
		NotificationCenter localMsger=BuildMsger(_perDefinedMsger);
		M_PeoplePropertyCenter controller=modeler.GetComponent<M_PeoplePropertyCenter>();
		controller.Viewer=viewer.GetComponent<V_PeopleProperty>();
		controller.Msger=localMsger;
		controller.Init();
		controller.setData(_data);
    }
    
	public virtual GameObject BuildModel(string _modelName,Transform _parent){
		// The object takes the name field set in Build, while _modelName only selects the
		// component type added.
		GameObject go = new GameObject(name);
		go.AddComponent(_modelName);
		go.transform.parent=_parent;
		return go;
	}
}
