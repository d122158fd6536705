using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Where screens are built in the scene: views go under Layer[1] to Layer[9] (the number each
/// BuildView asks for), models under Layout["Model"], and LoadView gives a view's template by name.
/// Made on first use in each scene; it goes with the scene, and so do the screens under it.
/// </summary>
[Serializable]
public class SceneConfig : MonoBehaviour
{
	public Transform[] Layer;

	public Dictionary<string, Transform> Layout;

	private static SceneConfig config;

	public static SceneConfig instance() {
		if (config == null) {
			GameObject configObj = new GameObject( "SceneConfig" );
			config = (SceneConfig)configObj.AddComponent( typeof(SceneConfig) );
		}
		return config;
	}

	public virtual void Awake() {
		this.Layer = new Transform[10];
		for (int i = 0; i < this.Layer.Length; i++) {
			this.Layer[i] = this.BuildChild( "Layer" + i );
		}
		this.Layout = new Dictionary<string, Transform>();
		this.Layout.Add( "Model" , this.BuildChild( "Model" ) );
	}

	private Transform BuildChild( string _name ) {
		Transform child = new GameObject( _name ).transform;
		child.parent = this.transform;
		return child;
	}

	/// <summary>
	/// The view's template (prefab) from Resources; callers Instantiate it.
	/// </summary>
	public virtual UnityEngine.Object LoadView( string _ViewName ) {
		return Resources.Load( _ViewName );
	}

}
