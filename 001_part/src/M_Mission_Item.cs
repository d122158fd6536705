/*
 * Lays out one mission entry from a given start point and reports how much vertical space it took.
 * MissionListInit sets the title badge through set_title_bg and writes the text. Depending on
 * State, it adds either a clickable background for an in-progress mission or a complete button.
 * Its return value is what M_Mission adds to its running y. Clicks post "main_on_event" with the
 * item's index, and pressing the in-progress background shows its child renderers until a release
 * or a release outside hides them again.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityScript.Lang;

public class M_Mission_Item : MonoBehaviour
{
	public V_Mission_Item Viewer;
	public NotificationCenter Msger;
	private int itemIndex;
	/// <summary>
	/// Extra height added to the entry for a complete button.
	/// </summary>
	private float completeBtnHeight;
	/// <summary>
	/// Spacing unit: twice this pads the in-progress background, once lifts the complete button,
	/// and 2.5 times ends each entry.
	/// </summary>
	private float taskGap;
	/// <summary>
	/// Starts at 0 in each new component and only grows, so on a single call the value returned is
	/// this entry's height.
	/// </summary>
	private float textTotalHeight;
	private GameObject completeBtn;
	private GameObject missionItemBtnBg;
	
	
	public M_Mission_Item (){
		this.completeBtnHeight = 0.3f;
		this.taskGap = 0.08f;
	}
	
	public virtual float MissionListInit (haxe.lang.DynamicObject _info, Vector3 _startPoint, int _index){
		this.itemIndex = _index;
		((Component)(this.Viewer)).transform.position = _startPoint;
		string State = (string)Reflect.field (_info, "State");
		string type = (string)Reflect.field (_info, "Type");
		string taskName = (string)Reflect.field (_info, "TaskName");
		// The eleven spaces are counted by set_title_bg, which subtracts 11 from the name's
		// length.
		taskName = Boo.Lang.Runtime.RuntimeServices.op_Addition ("           ", taskName);
		string con = (string)Reflect.field (_info, "Content");
		this.set_title_bg (type, taskName, 0.05f);
		string msgText = "<s:0.05><c:ffff00>";
		msgText = Boo.Lang.Runtime.RuntimeServices.op_Addition (msgText, taskName);
		GuiButtonWithEvent _btn = null;
		if (State == "IN_PROGRESS") {
			msgText = Boo.Lang.Runtime.RuntimeServices.op_Addition (msgText, Boo.Lang.Runtime.RuntimeServices.op_Addition ("<n><c:0000ff>", con));
			// _startPoint is a Vector3 copy, so these offsets move only the objects created here
			// and not the caller's position.
			_startPoint.z = _startPoint.z + 0.02f;
			this.missionItemBtnBg = (GameObject)(Instantiate (this.Viewer.MissionItemBtn, _startPoint, Quaternion.identity));
			this.missionItemBtnBg.transform.parent = ((Component)(this.Viewer)).transform;
			this.Viewer.MissionContent.change_text (msgText);
			AutoScaleForNineCube asnc = (AutoScaleForNineCube)(this.missionItemBtnBg.GetComponent ("AutoScaleForNineCube"));
			Transform nine = asnc.Nines[(int)8];
			// Piece 8 of the nine-slice is moved to the start y plus the text height and two gaps,
			// less its own rendered height. The item background's piece 8 is then set to the same
			// y, so both frames end together.
			float tempTextHeight = _startPoint.y + this.Viewer.MissionContent.FontTotalHeight + this.taskGap * (int)2 - nine.renderer.bounds.size.y;
			Vector3 _tmp1=nine.position;
			_tmp1.y = tempTextHeight;
			nine.position = _tmp1;
			asnc.PrepChange ();
			asnc = (AutoScaleForNineCube)(((Component)(this.Viewer.MissionBg)).GetComponent ("AutoScaleForNineCube"));
			float _tmp;
			float backgroundHeight;
			_tmp = nine.position.y;
			backgroundHeight = _tmp;
			Vector3 _tmp2=asnc.Nines[(int)8].position;
			_tmp2.y = backgroundHeight;
			asnc.Nines[(int)8].position = _tmp2;
			asnc.PrepChange ();
			_btn = (GuiButtonWithEvent)(this.missionItemBtnBg.GetComponent ("GuiButtonWithEvent"));
			((GuiButtonWithEvent)_btn).AddObserver (this, "on_press");
			((GuiButtonWithEvent)_btn).AddObserver (this, "on_release_outside");
			((GuiButtonWithEvent)_btn).AddObserver (this, "on_release");
        } else {
			if (State == "COMPLETE") {
				// The complete button sits 0.6 to the right and slightly forward. Only the title
				// is written here, because the content is not appended in this state.
				_startPoint.x = _startPoint.x + 0.6f;
				_startPoint.z = _startPoint.z + 0.06f;
				this.completeBtn = (GameObject)(Instantiate (this.Viewer.CompleteBtn, _startPoint, Quaternion.identity));
				this.completeBtn.transform.parent = ((Component)(this.Viewer)).transform;
				this.Viewer.MissionContent.change_text (msgText);
				float theBtnHeight = _startPoint.y + this.Viewer.MissionContent.FontTotalHeight + this.taskGap;
				Vector3 _tmp1=this.completeBtn.transform.position;
				_tmp1.y = theBtnHeight;
				this.completeBtn.transform.position = _tmp1;
				this.textTotalHeight = this.textTotalHeight + this.completeBtnHeight;
				 _btn = (GuiButtonWithEvent)(completeBtn.GetComponent ("GuiButtonWithEvent"));
				((GuiButtonWithEvent)_btn).AddObserver (this, "on_release");
				// Tells the list, on Msger, that one mission is complete.
				this.Msger.PostNotification (this, "missionTipsShow");
			}
		}
		// Example: with FontTotalHeight 0.4, an in-progress entry returns 0.4 + 0.2 = 0.6, and a
		// complete one returns 0.3 + 0.6 = 0.9.
		this.textTotalHeight = this.textTotalHeight + this.Viewer.MissionContent.FontTotalHeight + this.taskGap * 2.5f;
		return this.textTotalHeight;
	}
	
	/// <summary>
	/// Types other than the four listed leave the badge sprite unchanged.
	/// </summary>
	public virtual void  set_title_bg (string _type, string _name, float font_size){
		if (_type == "TRUNK") {
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy (this.Viewer.MissionTitleType, (int)360, (int)85);
		} else {
			if (_type == "BRANCH") {
				The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy (this.Viewer.MissionTitleType, (int)316, (int)85);
			} else {
				if (_type == "BAIHUAN") {
					The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy (this.Viewer.MissionTitleType, (int)409, (int)85);
				} else {
					if (_type == "BREAK") {
						The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy (this.Viewer.MissionTitleType, (int)410, (int)38);
					}
				}
			}
		}
		//设置每个条目的标题
		Transform titleBg2 = this.Viewer.MissionTitleBg2;
		((Component)titleBg2).transform.localScale = new Vector3(font_size * (int)(((2 * (_name.Length - 11))) + 11), ((Component)(titleBg2)).transform.localScale.y, ((Component)(titleBg2)).transform.localScale.z);
		// The width is font_size times 2*(length-11)+11, where the length includes the eleven
		// leading spaces. A 4-character name gives a length of 15, so 0.05*19 = 0.95. An
		// 11-character name would give 1.65, so it is clamped to 1.57.
		if (((Component)titleBg2).transform.localScale.x > 1.57f) {
			float _tmp=1.57f;
			float tempScale=_tmp;
			Vector3 _tmp1=((Component)(titleBg2)).transform.localScale;
			Vector3 tempScaleV=_tmp1;
			tempScaleV.x = (float)tempScale;
			((Component)titleBg2).transform.localScale = tempScaleV;
		}
		// The third title piece is placed at the second piece's x plus its width scale.
		float _tmp2=((Component)titleBg2).transform.localPosition.x + ((Component)titleBg2).transform.localScale.x;
		float titleBg3X=_tmp2;
		Vector3 _tmp3=((Component)(this.Viewer.MissionTitleBg3)).transform.localPosition;
		Vector3 position=_tmp3;
		position.x = (float)titleBg3X;
		((Component)this.Viewer.MissionTitleBg3).transform.localPosition = position;
	}
	
	public virtual void  on_release (Notification e){
		object data = new haxe.lang.DynamicObject();
		Reflect.setField (data, "EventType", "click");
		Reflect.setField (data, "EventNode", "Mission");
		Reflect.setField (data, "EventFrom", "UIMission");
		// e.data is the released GameObject, and EventParam carries itemIndex so the receiver can
		// tell which entry was clicked.
		if (e.data == this.completeBtn) {
			Reflect.setField (data, "EventThingsName", "Mission_Get_Praise");
		} else {
			if (e.data == this.missionItemBtnBg) {
				Reflect.setField (data, "EventThingsName", "Mission_Link");
				// Releasing the background hides the pressed look that on_press showed.
				set_children_render(false);
			}
		}
		Reflect.setField (data, "EventParam", this.itemIndex);
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", data);
	}
	
	public virtual void  on_press (Notification e){
		set_children_render (true);
	}
	
	public virtual void  on_release_outside (Notification e){
		set_children_render(false);
	}
	void  set_children_render (bool _visible){
		Transform item;
		// Enumerating a Transform visits its direct children only. This needs missionItemBtnBg,
		// which exists only for IN_PROGRESS entries, the only ones wired to on_press and
		// on_release_outside.
		IEnumerator enumerator = ((IEnumerable)(this.missionItemBtnBg.transform)).GetEnumerator();
		while (enumerator.MoveNext()) {
			item =(Transform)((enumerator.Current));
			((Component)(item)).renderer.enabled = _visible;
		}
	}
}
