/*
 * Builds the model half of a mail-message entry on an existing mail view. A new child of parentObj
 * carries the model component, which gets the view's V_Mail component and a messenger, and then
 * the entry's data and index. Destroy removes both objects and then lets the model clean up.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_Mail_Message_Button_Down_RT : ControlBase {

	private M_Mail_Message_Button_Down_RT _model;
	
	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		GameObject _view,
		object arrObj,
		int index,
		GameObject Parent,
		Transform parentObj
	) {
		this.viewer = _view;
		this.name = "M_Mail_Message_Button_Down_RT";
		this.modeler = this.BuildModelChild("M_Mail_Message_Button_Down_RT",  parentObj);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_Mail_Message_Button_Down_RT>();
		this._model.Viewer = this.viewer.GetComponent<V_Mail>();
		this._model.Msger= msger;
		object mailData = arrObj;
		// A value that is not already a DynamicObject is converted by the Boo runtime's Coerce
		// before the cast. A value that already is one passes through unchanged.
		if (!(mailData is DynamicObject)) {
			mailData = RuntimeServices.Coerce(mailData, typeof(DynamicObject));
		}
		// This runs only after Viewer and Msger are assigned, so the model is fully wired when it
		// receives the data.
		this._model.HxMailAccept_Num(((DynamicObject) (mailData)), Parent);
		this._model.setIndex(index);
	}
	
	public virtual GameObject BuildModelChild ( 
		string _ModelName, 
		Transform parentObj
	) {
		// The object name is fixed here, while the component type comes from _ModelName.
		GameObject gameObj = new GameObject("M_Mail_Message_Button_Down_RT"); //创建一个Model
		gameObj.AddComponent(_ModelName); //绑定脚本
		gameObj.transform.parent = parentObj;
		return gameObj;
	}
	
	public override void Destroy () {
		// Unity defers Object.Destroy to the end of the frame, so _model can still run
		// Mail_Destroy afterwards.
		Object.Destroy(this.modeler);
		Object.Destroy(this.viewer);
		this._model.Mail_Destroy();
	}
}
