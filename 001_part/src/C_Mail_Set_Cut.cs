/*
 * Attaches a mail cut-setting model to an existing mail view. Build creates the model as a child
 * of parentObj and wires it to the view's V_Mail component and a messenger. initCutSet later hands
 * the model the mail data and two lists. Build must run before initCutSet or Destroy, since both
 * use _model.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using Boo.Lang;
using haxe.lang;

[System.Serializable]
public class C_Mail_Set_Cut : ControlBase {

	private M_Mail_Set_Cut _model;
	
	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		GameObject _view,
		Transform parentObj
	) {
		this.viewer = _view;
		this.modeler = this.BuildModelChild("M_Mail_Set_Cut",  parentObj);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_Mail_Set_Cut>();
		this._model.Viewer = this.viewer.GetComponent<V_Mail>();
		this._model.Msger= msger;
	}
	
	public virtual GameObject BuildModelChild ( 
		string _ModelName, 
		Transform parentObj
	) {
		GameObject gameObj = new GameObject("M_Mail_Set_Cut"); //创建一个Model
		gameObj.AddComponent(_ModelName); //绑定脚本
		gameObj.transform.parent = parentObj;
		return gameObj;
	}
	
	public virtual void initCutSet (object arrObj, ArrayList mail, ArrayList Ctr) {
		object mailData = arrObj;
		// Values that are not already DynamicObject are converted through the Boo runtime's
		// Coerce.
		if (!(mailData is DynamicObject)) {
			mailData = RuntimeServices.Coerce(mailData, typeof(DynamicObject));
		}
		this._model.SetMail(((DynamicObject) (mailData)), mail, Ctr);
	}
	
	public override void Destroy () {
		// Destruction is deferred to the end of the frame, so _model can still run Mail_Destroy.
		Object.Destroy(this.modeler);
		Object.Destroy(this.viewer);
		this._model.Mail_Destroy();
	}
}
