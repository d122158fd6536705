/*
 * Creates a friends model object under a given parent and links it to a view the caller already
 * built, handing the model that view's V_Friends component and a messenger made from the one
 * passed in.
 */
using UnityEngine;

[System.Serializable]
public class C_Friends : ControlBase {

	public C_Friends()
	{}
	
	public virtual void
	Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentModel)
	{
		name = "M_Friends";
		viewer = _viewer;

		//root model;
		modeler = BuildModel("M_Friends" , _parentModel);

		//msger
		NotificationCenter msger = BuildMsger(_perDefinedMsger);

		//"Bind.";
		M_Friends m = modeler.GetComponent<M_Friends>();
		m.Viewer = viewer.GetComponent<V_Friends>();
		m.Msger = msger;	
	}
		
	public virtual GameObject
	BuildModel(string _ModelName, Transform _parentModel)
	{
		// The new object is named from the name field, so Build must set name before calling this.
		GameObject m = new GameObject(name);
		m.AddComponent(_ModelName);
		m.transform.parent = _parentModel;
		return m;
	}
}
