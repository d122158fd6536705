/*
 * Builds and tears down a controller that creates its own view and model objects through the base
 * class helpers. It then wires the model to the view's V_Wing component and to a messenger.
 * Destroy relies on Build having run first, since it goes through the stored model.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using haxe.lang;

[Serializable]
public class C_Wing : ControlBase {
    
    private M_Wing @_model;
    
    public C_Wing() {
        unchecked {
        }
    }
    
    public override void Build(NotificationCenter _perDefinedMsger) {
        unchecked {
            this.@viewer = this.@BuildView("V_Wing", 5);
            this.@name = "M_wing";
            this.@modeler = this.@BuildModel("M_Wing");
            NotificationCenter msger = this.@BuildMsger(_perDefinedMsger);
            // The model is kept in a field so Destroy can reach it later; if Build never ran,
            // Destroy throws on the null field.
            this.@_model = this.@modeler.GetComponent<M_Wing>();
            this.@_model.@Viewer = this.@viewer.GetComponent<V_Wing>();
            this.@_model.@Msger = msger;
        }
    }
    
    public override void Destroy() {
        unchecked {
            this.@_model.@Destroy();
            base.@Destroy();
        }
    }
}
