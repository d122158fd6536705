/*
 * Creates a model object named M_WingCc under a given parent, attaches it to a view supplied by
 * the caller, and on Destroy tears down the model before the base teardown. The view passed in
 * must carry a V_Wing component, since that is what the model receives as its viewer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using haxe.lang;

[Serializable]
public class C_WingCc : ControlBase {
    
    private M_WingCc @_model;
    
    public C_WingCc() {
        unchecked {
        }
    }
    
    public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _view, UnityEngine.Transform parentObj) {
        unchecked {
            this.@viewer = _view;
            this.@name = "M_WingCc";
            // This class's own BuildModelChild is used, so the object is parented under parentObj;
            // a null parentObj leaves it at the scene root.
            this.@modeler = this.@BuildModelChild("M_WingCc", parentObj);
            NotificationCenter msger = this.@BuildMsger(_perDefinedMsger);
            this.@_model = this.@modeler.GetComponent<M_WingCc>();
            this.@_model.@Viewer = this.@viewer.GetComponent<V_Wing>();
            this.@_model.@Msger = msger;
        }
    }
    
    public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
        unchecked {
            // The object name is fixed, so _ModelName only picks which component type to add.
            GameObject modeler = new GameObject("M_WingCc");
            modeler.AddComponent(_ModelName);
            modeler.transform.parent = parentObj;
            return modeler;
        }
    }
    
    public override void Destroy() {
        unchecked {
            // Needs Build to have run; otherwise _model is null and this throws before the base
            // teardown is reached.
            this.@_model.@Destroy();
            base.@Destroy();
        }
    }
}
