/*
 * Runs one entry in the feature-preview list. SetInfo gives the entry its label, its initial
 * selected or unselected look, the scroll view it lives in, and its id. Start hooks the button to
 * on_release. A click that is not during a scroll swaps the selected look from the entry recorded
 * in M_BecomeStrong's statics to this one, records this entry as current, and posts Functionstate
 * with the id. The posted id is the int itself, while M_BecomeStrong.sendData posts it as a
 * string.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_BecomeStrong_Gongneng_Yugao_Intro : MonoBehaviour
{
	public V_BecomeStrong_Gongneng_Yugao_Intro Viewer;
	public NotificationCenter Msger;
	private Slip _slip;
	private int id;
	
	public M_BecomeStrong_Gongneng_Yugao_Intro() 
		: base()
	{
	}
	
	public virtual void Start()
	{
		this.Viewer.Gongneng_Yugao_left_Btn.AddObserver(this, "on_release");
	}
	
	public virtual void on_release(Notification e)
	{
		M_BecomeStrong_Gongneng_Yugao_Intro _gthis = this;
		// Ignores taps while the list is still moving, so a scrolling drag does not change the
		// selection.
		if (this._slip && this._slip.back_is_sliping()) {
			return;
		}
		// Relies on M_BecomeStrong having stored item 0 in these statics when the list was built.
		_gthis.set_meshUV(M_BecomeStrong.Btn_uv_old, 352);
		M_BecomeStrong.Btn_text_old.color = new Color(0.976f, 0.639f, 0.224f, 1f);
		_gthis.set_meshUV(this.Viewer.Gongneng_Yugao_left_Btn_uv, 282);
		this.Viewer.Gongneng_Yugao_btn_text1.color = new Color((float) 1, (float) 1, (float) 1, (float) 1);
		M_BecomeStrong.Btn_uv_old = this.Viewer.Gongneng_Yugao_left_Btn_uv;
		M_BecomeStrong.Btn_text_old = this.Viewer.Gongneng_Yugao_btn_text1;
		M_BecomeStrong.id_old = this.id;
		DynamicObject ev = new DynamicObject();
		Reflect.setField(ev, "EventType", "click");
		Reflect.setField(ev, "EventNode", "BecomeStrong");
		Reflect.setField(ev, "EventFrom", "UIBecomeStrong");
		Reflect.setField(ev, "EventThingsName", "Functionstate");
		Reflect.setField(ev, "EventParam", this.id);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ev);
		// Tells other listeners which preview is now selected.
		NotificationCenter.DefaultCenter().PostNotification(this, "on_click_clicked", this.id);
	}
	
	public virtual void SetInfo(bool isChoosed, object e, Slip slip_t, int id_)
	{
		M_BecomeStrong_Gongneng_Yugao_Intro _gthis = this;
		// The label is whatever ToString gives for the entry, so e must not be null.
		this.Viewer.Gongneng_Yugao_btn_text1.text = e.ToString();
		if (isChoosed) {
			_gthis.set_meshUV(this.Viewer.Gongneng_Yugao_left_Btn_uv, 282);
			this.Viewer.Gongneng_Yugao_btn_text1.color = new Color((float) 1, (float) 1, (float) 1, (float) 1);
		}
		else {
			_gthis.set_meshUV(this.Viewer.Gongneng_Yugao_left_Btn_uv, 352);
			this.Viewer.Gongneng_Yugao_btn_text1.color = new Color(0.976f, 0.639f, 0.224f, 1f);
		}
		// Kept so on_release can check whether the list is still scrolling.
		this._slip = slip_t;
		this.id = id_;
	}
	
	private void set_meshUV(The_2D_Tile_Sprite_MeshUV _mesh, int _y)
	{
		_mesh.SpriteY = _y;
		_mesh.set_mesh_uv();
	}
}
