/*
 * Drives a gem-washing panel. Clicks on its buttons become "main_on_event" notifications, and data
 * arriving as "On_HxGemWashInit" notifications redraws the panel. Start builds the gem list and
 * subscribes before announcing "CreatePerfabDone", and every outgoing click passes through
 * sendMessage with EventFrom "UIGemSuccinct". Incoming data is routed by EventThingsName:
 * "ValueInit"/"SelectFu" run the fuInit coroutine, "PackInit" builds and fills the paged gem bag,
 * and "SelectGem" fills the detail card and stores selectGemIndex, which a later info-button click
 * sends back. The visibility of the use-gold check mark is the only record of the use-gold choice
 * and is read when washing is requested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
#pragma warning disable 109
public class M_GemWash : MonoBehaviour {
	public V_GemWash Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Stays -1 until a "SelectGem" init stores the chosen gem's index; the info button sends
	/// whatever value is here.
	/// </summary>
	public int selectGemIndex = -1;
	/// <summary>
	/// Number of bag items created so far; it equals AllGem.Count and only grows, so later bags
	/// reuse earlier items.
	/// </summary>
	private int gemNum;
	/// <summary>
	/// Column spacing, applied to x in create_GemBag.
	/// </summary>
	private float V_length = 0.64f;
	/// <summary>
	/// Row spacing, applied to y; five rows of it (5 × 0.6993339 ≈ 3.49667) make up pageLength.
	/// </summary>
	private float H_length = 0.6993339f;
	private float pageLength = 3.49667f;
	/// <summary>
	/// Items per page, laid out as 3 columns by 5 rows.
	/// </summary>
	private int pageHasNum = 15;
	/// <summary>
	/// Holds one C_GemWashBagItem per created slot, in slot order, so initAllGem can index it
	/// directly.
	/// </summary>
	private ArrayList AllGem;
	
	/// <summary>
	/// Five SpriteY values that type_tag picks from by level.
	/// </summary>
	static int[] arry_float = new int[5]{279, 302, 325, 346, 368};
	/// <summary>
	/// init runs first so AllGem exists before any init notification can reach initGemBag.
	/// </summary>
	public virtual void Start () {
		M_GemWash _gthis = this;
		_gthis.init();
		AddEventListeners();
	}
	/// <summary>
	/// "CreatePerfabDone" is posted after this object subscribes to the two init notifications, so
	/// replies to it find a listener in place.
	/// </summary>
	public virtual void AddEventListeners () {
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxGemWashInit");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxGemWashShowHide");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_gemWash");
		Viewer.HideBtn.AddObserver(this, "on_release");
		Viewer.GemInlaidBtn.AddObserver(this, "on_release");
		Viewer.WashsBtn.AddObserver(this, "on_release");
		Viewer.UseGoldBtn.AddObserver(this, "on_release");
		Viewer.SelectGemInfoBtn.AddObserver(this, "on_release");
		Msger.AddObserver(this, "gemItemSelected");
	}
	public virtual void Destroy () {
	}
	/// <summary>
	/// Every lock picture and look button reports to on_release, which tells them apart by their
	/// GameObject.
	/// </summary>
	private void init () {
		AllGem = new ArrayList();
		int LookBgLockPicsLength = Viewer.BgLockPics.Length;
		int _i = 0;
		for (; _i < LookBgLockPicsLength; _i++) Viewer.BgLockPics[_i].Btn.AddObserver(this, "on_release");
		int LookLookBtnsLength = Viewer.LookBtns.Length;
		_i = 0;
		for (; _i < LookLookBtnsLength; _i++) Viewer.LookBtns[_i].AddObserver(this, "on_release");
	}
	/// <summary>
	/// Matches the clicked GameObject against the fixed buttons in turn, then against the lock
	/// pictures and look buttons; the first match decides the event sent, with OutData as its
	/// param.
	/// </summary>
	private void on_release (Notification e) {
		M_GemWash _gthis = this;
		DynamicObject OutData = new DynamicObject();
		if (RuntimeServices.EqualityOperator(Viewer.HideBtn.gameObject, e.data)) _gthis.sendMessage(null, "UIGemSuccinct", "Hide");else if (RuntimeServices.EqualityOperator(Viewer.GemInlaidBtn.gameObject, e.data)) _gthis.sendMessage(null, "UIGemSuccinct", "GemPack");else if (RuntimeServices.EqualityOperator(Viewer.WashsBtn.gameObject, e.data)) {
			// The check mark's renderer state is the use-gold setting itself, toggled by
			// changeUseGoldStatus.
			if (Viewer.UseGoldOKObj.GetComponent<Renderer>().enabled) Reflect.setField(OutData, "useGold", true);else Reflect.setField(OutData, "useGold", false);
			_gthis.sendMessage(OutData, "UIGemSuccinct", "Succinct");}else if (RuntimeServices.EqualityOperator(Viewer.UseGoldBtn.gameObject, e.data)) _gthis.changeUseGoldStatus();else if (RuntimeServices.EqualityOperator(Viewer.SelectGemInfoBtn.gameObject, e.data)) {
			// Sends -1 if no "SelectGem" data has been received yet.
			Reflect.setField(OutData, "Index", selectGemIndex);
			_gthis.sendMessage(OutData, "UIGemSuccinct", "TipsGem");}else {
			int LookBgLockPicsLength = Viewer.BgLockPics.Length;
			int _i = 0;
			// Lock pictures report a 1-based index (picture 0 → 1), unlike the look buttons below,
			// which report 0-based.
			for (; _i < LookBgLockPicsLength; _i++) if (RuntimeServices.EqualityOperator(Viewer.BgLockPics[_i].Btn.gameObject, e.data)) {
					Reflect.setField(OutData, "Index", _i + 1);
					_gthis.sendMessage(OutData, "UIGemSuccinct", "SelectFu");
					// The selection bar is placed slightly left of, below and in front of the
					// clicked picture; each axis is written back separately because
					// Transform.position returns a copy.
					Vector3 t_pos = Viewer.BgLockPics[_i].Btn.transform.position;
					var fresh1 = Viewer.SeleLockBar.transform.position;
					var fresh2 = t_pos.x - 0.06f;
					fresh1.x = fresh2;
					Viewer.SeleLockBar.transform.position = fresh1;
					var fresh3 = Viewer.SeleLockBar.transform.position;
					var fresh4 = t_pos.y - 0.07f;
					fresh3.y = fresh4;
					Viewer.SeleLockBar.transform.position = fresh3;
					var fresh5 = Viewer.SeleLockBar.transform.position;
					var fresh6 = t_pos.z - 0.01f;
					fresh5.z = fresh6;
					Viewer.SeleLockBar.transform.position = fresh5;
					// Returning here skips the look-button scan once a lock picture has matched.
					_gthis.playAnimation(_i + 1);
					return;}int LookLookBtnsLength = Viewer.LookBtns.Length;
			_i = 0;
			for (; _i < LookLookBtnsLength; _i++) if (RuntimeServices.EqualityOperator(Viewer.LookBtns[_i].gameObject, e.data)) {
					Reflect.setField(OutData, "Index", _i);
					_gthis.sendMessage(OutData, "UIGemSuccinct", "TipsFu");break;}}
	}
	private void On_HxGemWashInit (Notification e) {
		string EventThingsName = (string) RuntimeServices.Coerce(Reflect.field(e.data, "EventThingsName"), typeof(string));
		string _switch1 = EventThingsName;
		// Names other than the four listed are ignored.
		switch (_switch1) {
			case "ValueInit":
			case "SelectFu":
				{
					M_GemWash _gthis = this;
					M_GemWash _gthis1 = this;
					// fuInit is a coroutine because it may wait 0.8 s for the washing clip before
					// writing values.
					_gthis.StartCoroutine_Auto(_gthis1.fuInit((DynamicObject) RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject))));
					break;
				}
			case "PackInit":
				{
					M_GemWash _gthis = this;
					_gthis.initGemBag((DynamicObject) RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject)));
					break;
				}
			case "SelectGem":
				{
					M_GemWash _gthis = this;
					_gthis.selectGemInfoInit((DynamicObject) RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject)));
					break;
				}
		}
	}
	/// <summary>
	/// "Show" sets the click layer to 1; "Hide" resets it to 0 and asks for "c_gemWash" to be
	/// destroyed; any other value does nothing.
	/// </summary>
	private void On_HxGemWashShowHide (Notification e) {
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(EventThingsName, "Show")) ClickLayer.NowClickLayer = 1;else if (RuntimeServices.EqualityOperator(EventThingsName, "Hide")) {
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_gemWash");}
	}
	private void gemItemSelected (Notification e) {
		// Unboxing requires the notification's data to be a Vector3; anything else throws.
		Vector3 t_pos = (Vector3) e.data;
		// Offsets the marker by (-0.12, -0.13, -0.1) from the selected item's position.
		var fresh7 = Viewer.SelectTransform.position;
		var fresh8 = t_pos.x - 0.12f;
		fresh7.x = fresh8;
		Viewer.SelectTransform.position = fresh7;
		var fresh9 = Viewer.SelectTransform.position;
		var fresh10 = t_pos.y - 0.13f;
		fresh9.y = fresh10;
		Viewer.SelectTransform.position = fresh9;
		var fresh11 = Viewer.SelectTransform.position;
		var fresh12 = t_pos.z - 0.1f;
		fresh11.z = fresh12;
		Viewer.SelectTransform.position = fresh11;
	}
	/// <summary>
	/// Widens both bar nodes to _num steps of 0.819232 and shifts the bottom node by _num − 1
	/// steps; for _num = 3 the scale x is 2.457696 and the bottom node's x is 0.01626011 + 1.638464
	/// = 1.65472411.
	/// </summary>
	private void playAnimation (int _num) {
		float _tscaleIn = 0.819232f * _num;
		var fresh13 = Viewer.NodeBgBut.transform.localScale;
		float _scaleIn = _tscaleIn;
		fresh13.x = _scaleIn;
		Viewer.NodeBgBut.transform.localScale = fresh13;
		var fresh14 = Viewer.NodeBgtop.transform.localScale;
		float _scaleIn1 = _tscaleIn;
		fresh14.x = _scaleIn1;
		Viewer.NodeBgtop.transform.localScale = fresh14;
		var fresh15 = Viewer.NodeBgBut.transform.localPosition;
		float _tpos1 = 0.01626011f + 0.819232f * (_num - 1);
		fresh15.x = _tpos1;
		Viewer.NodeBgBut.transform.localPosition = fresh15;
		int _switch2 = _num;
		// For 1 the widths just set are overwritten with 0; 2 to 6 play the show clip on both
		// animated nodes; other values keep only the scaling above.
		switch (_switch2) {
			case 1:
				{
					int _scaleOut = 0;
					var fresh16 = Viewer.NodeBgBut.transform.localScale;
					float _scaleOut1 = _scaleOut;
					fresh16.x = _scaleOut1;
					Viewer.NodeBgBut.transform.localScale = fresh16;
					int _scaleOut2 = _scaleOut;
					var fresh17 = Viewer.NodeBgtop.transform.localScale;
					float _scaleOut3 = _scaleOut2;
					fresh17.x = _scaleOut3;
					Viewer.NodeBgtop.transform.localScale = fresh17;
					break;
				}
			case 2:
				{
					Viewer.AnimateTop.GetComponent<Animation>().Play("GemWashAnimationShow");
					Viewer.AnimateBut.GetComponent<Animation>().Play("GemWashAnimationShow");
					break;
				}
			case 3:
				{
					Viewer.AnimateTop.GetComponent<Animation>().Play("GemWashAnimationShow");
					Viewer.AnimateBut.GetComponent<Animation>().Play("GemWashAnimationShow");
					break;
				}
			case 4:
				{
					Viewer.AnimateTop.GetComponent<Animation>().Play("GemWashAnimationShow");
					Viewer.AnimateBut.GetComponent<Animation>().Play("GemWashAnimationShow");
					break;
				}
			case 5:
				{
					Viewer.AnimateTop.GetComponent<Animation>().Play("GemWashAnimationShow");
					Viewer.AnimateBut.GetComponent<Animation>().Play("GemWashAnimationShow");
					break;
				}
			case 6:
				{
					Viewer.AnimateTop.GetComponent<Animation>().Play("GemWashAnimationShow");
					Viewer.AnimateBut.GetComponent<Animation>().Play("GemWashAnimationShow");
					break;
				}
		}
	}
	/// <summary>
	/// Flips the check mark's visibility, which on_release reads as the use-gold flag.
	/// </summary>
	private void changeUseGoldStatus () {
		if (Viewer.UseGoldOKObj.GetComponent<Renderer>().enabled) Viewer.UseGoldOKObj.GetComponent<Renderer>().enabled = false;else Viewer.UseGoldOKObj.GetComponent<Renderer>().enabled = true;
	}
	/// <summary>
	/// Shows the detail card by moving it to y = 0, then fills its sprite, flags and texts from
	/// info; parts are hidden by moving them to y = -200.
	/// </summary>
	private void selectGemInfoInit (DynamicObject info) {
		M_GemWash _gthis = this;
		object Map = Reflect.field(info, "Map");
		var fresh18 = Viewer.SelectGemInfoObj.transform.localPosition;
		int _position = 0;
		fresh18.y = _position;
		Viewer.SelectGemInfoObj.transform.localPosition = fresh18;
		Viewer.SelectGemBmpSpriteMeshUV.SpriteX = ((float) RuntimeServices.UnboxSingle(Reflect.field(Map, "X")));
		Viewer.SelectGemBmpSpriteMeshUV.SpriteY = ((float) RuntimeServices.UnboxSingle(Reflect.field(Map, "Y")));
		Viewer.SelectGemBmpSpriteMeshUV.set_mesh_uv();
		// Kept for the info button, which sends it back as "Index".
		selectGemIndex = ((int) RuntimeServices.UnboxInt32(Reflect.field(info, "Index")));
		if (((bool) RuntimeServices.UnboxBoolean(Reflect.field(info, "IsPerfect")))) {
			var fresh19 = Viewer.SelectGemEffectObj.transform.localPosition;
			int _position1 = 0;
			fresh19.y = _position1;
			Viewer.SelectGemEffectObj.transform.localPosition = fresh19;} else {
			var fresh20 = Viewer.SelectGemEffectObj.transform.localPosition;
			int _position1 = -200;
			fresh20.y = _position1;
			Viewer.SelectGemEffectObj.transform.localPosition = fresh20;
		}
		// When Level is absent the level badge is left where it was; levels of 1 and below hide
		// it.
		if (!RuntimeServices.EqualityOperator(Reflect.field(info, "Level"), null)) {
			int _level = (int) RuntimeServices.UnboxInt32(Reflect.field(info, "Level"));
			if (_level > 1) {
				var fresh21 = Viewer.SelectGemLevelObj.transform.localPosition;
				int _position1 = 0;
				fresh21.y = _position1;
				Viewer.SelectGemLevelObj.transform.localPosition = fresh21;
				_gthis.type_tag(Viewer.SelectGemLevelSpriteMeshUV, (int) RuntimeServices.UnboxInt32(Reflect.field(info, "Level")));}
			else {
				var fresh22 = Viewer.SelectGemLevelObj.transform.localPosition;
				int _position1 = -200;
				fresh22.y = _position1;
				Viewer.SelectGemLevelObj.transform.localPosition = fresh22;
			}
		}
		// Each text is tinted through ColorFont.getColorText before display.
		Viewer.SelectGemBonusesText.text = ColorFont.getColorText("#000000", Reflect.field(info, "ValueMap").ToString());
		Viewer.SelectGemRangeNumText.text = ColorFont.getColorText("#65340d", Reflect.field(info, "Scope").ToString());
		Viewer.SelectGemNameText.text = ColorFont.getColorText("#000000", Reflect.field(info, "Name").ToString());
		Viewer.SelectGemNowNumText.text = ColorFont.getColorText("#ffffff", Reflect.field(info, "Value").ToString());
		Viewer.SelectGemCostCoinNumText.text = ColorFont.getColorText("#ffffff", Reflect.field(info, "Copper").ToString());
	}
	/// <summary>
	/// Levels 1–5 use SpriteX 441 with arry_float[t−1]; 6–10 use SpriteX 477 with arry_float[t−6],
	/// so t = 7 gives arry_float[1]; values above 10 get one fixed cell.
	/// </summary>
	private void type_tag (The_2D_Tile_Sprite_MeshUV script_p, int t) {
		if (t >= 0 && t <= 10) {
			if (t > 5) script_p.SpriteX = 477;else script_p.SpriteX = 441;
			if (t < 6) script_p.SpriteY = arry_float[t % 6 - 1];else script_p.SpriteY = arry_float[t % 6];
			script_p.set_mesh_uv();}
		else {
			script_p.SpriteX = 477;
			script_p.SpriteY = 258;
			script_p.set_mesh_uv();
		}
	}
	/// <summary>
	/// Moves the selection marker to y = -20, builds enough item slots, then fills each slot with
	/// its gem or, past the end of Gems, with the empty UV and tag false.
	/// </summary>
	private void initGemBag (DynamicObject info) {
		M_GemWash _gthis = this;
		var fresh23 = Viewer.SelectTransform.transform.localPosition;
		int _position = -20;
		fresh23.y = _position;
		Viewer.SelectTransform.transform.localPosition = fresh23;
		object Gems = Reflect.field(info, "Gems");
		object EmptyUV = Reflect.field(info, "EmptyUV");
		int GemsLength = (int) HxArray.getLength((Array) RuntimeServices.Coerce(Gems, typeof(Array)));
		_gthis.create_GemBag(GemsLength);
		int _i = 0;
		// Loops over every created slot, not just GemsLength, so slots left over from a larger
		// earlier bag are reset to empty.
		for (; _i < gemNum; _i++) if (_i < GemsLength) {
				M_GemWash _gthis2 = this;
				int _num = _i;
				object _gthis3 = Gems;
				object Gems1 = HxArray.getChildByIndex((Array) RuntimeServices.Coerce(_gthis3, typeof(Array)), _i);
				_gthis2.initAllGem(_num, Gems1, (DynamicObject) RuntimeServices.Coerce(EmptyUV, typeof(DynamicObject)), true);}else {
				M_GemWash _gthis2 = this;
				int _num = _i;
				_gthis2.initAllGem(_num, null, (DynamicObject) RuntimeServices.Coerce(EmptyUV, typeof(DynamicObject)), false);
			}
		// Posted only after all slots are filled.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "GemWash_cut_set_Show_Area");
	}
	private void create_GemBag (int num) {
		int t_pageNum;
		// Page count is the number of gems divided by 15 and rounded up, with at least one page: 0
		// → 1, 16 → 2, 30 → 2.
		if (num == 0) t_pageNum = 1;else if (num % pageHasNum != 0) t_pageNum = num / pageHasNum + 1;else t_pageNum = num / pageHasNum;
		Viewer.PageDrag.init_page_info(t_pageNum, 1, pageLength);
		C_GemWashBagItem _script = null;
		Vector3 _position;
		Transform NewItem;
		// Starts at gemNum, so only slots beyond those already made are instantiated.
		for (int _i = gemNum; _i < t_pageNum * pageHasNum; _i++) {
			_position = new Vector3();
			// Slot 17 is page 1, position 2: column 2, row 0, giving x + 2 × 0.64 and y + 0 + 1 ×
			// pageLength.
			_position.x = Viewer.GemBagStartPoint.position.x + _i % pageHasNum % 3 * V_length;
			_position.y = Viewer.GemBagStartPoint.position.y + _i % pageHasNum / 3 * H_length + _i / pageHasNum * pageLength;
			_position.z = Viewer.GemBagStartPoint.position.z;
			NewItem = (Transform) GameObject.Instantiate(Viewer.GemItem, _position, Quaternion.identity);
			NewItem.parent = Viewer.CutSetParentObj;
			_script = new C_GemWashBagItem();
			_script.Build(Msger, NewItem.gameObject, this.transform);
			_script.SetDragBack(Viewer.PageDrag.gameObject);
			AllGem.Add(_script);
			gemNum++;}
	}
	/// <summary>
	/// num must be below AllGem.Count, which holds for every index initGemBag passes because it
	/// loops only up to gemNum.
	/// </summary>
	private void initAllGem (int num, object info, DynamicObject null_uv, bool tag) {
		C_GemWashBagItem _script = AllGem[num] as C_GemWashBagItem;
		_script.SetInfo((DynamicObject) RuntimeServices.Coerce(info, typeof(DynamicObject)), (DynamicObject) RuntimeServices.Coerce(null_uv, typeof(DynamicObject)), tag);
	}
	/// <summary>
	/// Reads five Fu entries into lock pictures 1–5 (Fu[0] → picture 1), sets the gold text,
	/// optionally plays the washing clip, then writes the six values and their multipliers.
	/// </summary>
	private IEnumerator fuInit (DynamicObject info) {
		object FuData = Reflect.field(info, "Fu");
		int Length = (int) HxArray.getLength((Array) RuntimeServices.Coerce(FuData, typeof(Array)));
		for (int _i = 1; _i < 6; _i++) {
			object t = HxArray.getChildByIndex((Array) RuntimeServices.Coerce(FuData, typeof(Array)), _i - 1);
			object tuPoint = Reflect.field(t, "Map");
			int tuNum = (int) RuntimeServices.UnboxInt32(Reflect.field(t, "Amount"));
			Viewer.BgLockPics[_i].BmpSpriteMeshUV.SpriteX = ((float) RuntimeServices.UnboxSingle(Reflect.field(tuPoint, "X")));
			Viewer.BgLockPics[_i].BmpSpriteMeshUV.SpriteY = ((float) RuntimeServices.UnboxSingle(Reflect.field(tuPoint, "Y")));
			Viewer.BgLockPics[_i].BmpSpriteMeshUV.set_mesh_uv();
			// An amount of 0 switches the picture to Materials[1] and blanks its count; otherwise
			// Materials[0] and the count are shown.
			if (tuNum == 0) {
				Viewer.BgLockPics[_i].BmpSpriteMeshUV.gameObject.GetComponent<Renderer>().material = Viewer.Materials[1];
				Viewer.BgLockPics[_i].NumText.text = string.Empty;}else {
				Viewer.BgLockPics[_i].BmpSpriteMeshUV.gameObject.GetComponent<Renderer>().material = Viewer.Materials[0];
				Viewer.BgLockPics[_i].NumText.text = ColorFont.getColorText("#ffffff", tuNum.ToString());
			}
		}
		Viewer.UseGoldNumText.text = ColorFont.getColorText("#ffffff", Reflect.field(info, "Gold").ToString());
		bool isSuccinct = (bool) RuntimeServices.UnboxBoolean(Reflect.field(info, "Animation"));
		int fuSelectNum = (int) RuntimeServices.UnboxInt32(Reflect.field(info, "SelectFuIndex"));
		// With Animation true the clip is shown at y = 0 and both columns are cleared before the
		// 0.8 s wait; otherwise only Text1 is cleared and Text2 keeps its text.
		if (isSuccinct) {
			var fresh24 = Viewer.GemWashingClipObj.transform.localPosition;
			int _position = 0;
			fresh24.y = _position;
			Viewer.GemWashingClipObj.transform.localPosition = fresh24;cleanMultipNum(true);
			yield return new WaitForSeconds(0.8f);
		}else cleanMultipNum(false);
		object listNumData = Reflect.field(info, "Values");
		int listNum = default(int);
		for (int _i = 0; _i < 6; _i++) {
			listNum = (int) RuntimeServices.UnboxInt32(HxArray.getChildByIndex((Array) RuntimeServices.Coerce(listNumData, typeof(Array)), _i));
			// Values under 10 get a leading zero, so 7 shows as "07".
			if (listNum < 10) Viewer.BgNumTexts[_i].Text1.text = ColorFont.getColorText("#500127", RuntimeServices.op_Addition("0", listNum));else Viewer.BgNumTexts[_i].Text1.text = ColorFont.getColorText("#500127", listNum.ToString());
			// With SelectFuIndex 1 every Text2 is blank; with 3 and Animation true, rows 0–2 show
			// "×3" and rows 3–5 are blank; without Animation, rows below the index keep their
			// text.
			if (1 == fuSelectNum) Viewer.BgNumTexts[_i].Text2.text = string.Empty;else if (_i < fuSelectNum) {
				if (isSuccinct) Viewer.BgNumTexts[_i].Text2.text = ColorFont.getColorText("#ffff00", RuntimeServices.op_Addition("×", fuSelectNum));}else Viewer.BgNumTexts[_i].Text2.text = string.Empty;
		}
		// The clip is moved to y = -1100 at the end, whether or not it was shown.
		var fresh25 = Viewer.GemWashingClipObj.transform.localPosition;
		int _position1 = -1100;
		fresh25.y = _position1;
		Viewer.GemWashingClipObj.transform.localPosition = fresh25;
	}
	/// <summary>
	/// isNull also clears the multiplier column; Text1 is always cleared.
	/// </summary>
	private void cleanMultipNum (bool isNull) {
		for (int _i = 0; _i < 6; _i++) {
			Viewer.BgNumTexts[_i].Text1.text = string.Empty;
			if (isNull) Viewer.BgNumTexts[_i].Text2.text = string.Empty;}
	}
	/// <summary>
	/// Wraps every click in the same envelope (EventType "click", EventNode "GemSuccinct") and
	/// posts it as "main_on_event"; _param is null for the hide and gem-pack buttons.
	/// </summary>
	private void sendMessage (object _param, string _from, string _thingsName) {
		DynamicObject _OutData = new DynamicObject();
		Reflect.setField(_OutData, "EventType", "click");
		Reflect.setField(_OutData, "EventNode", "GemSuccinct");
		Reflect.setField(_OutData, "EventFrom", _from);
		Reflect.setField(_OutData, "EventThingsName", _thingsName);
		Reflect.setField(_OutData, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _OutData);}
}
