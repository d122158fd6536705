/*
 * Creates a model object for a single friends entry and links it to a caller-supplied view, giving
 * the model the V_Friends_Item component and a messenger built from the one passed in.
 */
using UnityEngine;

[System.Serializable]
public class C_Friends_Item : ControlBase {

	public C_Friends_Item()
	{}
	
	public virtual void
	Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentModel)
	{
		name = "M_Friends_Item";
		viewer = _viewer;

		//root model;
		modeler = BuildModel("M_Friends_Item" , _parentModel);

		//msger
		NotificationCenter msger = BuildMsger(_perDefinedMsger);

		//"Bind.";
		M_Friends_Item m = modeler.GetComponent<M_Friends_Item>();
		m.Viewer = viewer.GetComponent<V_Friends_Item>();
		m.Msger = msger;	
	}
		
	public virtual GameObject
	BuildModel(string _ModelName, Transform _parentModel)
	{
		GameObject m = new GameObject(name);
		// Adds the component by its type-name string; Build then finds it again with
		// GetComponent<M_Friends_Item>, so the string must match that type name.
		m.AddComponent(_ModelName);
		m.transform.parent = _parentModel;
		return m;
	}
}
