/*
 * Creates a model object named M_WingWing under a given parent, then wires it to the V_Wing
 * component of a view supplied by the caller. It also hands the model a messenger built from the
 * predefined one. A null view throws during wiring, and a view lacking V_Wing leaves the model's
 * viewer null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using haxe.lang;

[Serializable]
public class C_WingWing : ControlBase {
    
    private M_WingWing @_model;
    
    public C_WingWing() {
        unchecked {
        }
    }
    
    public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _view, UnityEngine.Transform parentObj) {
        unchecked {
            this.@viewer = _view;
            this.@name = "M_WingWing";
            // The model object must exist with its component before GetComponent below can return
            // it.
            this.@modeler = this.@BuildModelChild("M_WingWing", parentObj);
            NotificationCenter msger = this.@BuildMsger(_perDefinedMsger);
            this.@_model = this.@modeler.GetComponent<M_WingWing>();
            this.@_model.@Viewer = this.@viewer.GetComponent<V_Wing>();
            this.@_model.@Msger = msger;
        }
    }
    
    public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
        unchecked {
            // The object is parented under parentObj right after creation; the component type
            // comes from _ModelName while the name stays fixed.
            GameObject modeler = new GameObject("M_WingWing");
            modeler.AddComponent(_ModelName);
            modeler.transform.parent = parentObj;
            return modeler;
        }
    }
}
