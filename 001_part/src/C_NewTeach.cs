/*
 * Places a tutorial overlay inside whichever screen a string key names, without building a
 * messenger. The key picks both parents. Null or empty uses the default BuildView and BuildModel.
 * The two DownMenuSlipBg keys go under V_GameMenu(Clone) and M_GameMenu. "MissionList" goes under
 * V_Mission(Clone) and M_Mission. Any other key K goes under V_K(Clone) and M_K. If either parent
 * is not found, Build stops before wiring the model.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using haxe.lang;

[System.Serializable]
public class C_NewTeach : ControlBase {
    public virtual void Build(string _perDefinedMsger) {
		C_NewTeach _me = this;
		this.name = "M_NewTeach";
		if (_perDefinedMsger!=null) {
			if ((Extensions.get_length(_perDefinedMsger)!=0)) {
				if ((_perDefinedMsger.Equals("DownMenuSlipBg_V2") || _perDefinedMsger.Equals("DownMenuSlipBg_V"))) {
					// For example, "DownMenuSlipBg_V" gives the path
					// "V_GameMenu(Clone)/DownMenuSlipBg_V", so the overlay sits on that child of
					// the menu view.
					this.viewer = _me.BuildViewChild("V_NewTeach", RuntimeServices.op_Addition("V_GameMenu(Clone)/", _perDefinedMsger));
				}else {
					if(_perDefinedMsger == "MissionList")
					{
						viewer = _me.BuildViewChild("V_NewTeach", "V_Mission(Clone)");
						// The notification is posted before the view is checked, so it goes out
						// even when no V_Mission(Clone) was found.
						NotificationCenter.DefaultCenter().PostNotification(this, "Receive_Open_Misson", "MissionList");
						if (viewer != null) {
							int y2 =  0;
							Vector3 pos2 = viewer.transform.localPosition;
							pos2.y = RuntimeServices.UnboxSingle(y2);
							viewer.transform.localPosition = pos2;
						}
					}
					else
						this.viewer = _me.BuildViewChild("V_NewTeach", RuntimeServices.op_Addition(RuntimeServices.op_Addition("V_",_perDefinedMsger),"(Clone)"));
					
					// These keys override the z of 7 set in BuildViewChild. For "TattooBag" it
					// becomes 24 here and then 25 just below.
					if(viewer != null && ((_perDefinedMsger=="GatherBattleArray")||(_perDefinedMsger=="BeforeBattlePrepare")||(_perDefinedMsger=="TattooBag"))){
						int z2 =  24;
						Vector3 pos3 = viewer.transform.localPosition;
						pos3.z = RuntimeServices.UnboxSingle(z2);
						viewer.transform.localPosition = pos3;
					}
					if(viewer != null && (_perDefinedMsger=="TattooBag")){
						int z =  25;
						Vector3 pos = viewer.transform.localPosition;
						pos.z = RuntimeServices.UnboxSingle(z);
						viewer.transform.localPosition = pos;
					}
				}
			}else if ((Extensions.get_length(_perDefinedMsger)==0)) {
				this.viewer = this.BuildView("V_NewTeach", RuntimeServices.UnboxInt32(1));
			}
		}else {
			this.viewer = this.BuildView("V_NewTeach", RuntimeServices.UnboxInt32(1));
		}
		if (_perDefinedMsger!=null) {
			if ((Extensions.get_length(_perDefinedMsger)!=0)) {
				if ((_perDefinedMsger.Equals("DownMenuSlipBg_V2") || _perDefinedMsger.Equals("DownMenuSlipBg_V"))) {
					this.modeler = _me.BuildModelChild("M_NewTeach", "M_GameMenu");
				}else {
					if(_perDefinedMsger == "MissionList")
						this.modeler = _me.BuildModelChild("M_NewTeach", "M_Mission");
					else
						this.modeler = _me.BuildModelChild("M_NewTeach", RuntimeServices.op_Addition("M_",_perDefinedMsger));
					
				}
			}else if ((Extensions.get_length(_perDefinedMsger)==0)) {
				this.modeler = this.BuildModel("M_NewTeach");
			}
		}else {
			this.modeler = this.BuildModel("M_NewTeach");
		}
		// Either side is null when its parent was missing. The other object is left as built, and
		// Destroy checks each one.
		if (((this.modeler==null) || (this.viewer==null))) {
			return;
		}
		M_NewTeach _model = this.modeler.GetComponent<M_NewTeach>();
		_model.Viewer = this.viewer.GetComponent<V_NewTeach>();
		_model.ScriptAutoFixScreen = this.viewer.GetComponent<AutoFixScreen>();
	}
	
	private GameObject BuildViewChild ( string _ViewName, string _parentObj ) {
		Transform parent = null;
		GameObject find_obj_t = GameObject.Find(_parentObj);
		if ((find_obj_t==null)) {
			// When GameObject.Find misses, this tries "L1/<name>" through "L9/<name>" under
			// V_NewTeach.Root and takes the first match. If none matches, it returns null.
			for (int i = 1; (i<10); i = (RuntimeServices.UnboxInt32(i) + 1)) {
				parent = V_NewTeach.Root.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("L", i), "/"), _parentObj));
				if ((parent!=null)) {
					break;
				}
			}
			if ((parent==null)) {
				return null;
			}
		}
		SceneConfig scene = SceneConfig.instance();
		GameObject gameObj = ((GameObject) (Object.Instantiate(scene.LoadView(_ViewName))) //从SceneConfig当中创建一个View
			);
		if ((find_obj_t==null)) {
			gameObj.transform.parent = parent;
		}else {
			gameObj.transform.parent = find_obj_t.transform;
		}
		// Every overlay built here starts at local z 7 under its parent.
		int z = RuntimeServices.UnboxInt32(7);
		Vector3 pos2 = gameObj.transform.localPosition;
		pos2.z = RuntimeServices.UnboxSingle(z);
		gameObj.transform.localPosition = pos2;
		return gameObj;
	}
	
	private GameObject BuildModelChild ( string _ModelName, string _parentObj ) {
		GameObject find_obj_t = GameObject.Find(_parentObj);
		// With no parent there is no model, and Build then returns before wiring.
		if ((find_obj_t==null)) {
			return null;
		}
		GameObject gameObj = new GameObject (_ModelName); //创建一个Model
		gameObj.AddComponent (_ModelName); //绑定脚本
		gameObj.transform.parent = find_obj_t.transform;
		return gameObj;
	}
	
	public override void Destroy () {
		// Each object is checked for null because Build may leave viewer or modeler unset.
		if ((this.modeler!=null)) {
			Object.Destroy(this.modeler);
		}
		if ((this.viewer!=null)) {
			Object.Destroy(this.viewer);
		}
	}
}
