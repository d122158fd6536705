using System;
using haxe.lang;

/// <summary>
/// Upgrade panel. It tracks the chosen wing and the experience amount to spend, and sends the
/// upgrade request.
/// </summary>
[Serializable]
public class M_WingUpgrade : global::UnityEngine.MonoBehaviour {
	public M_WingUpgrade() {
		// 200 is both the starting amount and the minimum the minus button allows. The amount only
		// changes through the plus and minus buttons, so it carries over when another wing is
		// selected.
		this.exp = 200;
	}
	
	public global::V_WingUpgrade Viewer = default(global::V_WingUpgrade);
	
	public global::NotificationCenter Msger = default(global::NotificationCenter);
	
	private string WingId = default(string);
	
	private double exp = default(double);
	
	private string SelectId = default(string);
	
	public virtual void Start() {
		this.AddEventListeners();
	}
	
	public virtual void AddEventListeners() {
		this.Msger.AddObserver(((object)(this)), "on_HxWing_switch_show");
		this.Viewer.HashMap["Button_Upgrade"].Button.AddObserver(((object)(this)), "on_release");
		this.Viewer.HashMap["Experience_minus"].Button.AddObserver(((object)(this)), "on_release");
		this.Viewer.HashMap["Experience_plus"].Button.AddObserver(((object)(this)), "on_release");
		this.Msger.AddObserver(((object)(this)), "receice_info_from_wingWing");
		this.Msger.AddObserver(((object)(this)), "set_selectId");
		// Init arrives on the default center, not on this screen's Msger.
		global::NotificationCenter.DefaultCenter().AddObserver(((object)(this)), "on_HxWingUpgrade_Init");
	}
	
	/// <summary>
	/// Fed by list entries when they are selected or their upgrade button is pressed. The last
	/// sender wins.
	/// </summary>
	public virtual void set_selectId(global::Notification e) {
		global::M_WingUpgrade arg = ((global::M_WingUpgrade)(this));
		object arg1 = e.data;
		if (!(arg1 is string)) {
			arg1 = Boo.Lang.Runtime.RuntimeServices.Coerce(arg1, typeof(string));
		}
		arg.WingId = ((string)(arg1));
	}
	
	public virtual void on_HxWing_switch_show(global::Notification e) {
		global::M_WingUpgrade _gthis = ((global::M_WingUpgrade)(this));
		// Any value other than "Upgrade" parks the panel at (-20, -10, 1).
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(((string)("Upgrade")), e.data)) {
			((global::UnityEngine.Component)(this.Viewer)).transform.localPosition = new global::UnityEngine.Vector3(((float)(0)), ((float)(0)), ((float)(1)));
			_gthis.wingPageAutoFixCameraSet();
		} else {
			((global::UnityEngine.Component)(this.Viewer)).transform.localPosition = new global::UnityEngine.Vector3(((float)(-20)), ((float)(-10)), ((float)(1)));
		}
	}
	
	public virtual void on_release(global::Notification e) {
		global::M_WingUpgrade _gthis = ((global::M_WingUpgrade)(this));
		// Sends whatever WingId was last stored, by set_selectId or receice_info_from_wingWing,
		// together with the current amount as a double.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Button_Upgrade"].GameObj)) {
			global::haxe.lang.DynamicObject sendInfo = new global::haxe.lang.DynamicObject( );
			global::Reflect.setField(((object)(sendInfo)), ((string)("Id")), ((object)(this.WingId)));
			global::Reflect.setField(((object)(sendInfo)), ((string)("Exp")), ((object)(this.exp)));
			_gthis.sendMessage(((object)(sendInfo)));
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Experience_plus"].GameObj)) {
			// The plus button applies no upper limit here.
			this.exp = this.exp + 200;
			this.Viewer.HashMap["use_experience"].text.text = global::ColorFont.getColorText("#ffffff", this.exp.ToString());
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Experience_minus"].GameObj)) {
			// The minus button floors at 200, for example 400 goes to 200 and 200 stays 200.
			if (!(this.exp > 200)) {
				this.exp = 200;
				this.Viewer.HashMap["use_experience"].text.text = global::ColorFont.getColorText("#ffffff", "200");
			} else {
				this.exp = this.exp - 200;
				this.Viewer.HashMap["use_experience"].text.text = global::ColorFont.getColorText("#ffffff", this.exp.ToString());
			}
		}
	}
	
	private void setWingId(string _wingId) {
		this.WingId = ((string)(_wingId));
	}
	
	private void sendMessage(object param) {
		global::haxe.lang.DynamicObject sendInfo = new global::haxe.lang.DynamicObject( );
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventType")), ((object)("click")));
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventNode")), ((object)("Sobriquet")));
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventFrom")), ((object)("UIUpgrade")));
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventThingsName")), ((object)("Upgrade")));
		global::Reflect.setField(((object)(sendInfo)), ((string)("EventParam")), ((object)(param)));
		global::NotificationCenter.DefaultCenter().PostNotification(((object)(this)), "main_on_event", ((object)(sendInfo)));
	}
	
	/// <summary>
	/// Only events named "Init" are handled. Others posted to main_on_event-style payloads on this
	/// name are ignored.
	/// </summary>
	public virtual void on_HxWingUpgrade_Init(global::Notification e) {
		object text = global::Reflect.field(e.data, ((string)("EventThingsName")));
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(text, ((string)("Init")))) {
			// Asks for the current wing's data, which comes back through
			// receice_info_from_wingWing.
			this.Msger.PostNotification(((object)(this)), "send_info_to_Upgrade", ((object)(this.WingId)));
			this.Viewer.HashMap["currentExperiences"].text.text = global::ColorFont.getColorText("#bea679", ((object)(global::Reflect.field(e.data, ((string)("EventParam"))))).ToString());
		}
	}
	
	/// <summary>
	/// Null data is ignored. Otherwise it expects the same fields as a list entry, plus module,
	/// CurrentAttr, NextAttr, Exp and NextExp.
	/// </summary>
	public virtual void receice_info_from_wingWing(global::Notification e) {
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(null, e.data)) {
			return;
		}
		object arg = e.data;
		if (!(arg is global::haxe.lang.DynamicObject)) {
			arg = Boo.Lang.Runtime.RuntimeServices.Coerce(arg, typeof(global::haxe.lang.DynamicObject));
		}
		global::haxe.lang.DynamicObject getItemInfo;
		getItemInfo = ((global::haxe.lang.DynamicObject)(arg));
		global::M_WingUpgrade _gthis = ((global::M_WingUpgrade)(this));
		object text;
		text = global::Reflect.field(getItemInfo, ((string)("Id")));
		if (!(text is string)) {
			text = Boo.Lang.Runtime.RuntimeServices.Coerce(text, typeof(string));
		}
		_gthis.setWingId(((string)(text)));
		// Forwards the wing's module so the character preview can show it.
		this.Msger.PostNotification(((object)(this)), "set_zhujue_wing", ((object)(global::Reflect.field(getItemInfo, ((string)("module"))))));
		int item = ((int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(getItemInfo, ((string)("State"))))));
		// State 0 hides both icons, 1 shows the received icon, 2 shows the activated icon. Other
		// values leave them as they were.
		if (item == 0) {
			this.Viewer.HashMap["icon_wingRecelved"].GameObj.renderer.enabled = false;
			this.Viewer.HashMap["icon_wingActived"].GameObj.renderer.enabled = false;
		} else {
			if (item == 1) {
				this.Viewer.HashMap["icon_wingRecelved"].GameObj.renderer.enabled = true;
				this.Viewer.HashMap["icon_wingActived"].GameObj.renderer.enabled = false;
			} else {
				if (item == 2) {
					this.Viewer.HashMap["icon_wingRecelved"].GameObj.renderer.enabled = false;
					this.Viewer.HashMap["icon_wingActived"].GameObj.renderer.enabled = true;
				}
			}
		}
		global::The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
		BmpSpriteMeshUV = ((global::The_2D_Tile_Sprite_MeshUV)((object)(((global::UnityEngine.Component)(this.Viewer.HashMap["wing_icon"].GameObj.transform)).GetComponent("The_2D_Tile_Sprite_MeshUV"))));
		BmpSpriteMeshUV.SpriteX = ((float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(getItemInfo, ((string)("Point"))), ((string)("X"))))));
		BmpSpriteMeshUV.SpriteY = ((float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(getItemInfo, ((string)("Point"))), ((string)("Y"))))));
		BmpSpriteMeshUV.set_mesh_uv();
		object _this_field2;
		_this_field2 = global::Reflect.field(getItemInfo, ((string)("Name")));
		if (!(_this_field2 is string)) {
			_this_field2 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field2, typeof(string));
		}
		this.Viewer.HashMap["wing_name"].text.text = ((string)(global::ColorFont.getColorText(((string)("#754201")), ((string)(_this_field2)))));
		string text3;
		object text4 = global::Reflect.field(getItemInfo, ((string)("Level")));
		text3 = ((string)(Boo.Lang.Runtime.RuntimeServices.op_Addition(((string)("Lv.")), ((object)(text4)))));
		this.Viewer.HashMap["wing_lv"].text.text = ((string)(global::ColorFont.getColorText(((string)("#f2f1a7")), ((string)(text3)))));
		global::ColorTextMain ColorTextMainScript;
		ColorTextMainScript = ((global::ColorTextMain)((object)(((global::UnityEngine.Component)(this.Viewer.HashMap["wing_condition"].GameObj.transform)).GetComponent("ColorTextMain"))));
		object _this_field4;
		_this_field4 = global::Reflect.field(getItemInfo, ((string)("Conditions")));
		if (!(_this_field4 is string)) {
			_this_field4 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field4, typeof(string));
		}
		// Both change_text and Text receive the same string. Keep them in step when editing.
		ColorTextMainScript.change_text(((string)(_this_field4)));
		object _this_field6;
		_this_field6 = global::Reflect.field(getItemInfo, ((string)("Conditions")));
		if (!(_this_field6 is string)) {
			_this_field6 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field6, typeof(string));
		}
		ColorTextMainScript.Text = ((string)(_this_field6));
		object _this_field7;
		_this_field7 = global::Reflect.field(getItemInfo, ((string)("Name")));
		if (!(_this_field7 is string)) {
			_this_field7 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field7, typeof(string));
		}
		this.Viewer.HashMap["wing_name_left"].text.text = ((string)(global::ColorFont.getColorText(((string)("#ffffff")), ((string)(_this_field7)))));
		global::ColorTextMain ColorTextMainScript1;
		ColorTextMainScript1 = ((global::ColorTextMain)((object)(((global::UnityEngine.Component)(this.Viewer.HashMap["wing_property_left"].GameObj.transform)).GetComponent("ColorTextMain"))));
		object _this_field8;
		_this_field8 = global::Reflect.field(getItemInfo, ((string)("CurrentAttr")));
		if (!(_this_field8 is string)) {
			_this_field8 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field8, typeof(string));
		}
		ColorTextMainScript1.change_text(((string)(_this_field8)));
		object _this_field10;
		_this_field10 = global::Reflect.field(getItemInfo, ((string)("CurrentAttr")));
		if (!(_this_field10 is string)) {
			_this_field10 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field10, typeof(string));
		}
		ColorTextMainScript1.Text = ((string)(_this_field10));
		this.Viewer.HashMap["currentLevel"].text.text = global::ColorFont.getColorText("#00ff00", ((object)(global::Reflect.field(getItemInfo, ((string)("Level"))))).ToString());
		global::ColorTextMain ColorTextMainScript2;
		ColorTextMainScript2 = ((global::ColorTextMain)((object)(((global::UnityEngine.Component)(this.Viewer.HashMap["currentLevel_property"].GameObj.transform)).GetComponent("ColorTextMain"))));
		object _this_field12;
		_this_field12 = global::Reflect.field(getItemInfo, ((string)("CurrentAttr")));
		if (!(_this_field12 is string)) {
			_this_field12 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field12, typeof(string));
		}
		ColorTextMainScript2.change_text(((string)(_this_field12)));
		object _this_field14;
		_this_field14 = global::Reflect.field(getItemInfo, ((string)("CurrentAttr")));
		if (!(_this_field14 is string)) {
			_this_field14 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field14, typeof(string));
		}
		ColorTextMainScript2.Text = ((string)(_this_field14));
		global::ColorTextMain ColorTextMainScript3;
		ColorTextMainScript3 = ((global::ColorTextMain)((object)(((global::UnityEngine.Component)(this.Viewer.HashMap["nextLevel_property"].GameObj.transform)).GetComponent("ColorTextMain"))));
		object _this_field16;
		_this_field16 = global::Reflect.field(getItemInfo, ((string)("NextAttr")));
		if (!(_this_field16 is string)) {
			_this_field16 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field16, typeof(string));
		}
		ColorTextMainScript3.change_text(((string)(_this_field16)));
		object _this_field18;
		_this_field18 = global::Reflect.field(getItemInfo, ((string)("NextAttr")));
		if (!(_this_field18 is string)) {
			_this_field18 = Boo.Lang.Runtime.RuntimeServices.Coerce(_this_field18, typeof(string));
		}
		ColorTextMainScript3.Text = ((string)(_this_field18));
		int Exp = ((int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(getItemInfo, ((string)("Exp"))))));
		int NextExp = ((int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(getItemInfo, ((string)("NextExp"))))));
		this.Viewer.HashMap["rate_value"].text.text = global::ColorFont.getColorText("#00ff00", ((string)(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(((object)(Exp)), ((string)("/"))), ((object)(NextExp))))));
		// Integer division. NextExp must be at least 10, or the divisor is zero. Example: Exp 450
		// and NextExp 1000 give 450 / 100 = 4.
		int x = ((int)(Exp / (NextExp / 10)));
		{
			int _g1 = 1;
			int _g = 11;
			while (_g1 < _g) {
				int i = _g1++;
				// Star i is lit only when i <= x, so x stars show. With x = 4, stars 1 to 4 are
				// lit. At x = 10, stars 1 to 10 are lit. Stars needs 10 entries.
				if (i <= x) {
					float scaleIndex = 1.1f;
					global::UnityEngine.Vector3 tmp_localPosition = this.Viewer.Stars[i - 1].localPosition;
					// Shown stars use local z 1.1, while hidden stars use world z -1100.
					tmp_localPosition.z = scaleIndex;
					this.Viewer.Stars[i - 1].localPosition = tmp_localPosition;
				} else {
					int scaleIndex1 = -1100;
					global::UnityEngine.Vector3 tmp_position = this.Viewer.Stars[i - 1].position;
					tmp_position.z = ((float)(scaleIndex1));
					this.Viewer.Stars[i - 1].position = tmp_position;
				}
			}
		}
	}
	
	private void wingPageAutoFixCameraSet() {
		global::AutoFixScreen autofix;
		// FixObj must carry an AutoFixScreen component, or the cast result is null.
		autofix = ((global::AutoFixScreen)((object)(this.Viewer.FixObj.GetComponent("AutoFixScreen"))));
		autofix.set_location_autoIsFalse();
	}
}
