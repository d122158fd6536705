/*
 * Wires a model object, created under a given parent, to a view supplied by the caller, then hands
 * the model the caller's string array. The class keeps no model field and defines no Destroy
 * override, so after Build the model is reachable only through modeler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using haxe.lang;

[Serializable]
public class C_WingBtn : ControlBase {
    
    public C_WingBtn() {
        unchecked {
        }
    }
    
    public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _view, UnityEngine.Transform _parentObj, string[] _arrObj) {
        unchecked {
            this.@viewer = _view;
            // The first array entry becomes the model object's name, so an empty array throws
            // IndexOutOfRangeException here before anything is wired.
            this.@modeler = this.@BuildModelChild("M_WingBtn", _arrObj[0], _parentObj);
            NotificationCenter msger = this.@BuildMsger(_perDefinedMsger);
            M_WingBtn _model = this.@modeler.GetComponent<M_WingBtn>();
            _model.@Viewer = this.@viewer.GetComponent<V_WingBtn>();
            _model.@Msger = msger;
            _model.@setArrObj(_arrObj);
        }
    }
    
    public virtual GameObject BuildModelChild(string _modelName, string _controlname, Transform _parentObj) {
        unchecked {
            // The new object takes the control name, and the component is added by its type name
            // string, which must match a component type for the GetComponent call in Build to find
            // it.
            GameObject modeler = new GameObject(_controlname);
            modeler.AddComponent(_modelName);
            modeler.transform.parent = _parentObj;
            return modeler;
        }
    }
}
