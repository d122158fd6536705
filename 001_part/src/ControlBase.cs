/*
 * Base controller that instantiates a view prefab under a scene layer, creates a model GameObject
 * with a component added by name, and creates a NotificationCenter messenger. It then links them
 * through the model's Viewer and Msger. Subclasses keep this order, because BuildMsger parents
 * under modeler.
 */
using UnityEngine;
using System;

[Serializable]
public class ControlBase
{
	public string name = "TestControl";

	public GameObject viewer;

	public GameObject modeler;

	public ControlBase() {
		this.name = "TestControl";
	}

	public virtual void Destroy() {
		UnityEngine.Object.Destroy( this.modeler );
		UnityEngine.Object.Destroy( this.viewer );
	}

	/// <summary>
	/// The parameterless form builds with a fresh private messenger.
	/// </summary>
	public virtual void Build() {
		this.Build( null );
	}

	public virtual void Build( NotificationCenter _perDefinedMsger ) {
		this.viewer = this.BuildView( "GameObject" , 1 );
		this.modeler = this.BuildModel( "Model" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		Model model = this.modeler.GetComponent<Model>();
		model.Viewer = (ViewBase)this.viewer.GetComponent<ViewBase>();
		model.Msger = msger;
	}

	public virtual GameObject BuildView( string _ViewName , int _Layer ) {
		SceneConfig sceneConfig = SceneConfig.instance();
		GameObject viewer = (GameObject)UnityEngine.Object.Instantiate( sceneConfig.LoadView( _ViewName ) );
		// Layer is indexed by _Layer, so it must name an existing scene layer. Only the local z is
		// then reset to 0.
		viewer.transform.parent = sceneConfig.Layer[_Layer];
		Vector3 vectorPos = viewer.transform.localPosition;
		vectorPos.z= 0;
		viewer.transform.localPosition = vectorPos;
		return viewer;
	}

	public virtual GameObject BuildModel( string _ModelName ) {
		SceneConfig sceneConfig = SceneConfig.instance();
		GameObject modeler = new GameObject( this.name );
		// The model component type is resolved from its string name at runtime.
		modeler.AddComponent( _ModelName );
		modeler.transform.parent = sceneConfig.Layout["Model"];
		return modeler;
	}

	public virtual NotificationCenter BuildMsger( NotificationCenter _perDefinedMsger ) {
		GameObject msggerObj = new GameObject( "Msg" );
		NotificationCenter msger = null;
		// A Msg child is always created. It holds a new NotificationCenter only when no shared one
		// was passed, and it is destroyed along with modeler.
		if (_perDefinedMsger == null) {
			msger = (NotificationCenter)msggerObj.AddComponent( typeof(NotificationCenter) );
		}
		else {
			msger = _perDefinedMsger;
		}
		msggerObj.transform.parent = this.modeler.transform;
		return msger;
	}

	public virtual void SetViewerActive( bool _active ) {
		this.viewer.SetActive( _active );
	}

}
