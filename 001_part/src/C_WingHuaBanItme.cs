/*
 * Creates a per-item model object under a given parent and links it to the V_WingHuaBanItem
 * component of a view supplied by the caller, and to a messenger. It then forwards a Slip and a
 * dynamic info object to the model. Build must come before SetSlipBack and SetArrObj, because both
 * use the model field it sets.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using haxe.lang;

[Serializable]
public class C_WingHuaBanItme : ControlBase {
    
    private M_WingHuaBanItme @_model;
    
    public C_WingHuaBanItme() {
        unchecked {
        }
    }
    
    public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _view, UnityEngine.Transform parentObj) {
        unchecked {
            this.@viewer = _view;
            this.@modeler = this.@BuildModelChild("M_WingHuaBanItme", parentObj);
            NotificationCenter msger = this.@BuildMsger(_perDefinedMsger);
            this.@_model = this.@modeler.GetComponent<M_WingHuaBanItme>();
            this.@_model.@Viewer = this.@viewer.GetComponent<V_WingHuaBanItem>();
            this.@_model.@Msger = msger;
        }
    }
    
    public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
        unchecked {
            // Every item's model object gets this same name, so items under one parent cannot be
            // told apart by name; the component type comes from _ModelName.
            GameObject modeler = new GameObject("M_wingHuaBanItme");
            modeler.AddComponent(_ModelName);
            modeler.transform.parent = parentObj;
            return modeler;
        }
    }
    
    public virtual void SetSlipBack(Slip _slipBack) {
        unchecked {
            this.@_model.@SetSlipBack(_slipBack);
        }
    }
    
    /// <summary>
    /// The dynamic object goes to the model as is; this class reads none of its fields.
    /// </summary>
    public virtual void SetArrObj(haxe.lang.DynamicObject info) {
        unchecked {
            this.@_model.@SetArrObj(info);
        }
    }
}
