/*
 * Views index their inspector-filled Map array by each entry's Name into HashMap during Awake, so
 * lookups by name work from then on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Reflect = Reflect_ComponentLib_;
using UnityScript.Lang;

[Serializable]
public class ViewBase : MonoBehaviour {

	public ObjGameObject[] Map;

	public System.Collections.Generic.Dictionary<string, ObjGameObject> HashMap;

	public ViewBase() {
	}

	public virtual void Awake() {
		ViewBase self = this;
		self.initHashMap();
	}

	private void initHashMap() {
		this.HashMap = new System.Collections.Generic.Dictionary<string, ObjGameObject>();
		// Dictionary.Add throws on a repeated Name, so every name in Map must be unique.
		for (int i = 0; i < ((System.Array)(this.Map)).Length; i++) {
			this.HashMap.Add( this.Map[i].Name , this.Map[i] );
		}
	}

}
