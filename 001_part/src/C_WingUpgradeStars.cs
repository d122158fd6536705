/*
 * Creates a stars model object under a given parent and wires it to the view's V_Wing component
 * and to a messenger. It also converts loosely typed experience values to ints for the model's
 * rate update. Build must run before setCurrentRate, since that call goes through the model field
 * Build sets.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using haxe.lang;

[Serializable]
public class C_WingUpgradeStars : ControlBase {
    
    private M_WingUpgradeStars @_model;
    
    public C_WingUpgradeStars() {
        unchecked {
        }
    }
    
    public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _view, UnityEngine.Transform _parentObj) {
        unchecked {
            this.@viewer = _view;
            this.@modeler = this.@BuildModelChild("M_WingUpgradeStars", _parentObj);
            NotificationCenter msger = this.@BuildMsger(_perDefinedMsger);
            this.@_model = this.@modeler.GetComponent<M_WingUpgradeStars>();
            this.@_model.@Viewer = this.@viewer.GetComponent<V_Wing>();
            this.@_model.@Msger = msger;
        }
    }
    
    public virtual void setCurrentRate(object Exp, object NextExp) {
        unchecked {
            // Both arguments are unboxed to int through Boo's runtime helper before the model sees
            // them, so a value it cannot convert makes this call throw.
            this.@_model.@setCurrentRate(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Exp), global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(NextExp));
        }
    }
    
    public virtual GameObject BuildModelChild(string _ModelName, UnityEngine.Transform _parentObj) {
        unchecked {
            // The object name is fixed and differs from the component type name passed in, which
            // alone decides the component added.
            GameObject modeler = new GameObject("M_Wing_upgrade_stars");
            modeler.AddComponent(_ModelName);
            modeler.transform.parent = _parentObj;
            return modeler;
        }
    }
}
