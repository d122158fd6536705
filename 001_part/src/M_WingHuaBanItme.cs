/*
 * Drives one wing entry in a list. It fills the entry's icon, name, level, condition text and
 * button layout from a record whose fields it reads by name, and turns presses on its three
 * buttons into notifications on the shared Msger channel. Start registers the observers, and
 * SetSlipBack has to be called before any release arrives because on_release reads slipBack.
 * Selection works by broadcast: every item hears WingHuaBanItme_Wingselected with a game object.
 * An item shows its marker when that object equals its own Viewer's game object and hides the
 * marker otherwise. The item that shows its marker reposts its wingId through set_selectId.
 */
using System;
using haxe.lang;

[Serializable]
public class M_WingHuaBanItme : global::UnityEngine.MonoBehaviour {
	public M_WingHuaBanItme() {
	}
	
	public global::V_WingHuaBanItem Viewer = default(global::V_WingHuaBanItem);
	
	public global::NotificationCenter Msger = default(global::NotificationCenter);
	
	/// <summary>
	/// Set only through SetSlipBack. While its back_is_sliping() returns true, on_release does
	/// nothing.
	/// </summary>
	private global::Slip slipBack = default(global::Slip);
	
	/// <summary>
	/// Taken from the record's Id field in setWingHuaBanItmeInfo. It is posted with set_selectId
	/// when this item is selected or its Upgrade button is pressed.
	/// </summary>
	private string wingId = default(string);
	
	public virtual void Start() {
		this.AddEventListeners();
	}
	
	public virtual void SetSlipBack(global::Slip _slipBack) {
		this.slipBack = _slipBack;
	}
	
	/// <summary>
	/// The three button observers send every release to on_release, which compares e.data with each
	/// button's game object. The two Msger observers are shared by every item that uses the same
	/// Msger.
	/// </summary>
	public virtual void AddEventListeners() {
		this.Msger.AddObserver(this, "WingHuaBanItme_Wingselected");
		this.Viewer.CcBtn.AddObserver(this, "on_release");
		this.Viewer.UpgradeBtn.AddObserver(this, "on_release");
		this.Viewer.HuaBanBtn.AddObserver(this, "on_release");
		this.Msger.AddObserver(this, "set_wingHuaBanItme_info");
	}
	
	/// <summary>
	/// CcBtn and UpgradeBtn each broadcast a selection first. They then set the button status (btn3
	/// or btn2), switch the shown page to "Inherit" or "Upgrade", and post set_zhujue_show_hide
	/// with hide or show. HuaBanBtn only forwards its own data as the selection.
	/// </summary>
	public virtual void on_release(global::Notification e) {
		if (!this.slipBack.back_is_sliping()) {
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.CcBtn.gameObject)) {
				this.Msger.PostNotification(this, "WingHuaBanItme_Wingselected", this.Viewer.HuaBanBtn.gameObject);
				this.Msger.PostNotification(this, "set_Btn_status", "btn3");
				this.Msger.PostNotification(this, "on_HxWing_switch_show", "Inherit");
				this.Msger.PostNotification(this, "set_zhujue_show_hide", "hide");
			} else {
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.UpgradeBtn.gameObject)) {
					this.Msger.PostNotification(this, "WingHuaBanItme_Wingselected", this.Viewer.HuaBanBtn.gameObject);
					// The Upgrade path also reports a click to main_on_event on the default
					// center. It posts set_selectId before the page switch, so M_WingUpgrade holds
					// this wingId when it moves into view.
					this.sendMessage(null, "Upgrade");
					this.Msger.PostNotification(this, "set_selectId", this.wingId);
					this.Msger.PostNotification(this, "set_Btn_status", "btn2");
					this.Msger.PostNotification(this, "on_HxWing_switch_show", "Upgrade");
					this.Msger.PostNotification(this, "set_zhujue_show_hide", "show");
				} else {
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.Viewer.HuaBanBtn.gameObject, e.data)) {
						this.Msger.PostNotification(this, "WingHuaBanItme_Wingselected", e.data);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Builds a keyed DynamicObject with EventType "click", the node and sender names, the given
	/// thing name and the param. It posts the object on the default NotificationCenter, not on
	/// Msger.
	/// </summary>
	public virtual void sendMessage(object param, string ThingsName) {
		global::haxe.lang.DynamicObject sendInfo = new global::haxe.lang.DynamicObject( );
		global::Reflect.setField(sendInfo, "EventType", "click");
		global::Reflect.setField(sendInfo, "EventNode", "Sobriquet");
		global::Reflect.setField(sendInfo, "EventFrom", "UISobriquet");
		global::Reflect.setField(sendInfo, "EventThingsName", ThingsName);
		global::Reflect.setField(sendInfo, "EventParam", param);
		global::NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendInfo);
	}
	
	public virtual void WingHuaBanItme_Wingselected(global::Notification e) {
		// Compares against Viewer.gameObject, which is not the HuaBanBtn object that the button
		// paths post.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, this.Viewer.gameObject)) {
			global::UnityEngine.Vector3 shownMarkerPos = this.Viewer.WingselectedObj.localPosition;
			// A local z of 1 shows the marker, and it then republishes this item's wingId.
			shownMarkerPos.z = 1;
			this.Viewer.WingselectedObj.localPosition = shownMarkerPos;
			this.Msger.PostNotification(this, "set_selectId", this.wingId);
		} else {
			global::UnityEngine.Vector3 hiddenMarkerPos = this.Viewer.WingselectedObj.position;
			// The hide path sets world-space z to -1100, while the show path sets local z. The two
			// steps use different spaces.
			hiddenMarkerPos.z = -1100;
			this.Viewer.WingselectedObj.position = hiddenMarkerPos;
		}
	}
	
	/// <summary>
	/// Every item subscribed on this Msger applies the same record. SetArrObj is the per-item path,
	/// and it skips null.
	/// </summary>
	public virtual void set_wingHuaBanItme_info(global::Notification e) {
		object itemInfo = e.data;
		this.setWingHuaBanItmeInfo(itemInfo);
	}
	
	public virtual void SetArrObj(object arrObj) {
		if (!(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(null, arrObj))) {
			this.setWingHuaBanItmeInfo(arrObj);
		}
	}
	
	/// <summary>
	/// Reads Id, State, Point.X, Point.Y, Name, Level and Conditions by name. Id, Name and
	/// Conditions are coerced to string when they are not strings already. State picks the layout.
	/// With 0 the unopened panel goes to Un0penedPoint's x and both buttons to x 10. With 1 the
	/// unopened panel goes to x 10 and both buttons to OpenedPoint's x. With 2 the layout matches 1
	/// and ActivedObj's renderer is enabled. Any other State leaves the layout as it was.
	/// </summary>
	private void setWingHuaBanItmeInfo(object getItemInfo) {
		object idField;
		idField = global::Reflect.field(getItemInfo, "Id");
		if (!(idField is string)) {
			idField = Boo.Lang.Runtime.RuntimeServices.Coerce(idField, typeof(string));
		}
		this.wingId = ((string)(idField));
		int item = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(global::Reflect.field(getItemInfo, "State"));
		this.Viewer.BmpSpriteMeshUV.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(getItemInfo, "Point"), "X"));
		this.Viewer.BmpSpriteMeshUV.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Reflect.field(global::Reflect.field(getItemInfo, "Point"), "Y"));
		// SpriteX and SpriteY must be set before set_mesh_uv so that the UV update uses the new
		// tile.
		this.Viewer.BmpSpriteMeshUV.set_mesh_uv();
		if (item == 0) {
			global::UnityEngine.Vector3 unopenedPos = this.Viewer.UnopenedObj.localPosition;
			unopenedPos.x = this.Viewer.Un0penedPoint.localPosition.x;
			this.Viewer.UnopenedObj.localPosition = unopenedPos;
			global::UnityEngine.Vector3 ccBtnPos = this.Viewer.CcBtn.transform.localPosition;
			ccBtnPos.x = 10;
			this.Viewer.CcBtn.transform.localPosition = ccBtnPos;
			global::UnityEngine.Vector3 upgradeBtnPos = this.Viewer.UpgradeBtn.transform.localPosition;
			upgradeBtnPos.x = 10;
			this.Viewer.UpgradeBtn.transform.localPosition = upgradeBtnPos;
			this.Viewer.ActivedObj.renderer.enabled = false;
		} else {
			if (item == 1) {
				global::UnityEngine.Vector3 unopenedPos = this.Viewer.UnopenedObj.localPosition;
				unopenedPos.x = 10;
				this.Viewer.UnopenedObj.localPosition = unopenedPos;
				global::UnityEngine.Vector3 ccBtnPos = this.Viewer.CcBtn.transform.localPosition;
				ccBtnPos.x = this.Viewer.OpenedPoint.localPosition.x;
				this.Viewer.CcBtn.transform.localPosition = ccBtnPos;
				global::UnityEngine.Vector3 upgradeBtnPos = this.Viewer.UpgradeBtn.transform.localPosition;
				upgradeBtnPos.x = this.Viewer.OpenedPoint.localPosition.x;
				this.Viewer.UpgradeBtn.transform.localPosition = upgradeBtnPos;
				this.Viewer.ActivedObj.renderer.enabled = false;
			} else {
				if (item == 2) {
					global::UnityEngine.Vector3 unopenedPos = this.Viewer.UnopenedObj.localPosition;
					unopenedPos.x = 10;
					this.Viewer.UnopenedObj.localPosition = unopenedPos;
					global::UnityEngine.Vector3 ccBtnPos = this.Viewer.CcBtn.transform.localPosition;
					ccBtnPos.x = this.Viewer.OpenedPoint.localPosition.x;
					this.Viewer.CcBtn.transform.localPosition = ccBtnPos;
					global::UnityEngine.Vector3 upgradeBtnPos = this.Viewer.UpgradeBtn.transform.localPosition;
					upgradeBtnPos.x = this.Viewer.OpenedPoint.localPosition.x;
					this.Viewer.UpgradeBtn.transform.localPosition = upgradeBtnPos;
					this.Viewer.ActivedObj.renderer.enabled = true;
				}
			}
		}
		object wingName;
		wingName = global::Reflect.field(getItemInfo, "Name");
		if (!(wingName is string)) {
			wingName = Boo.Lang.Runtime.RuntimeServices.Coerce(wingName, typeof(string));
		}
		this.Viewer.WingName.text = global::ColorFont.getColorText("#754201", ((string)(wingName)));
		string levelText;
		object level = global::Reflect.field(getItemInfo, "Level");
		// Joins the prefix and the value as text, so a Level of 3 shows as "Lv.3".
		levelText = Boo.Lang.Runtime.RuntimeServices.op_Addition("Lv.", level);
		this.Viewer.WingLevel.text = global::ColorFont.getColorText("#f2f1a7", levelText);
		object conditions;
		conditions = global::Reflect.field(getItemInfo, "Conditions");
		if (!(conditions is string)) {
			conditions = Boo.Lang.Runtime.RuntimeServices.Coerce(conditions, typeof(string));
		}
		this.Viewer.WingCondition.change_text(((string)(conditions)));
	}
}
