/*
 * Creates a view under the given parent, a model object and a message center, then links them in
 * the model component and initialises it without passing any data.
 */
using UnityEngine;

[System.Serializable]
public class C_PeoplePropertyIconContainer:ControlBase{
	public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewParent){
		name="M_PeoplePropertyIconContainer";
		viewer=BuildView("V_PeoplePropertyIconContainer",5);
		viewer.transform.parent=_viewParent.transform;
		modeler=base.BuildModel("M_PeoplePropertyIconContainer");
		NotificationCenter localMsger=base.BuildMsger(_perDefinedMsger);
		M_PeoplePropertyIconContainer controller=modeler.GetComponent<M_PeoplePropertyIconContainer>();
		controller.Viewer=viewer.GetComponent<V_PeoplePropertyIconContainer>();
		// Viewer and Msger are both assigned before Init runs.
		controller.Msger=localMsger;
		controller.Init();
	}
}
