using System;
using haxe.lang;

/// <summary>
/// Controller for one entry in the wing list. Every entry shares the same Msger, so each broadcast
/// it handles reaches all entries at once.
/// </summary>
[Serializable]
public class M_WingHuaBanItme : global::UnityEngine.MonoBehaviour {
	public M_WingHuaBanItme() {
	}
	
	public global::V_WingHuaBanItem Viewer = default(global::V_WingHuaBanItem);
	
	public global::NotificationCenter Msger = default(global::NotificationCenter);
	
	private global::Slip slipBack = default(global::Slip);
	
	private string wingId = default(string);
	
	public virtual void Start() {
		this.AddEventListeners();
	}
	
	/// <summary>
	/// Must be set before any button is released, because on_release reads slipBack
	/// unconditionally.
	/// </summary>
	public virtual void SetSlipBack(global::Slip _slipBack) {
		this.slipBack = _slipBack;
	}
	
	public virtual void AddEventListeners() {
		this.Msger.AddObserver(((object)(this)), "WingHuaBanItme_Wingselected");
		this.Viewer.CcBtn.AddObserver(((object)(this)), "on_release");
		this.Viewer.UpgradeBtn.AddObserver(((object)(this)), "on_release");
		this.Viewer.HuaBanBtn.AddObserver(((object)(this)), "on_release");
		this.Msger.AddObserver(((object)(this)), "set_wingHuaBanItme_info");
	}
	
	/// <summary>
	/// Presses are ignored while the back panel is sliding. Each branch tells the sibling entries
	/// about the selection before it switches the panel mode.
	/// </summary>
	public virtual void on_release(global::Notification e) {
		if (!this.slipBack.back_is_sliping()) {
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, ((global::UnityEngine.Component)(this.Viewer.CcBtn)).gameObject)) {
				this.Msger.PostNotification(((object)(this)), "WingHuaBanItme_Wingselected", ((object)(((global::UnityEngine.Component)(this.Viewer.HuaBanBtn)).gameObject)));
				this.Msger.PostNotification(((object)(this)), "set_Btn_status", ((object)("btn3")));
				this.Msger.PostNotification(((object)(this)), "on_HxWing_switch_show", ((object)("Inherit")));
				this.Msger.PostNotification(((object)(this)), "set_zhujue_show_hide", ((object)("hide")));
			} else {
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, ((global::UnityEngine.Component)(this.Viewer.UpgradeBtn)).gameObject)) {
					this.Msger.PostNotification(((object)(this)), "WingHuaBanItme_Wingselected", ((object)(((global::UnityEngine.Component)(this.Viewer.HuaBanBtn)).gameObject)));
					// Goes to the default center rather than Msger, so it reaches listeners
					// outside this screen.
					this.sendMessage(null, ((string)("Upgrade")));
					// Posted after the selection broadcast so the upgrade panel holds this entry's
					// wing id when it opens in Upgrade mode.
					this.Msger.PostNotification(((object)(this)), "set_selectId", ((object)(this.wingId)));
					this.Msger.PostNotification(((object)(this)), "set_Btn_status", ((object)("btn2")));
					this.Msger.PostNotification(((object)(this)), "on_HxWing_switch_show", ((object)("Upgrade")));
					this.Msger.PostNotification(((object)(this)), "set_zhujue_show_hide", ((object)("show")));
				} else {
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(((global::UnityEngine.Component)(this.Viewer.HuaBanBtn)).gameObject, e.data)) {
						this.Msger.PostNotification(((object)(this)), "WingHuaBanItme_Wingselected", e.data);
					}
				}
			}
		}
	}
	
	public virtual void sendMessage(object param, string ThingsName) {
		global::haxe.lang.DynamicObject sendInfo = new global::haxe.lang.DynamicObject( );
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventType")), ((object)("click")));
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventNode")), ((object)("Sobriquet")));
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventFrom")), ((object)("UISobriquet")));
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventThingsName")), ((object)(ThingsName)));
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventParam")), ((object)(param)));
		global::NotificationCenter.DefaultCenter().PostNotification(((object)(this)), "main_on_event", ((object)(sendInfo)));
	}
	
	/// <summary>
	/// Every entry receives this broadcast and compares the data with its own Viewer object. Only
	/// the match shows its marker and publishes its wing id. All the others hide theirs.
	/// </summary>
	public virtual void WingHuaBanItme_Wingselected(global::Notification e) {
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, ((object)(((global::UnityEngine.Component)(this.Viewer)).gameObject)))) {
			int scaleIndex = 1;
			global::UnityEngine.Vector3 tmp_position = this.Viewer.WingselectedObj.localPosition;
			// Showing sets local z to 1, but hiding sets world z to -1100. The two paths use
			// different spaces, so change them together.
			tmp_position.z = ((float)(scaleIndex));
			this.Viewer.WingselectedObj.localPosition = tmp_position;
			this.Msger.PostNotification(((object)(this)), "set_selectId", ((object)(this.wingId)));
		} else {
			int scaleIndex1 = -1100;
			global::UnityEngine.Vector3 tmp_position1 = this.Viewer.WingselectedObj.position;
			tmp_position1.z = ((float)(scaleIndex1));
			this.Viewer.WingselectedObj.position = tmp_position1;
		}
	}
	
	/// <summary>
	/// Any entry listening on this Msger applies the same data to itself.
	/// </summary>
	public virtual void set_wingHuaBanItme_info(global::Notification e) {
		global::M_WingHuaBanItme arg = ((global::M_WingHuaBanItme)(this));
		object arg1 = e.data;
		arg.setWingHuaBanItmeInfo(arg1);
	}
	
	/// <summary>
	/// A null item is skipped, so the entry keeps whatever it showed before.
	/// </summary>
	public virtual void SetArrObj(object arrObj) {
		global::M_WingHuaBanItme _gthis = ((global::M_WingHuaBanItme)(this));
		if (!(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(null, arrObj))) {
			_gthis.setWingHuaBanItmeInfo(arrObj);
		}
	}
	
	/// <summary>
	/// Expects fields Id, State (0, 1 or 2), Point.X and Point.Y as sprite coordinates, Name, Level
	/// and Conditions. State values other than 0, 1 and 2 leave the layout from the previous call.
	/// </summary>
	private void setWingHuaBanItmeInfo(object getItemInfo) {
		global::M_WingHuaBanItme _gthis = ((global::M_WingHuaBanItme)(this));
		object _this_field;
		_this_field = global::Reflect.field(getItemInfo, ((string)("Id")));
		if (!(_this_field is string)) {
			_this_field = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field, typeof(string));
		}
		_gthis.wingId = ((string)(_this_field));
		int item = ((int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(getItemInfo, ((string)("State"))))));
		this.Viewer.BmpSpriteMeshUV.SpriteX = ((float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(getItemInfo, ((string)("Point"))), ((string)("X"))))));
		this.Viewer.BmpSpriteMeshUV.SpriteY = ((float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(getItemInfo, ((string)("Point"))), ((string)("Y"))))));
		// Called after both coordinates are set so the mesh picks up the new pair together.
		this.Viewer.BmpSpriteMeshUV.set_mesh_uv();
		// State 0 brings the unopened marker to Un0penedPoint and sets both buttons to x = 10.
		// States 1 and 2 do the reverse. Whichever element does not apply gets x = 10.
		if (item == 0) {
			float scaleIndex = ((float)(this.Viewer.Un0penedPoint.localPosition.x));
			global::UnityEngine.Vector3 tmp_position = this.Viewer.UnopenedObj.localPosition;
			tmp_position.x = scaleIndex;
			this.Viewer.UnopenedObj.localPosition = tmp_position;
			int scaleIndex1 = 10;
			global::UnityEngine.Vector3 tmp_position1 = ((global::UnityEngine.Component)(this.Viewer.CcBtn)).transform.localPosition;
			tmp_position1.x = ((float)(scaleIndex1));
			((global::UnityEngine.Component)(this.Viewer.CcBtn)).transform.localPosition = tmp_position1;
			int scaleIndex2 = 10;
			global::UnityEngine.Vector3 tmp_position2 = ((global::UnityEngine.Component)(this.Viewer.UpgradeBtn)).transform.localPosition;
			tmp_position2.x = ((float)(scaleIndex2));
			((global::UnityEngine.Component)(this.Viewer.UpgradeBtn)).transform.localPosition = tmp_position2;
			this.Viewer.ActivedObj.renderer.enabled = false;
		} else {
			if (item == 1) {
				int scaleIndex3 = 10;
				global::UnityEngine.Vector3 tmp_position3 = this.Viewer.UnopenedObj.localPosition;
				tmp_position3.x = ((float)(scaleIndex3));
				this.Viewer.UnopenedObj.localPosition = tmp_position3;
				float scaleIndex4 = ((float)(this.Viewer.OpenedPoint.localPosition.x));
				global::UnityEngine.Vector3 tmp_position4 = ((global::UnityEngine.Component)(this.Viewer.CcBtn)).transform.localPosition;
				tmp_position4.x = scaleIndex4;
				((global::UnityEngine.Component)(this.Viewer.CcBtn)).transform.localPosition = tmp_position4;
				float scaleIndex5 = ((float)(this.Viewer.OpenedPoint.localPosition.x));
				global::UnityEngine.Vector3 tmp_position5 = ((global::UnityEngine.Component)(this.Viewer.UpgradeBtn)).transform.localPosition;
				tmp_position5.x = scaleIndex5;
				((global::UnityEngine.Component)(this.Viewer.UpgradeBtn)).transform.localPosition = tmp_position5;
				this.Viewer.ActivedObj.renderer.enabled = false;
			} else {
				if (item == 2) {
					int scaleIndex6 = 10;
					global::UnityEngine.Vector3 tmp_position6 = this.Viewer.UnopenedObj.localPosition;
					tmp_position6.x = ((float)(scaleIndex6));
					this.Viewer.UnopenedObj.localPosition = tmp_position6;
					float scaleIndex7 = ((float)(this.Viewer.OpenedPoint.localPosition.x));
					global::UnityEngine.Vector3 tmp_position7 = ((global::UnityEngine.Component)(this.Viewer.CcBtn)).transform.localPosition;
					tmp_position7.x = scaleIndex7;
					((global::UnityEngine.Component)(this.Viewer.CcBtn)).transform.localPosition = tmp_position7;
					float scaleIndex8 = ((float)(this.Viewer.OpenedPoint.localPosition.x));
					global::UnityEngine.Vector3 tmp_position8 = ((global::UnityEngine.Component)(this.Viewer.UpgradeBtn)).transform.localPosition;
					tmp_position8.x = scaleIndex8;
					((global::UnityEngine.Component)(this.Viewer.UpgradeBtn)).transform.localPosition = tmp_position8;
					// Only state 2 shows the activated overlay.
					this.Viewer.ActivedObj.renderer.enabled = true;
				}
			}
		}
		object _this_field2;
		_this_field2 = global::Reflect.field(getItemInfo, ((string)("Name")));
		if (!(_this_field2 is string)) {
			_this_field2 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field2, typeof(string));
		}
		this.Viewer.WingName.text = ((string)(global::ColorFont.getColorText(((string)("#754201")), ((string)(_this_field2)))));
		string text1;
		object text2 = global::Reflect.field(getItemInfo, ((string)("Level")));
		// The level is appended as is, for example Level 3 gives "Lv.3".
		text1 = ((string)(Boo.Lang.Runtime.RuntimeServices.op_Addition(((string)("Lv.")), ((object)(text2)))));
		this.Viewer.WingLevel.text = ((string)(global::ColorFont.getColorText(((string)("#f2f1a7")), ((string)(text1)))));
		object _this_field4;
		_this_field4 = global::Reflect.field(getItemInfo, ((string)("Conditions")));
		if (!(_this_field4 is string)) {
			_this_field4 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field4, typeof(string));
		}
		this.Viewer.WingCondition.change_text(((string)(_this_field4)));
	}
}
