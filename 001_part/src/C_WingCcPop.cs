/*
 * Builds a controller whose view and model come from the base class helpers, then forwards Show
 * and SetInfo calls straight to the model. Build must be called before either forwarding method,
 * since both go through the model field that Build fills; calling them earlier throws on the null
 * field.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using haxe.lang;

[Serializable]
public class C_WingCcPop : ControlBase {
    
    private M_WingCcPop @_model;
    
    public C_WingCcPop() {
        unchecked {
        }
    }
    
    public override void Build(NotificationCenter _perDefinedMsger) {
        unchecked {
            this.@viewer = this.@BuildView("V_WingCcPop", 3);
            this.@name = "M_WingCcPop";
            this.@modeler = this.@BuildModel("M_WingCcPop");
            NotificationCenter msger = this.@BuildMsger(_perDefinedMsger);
            this.@_model = this.@modeler.GetComponent<M_WingCcPop>();
            this.@_model.@Viewer = this.@viewer.GetComponent<V_WingCcPop>();
            this.@_model.@Msger = msger;
        }
    }
    
    public virtual void Show() {
        unchecked {
            this.@_model.@Show();
        }
    }
    
    public virtual void SetInfo(string _exp, bool _flag) {
        unchecked {
            // Passes the arguments through unchanged, so any handling of _exp and _flag happens in
            // the model.
            this.@_model.@SetInfo(_exp, _flag);
        }
    }
}
