/*
 * Wires an upgrade model object, created under a given parent, to a view supplied by the caller
 * and to a messenger, keeping only a local reference to the model. The name field is assigned
 * twice during Build, so once Build finishes it holds C_Wing_upgrade.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using haxe.lang;

[Serializable]
public class C_WingUpgrade : ControlBase {
    
    public C_WingUpgrade() {
        unchecked {
        }
    }
    
    public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _view, UnityEngine.Transform parentObj) {
        unchecked {
            this.@viewer = _view;
            this.@name = "M_wing_upgrade";
            this.@modeler = this.@BuildModelChild("M_WingUpgrade", parentObj);
            NotificationCenter msger = this.@BuildMsger(_perDefinedMsger);
            // The model is held only in this local, so after Build it can be reached only by
            // looking it up again on modeler.
            M_WingUpgrade _model = this.@modeler.GetComponent<M_WingUpgrade>();
            _model.@Viewer = this.@viewer.GetComponent<V_WingUpgrade>();
            _model.@Msger = msger;
            this.@name = "C_Wing_upgrade";
        }
    }
    
    public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
        unchecked {
            // The object's name is fixed; _ModelName chooses the component type to add, which
            // GetComponent in Build then fetches.
            GameObject modeler = new GameObject("M_WingUpgrade");
            modeler.AddComponent(_ModelName);
            modeler.transform.parent = parentObj;
            return modeler;
        }
    }
}
