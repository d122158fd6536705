/*
 * Lights a row of ten star objects to show experience progress. It does this each time a
 * set_currentRate notification carrying Exp and NextExp fields arrives on Msger. A lit star gets
 * local z 1.1, and an unlit star is moved to world z -1100.
 */
using System;
using haxe.lang;

[Serializable]
public class M_WingUpgradeStars : global::UnityEngine.MonoBehaviour {
	public M_WingUpgradeStars() {
	}
	
	public global::ViewBase Viewer = default(global::ViewBase);
	
	public global::NotificationCenter Msger = default(global::NotificationCenter);
	
	private string btnName = default(string);
	
	public virtual void Start() {
		this.AddEventListeners();
	}
	
	public virtual void AddEventListeners() {
		this.Msger.AddObserver(((object)(this)), "set_currentRate");
	}
	
	public virtual void set_currentRate(global::Notification e) {
		// Both fields are unboxed as Int32 from e.data.
		this.setCurrentRate(((int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(e.data, ((string)("Exp")))))), ((int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(e.data, ((string)("NextExp")))))));
	}
	
	public virtual void setCurrentRate(int Exp, int NextExp) {
		// Same rule as the upgrade panel: NextExp must be at least 10. Star i is lit when i <= Exp
		// / (NextExp / 10). The HashMap must hold the keys "star1" to "star10".
		int x = ((int)(Exp / (NextExp / 10)));
		{
			// Exp 700 and NextExp 1000 give x = 7, so stars 1 to 7 are lit and stars 8 to 10 are
			// moved away.
			int _g1 = 1;
			int _g = 11;
			while (_g1 < _g) {
				int i = _g1++;
				if (i <= x) {
					float scaleIndex = 1.1f;
					// The key is built as text, so i = 3 looks up "star3".
					global::UnityEngine.Vector3 tmp_localPosition = this.Viewer.HashMap[Boo.Lang.Runtime.RuntimeServices.op_Addition("star", ((object)(i)))].GameObj.transform.localPosition;
					tmp_localPosition.z = scaleIndex;
					this.Viewer.HashMap[Boo.Lang.Runtime.RuntimeServices.op_Addition("star", ((object)(i)))].GameObj.transform.localPosition = tmp_localPosition;
				} else {
					int scaleIndex1 = -1100;
					global::UnityEngine.Vector3 tmp_position = this.Viewer.HashMap[Boo.Lang.Runtime.RuntimeServices.op_Addition("star", ((object)(i)))].GameObj.transform.position;
					tmp_position.z = ((float)(scaleIndex1));
					this.Viewer.HashMap[Boo.Lang.Runtime.RuntimeServices.op_Addition("star", ((object)(i)))].GameObj.transform.position = tmp_position;
				}
			}
		}
	}
}
