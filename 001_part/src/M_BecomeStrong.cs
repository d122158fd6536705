/*
 * Drives the two-page "become strong" panel. Page 1 is a six-tab list of power-up tips, and page 2
 * is a scrolling list of feature previews. Start calls init, which shows page 1 with tab 0
 * selected, hooks every button to on_release, subscribes to the Init, Show/Hide and Functionstate
 * notifications, and announces CreatePerfabDone. An Init notification builds one preview item per
 * entry after half a second. The static id_old, Btn_uv_old and Btn_text_old are shared with those
 * items, so whichever item is clicked last can deselect the one before it. Outgoing requests are
 * posted as main_on_event envelopes through sendData and sendHideEvent.
 */
using System;
using UnityEngine;
using System.Collections;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class M_BecomeStrong : MonoBehaviour
{
	public V_BecomeStrong Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// The number of preview items built. It stays 0 until an Init arrives, which keeps the Hide
	/// loop from touching AllItems before they exist.
	/// </summary>
	private int num;
	private object info;
	/// <summary>
	/// The vertical step between preview items, in local units.
	/// </summary>
	private float Y_start;
	/// <summary>
	/// The index of the selected page-1 tab; on_release deselects it before choosing a new one.
	/// </summary>
	private int zl_btn_num;
	/// <summary>
	/// The selected preview id, set by the items and reset to 0 on Show.
	/// </summary>
	public static int id_old;
	public static The_2D_Tile_Sprite_MeshUV Btn_uv_old;
	public static TextMesh Btn_text_old;
	private C_BecomeStrong_Gongneng_Yugao_Intro[] AllItems;
	
	public M_BecomeStrong() 
		: base()
	{
		this.Y_start = 0.5202594f;
	}
	
	public virtual void Start()
	{
		this.init();
	}
	
	public virtual void init()
	{
		M_BecomeStrong _gthis = this;
		this.Viewer.Gongneng_Yugao_edge_slipbg.active = false;
		this.Viewer.BecomeImproveIntro.active = true;
		int i = 0;
		// Starts on page 1: the four page-1 markers are on and the page-2 markers are off.
		for (; i < 4; i++) {
			this.Viewer.Zhanli_Up_Active[i].active = true;
			this.Viewer.Gongneng_Yugao_Active[i].active = false;
		}
		i = 1;
		// Tabs 1 to 5 get the unselected look (mesh 352, orange text). Tab 0 is then given the
		// selected look (282, white), which matches zl_btn_num's initial value of 0.
		for (; i < 6; i++) {
			this.Viewer.Zhanli_Up_Items_Content[i].active = false;
			_gthis.set_meshUV(this.Viewer.LimitActivity_left_Btn[i], 352);
			this.Viewer.LimitActivity_left_btn_text[i].color = new Color(0.976f, 0.639f, 0.224f, 1f);
		}
		this.Viewer.Zhanli_Up_Items_Content[0].active = true;
		_gthis.set_meshUV(this.Viewer.LimitActivity_left_Btn[0], 282);
		this.Viewer.LimitActivity_left_btn_text[0].color = new Color((float) 1, (float) 1, (float) 1, (float) 1);
		i = 0;
		for (; i < 6; i++) {
			GuiButtonWithEvent tip = (GuiButtonWithEvent) this.Viewer.Zhanli_Up_Item[i].GetComponent("GuiButtonWithEvent");
			tip.AddObserver(this, "on_release");
			this.Viewer.Jump_Button[i].AddObserver(this, "on_release");
		}
		this.Viewer.BecomeStrong_Pages_1_Bg.AddObserver(this, "on_release");
		this.Viewer.BecomeStrong_Pages_2_Bg.AddObserver(this, "on_release");
		this.Viewer.Hide_Btn.AddObserver(this, "on_release");
		// The three observers are registered before CreatePerfabDone is posted, so a listener that
		// replies straight away is still heard.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBecomeStrong_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBecomeStrongShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBecomeStrong_Functionstate_Init");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}
	
	public virtual void on_HxBecomeStrong_Init(Notification e)
	{
		this.StartCoroutine(this.GongnengYugao_Init(e));
	}
	
	/// <summary>
	/// Waits half a second before reading the notification, then builds the preview list only when
	/// EventThingsName is "Init".
	/// </summary>
	public virtual IEnumerator GongnengYugao_Init(Notification e)
	{
		Vector3 pos = new Vector3();
		yield return new WaitForSeconds(0.5f);
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init")) {
			this.info = Reflect.field(e.data, "EventParam");
			M_BecomeStrong _g18 = this;
			object _g17 = this.info;
			if (!(_g17 is Array)) {
				_g17 = RuntimeServices.Coerce(_g17, typeof(Array));
			}
			_g18.num = HxArray.getLength((Array) _g17);
			this.AllItems = new C_BecomeStrong_Gongneng_Yugao_Intro[this.num];
			int i = 0;
			while (i < this.num) {
				pos = new Vector3();
				pos.x = -9.398268f;
				// Items are stacked upward from a small offset. Item 2, for example, sits at 2 *
				// 0.5202594 - 0.02778435 ≈ 1.0127.
				pos.y = (float) i * this.Y_start - 0.02778435f;
				pos.z = 0;
				C_BecomeStrong_Gongneng_Yugao_Intro item = new C_BecomeStrong_Gongneng_Yugao_Intro();
				item.Build(null, this.Viewer.BecomeStrong_Gongneng_Yugao_Intro, this.Viewer.Gongneng_Yugao_Intro.transform, pos);
				// The first item is built selected and recorded in the statics, so the first click
				// on another item has something to deselect.
				if (i == 0) {
					M_BecomeStrong_Gongneng_Yugao_Intro _g16 = item._model;
					bool _g15 = true;
					object _g14 = this.info;
					if (!(_g14 is Array)) {
						_g14 = RuntimeServices.Coerce(_g14, typeof(Array));
					}
					_g16.SetInfo(_g15, HxArray.getChildByIndex((Array) _g14, i), this.Viewer.Gongneng_Yugao_slip, i);
					M_BecomeStrong.Btn_uv_old = item._model.Viewer.Gongneng_Yugao_left_Btn_uv;
					M_BecomeStrong.Btn_text_old = item._model.Viewer.Gongneng_Yugao_btn_text1;
				}
				else {
					M_BecomeStrong_Gongneng_Yugao_Intro _g13 = item._model;
					bool _g12 = false;
					object _g11 = this.info;
					if (!(_g11 is Array)) {
						_g11 = RuntimeServices.Coerce(_g11, typeof(Array));
					}
					_g13.SetInfo(_g12, HxArray.getChildByIndex((Array) _g11, i), this.Viewer.Gongneng_Yugao_slip, i);
				}
				this.AllItems[i] = item;
				i++;
			}
			// Reuses pos for the scroll end edge: x and z keep the last item's values, and y is
			// fixed at 17.05. The page position is then reset.
			pos.y = 17.05f;
			this.Viewer.Gongneng_Yugao_slip.set_end_edge_pos_dis(pos);
			this.Viewer.Gongneng_Yugao_slip.reset_page_pos();
		}
	}
	
	public virtual void on_HxBecomeStrongShowClose(Notification e)
	{
		object x = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(x, "Show")) {
			// Show raises the click layer to 1 and resets the preview selection to 0. Hide lowers
			// the layer, asks for this control to be destroyed, and destroys every preview item
			// that was built.
			ClickLayer.NowClickLayer = 1;
			M_BecomeStrong.id_old = 0;
		}
		else {
			if (RuntimeServices.EqualityOperator(x, "Hide")) {
				ClickLayer.NowClickLayer = 0;
				NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_BecomeStrong");
				for (int i = 0; i < this.num; i++) {
					if (!RuntimeServices.EqualityOperator(this.AllItems[i], null)) {
						this.AllItems[i].Destroy();
					}
				}
			}
		}
	}
	
	public virtual void on_HxBecomeStrong_Functionstate_Init(Notification e)
	{
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Functionstate")) {
			return;
		}
		ColorTextMain _g = (ColorTextMain) this.Viewer.Gongneng_Yugao_Intro_text.GetComponent("ColorTextMain");
		// Preview 0 shows the extra picture, so its text is wrapped narrower (3.2 rather than
		// 4.65).
		if (M_BecomeStrong.id_old == 0) {
			this.Viewer.Nvdi_pic.active = true;
			((ColorTextMain)_g).MaxWidth = 3.2f;
		}
		else {
			this.Viewer.Nvdi_pic.active = false;
			((ColorTextMain)_g).MaxWidth = 4.65f;
		}
		object _g11 = Reflect.field(e.data, "EventParam");
		ColorTextMain _g1 = _g;
		object _g2 = _g11;
		if (!(_g2 is string)) {
			_g2 = RuntimeServices.Coerce(_g2, typeof(string));
		}
		// The text shown comes from EventParam, coerced to a string if needed.
		_g1.change_text((string) _g2);
	}
	
	/// <summary>
	/// A coroutine, because the page-2 branch has to wait one fixed update between sending
	/// Functionstate and opening the screen mask.
	/// </summary>
	public virtual IEnumerator on_release(Notification e)
	{
		int i = 0;
		if (((UnityEngine.Object) (e.data as GameObject)).name == "BecomeStrong_Pages_1_Bg") {
			i = 0;
			// The loop's increment clause turns off page-2 marker i before i advances, so each
			// pass shows one page-1 marker and hides its page-2 partner.
			for (; i < 4; this.Viewer.Gongneng_Yugao_Active[i].active = false, i++) {
				this.Viewer.Zhanli_Up_Active[i].active = true;
			}
			this.Viewer.Gongneng_Yugao_edge_slipbg.active = false;
			this.Viewer.BecomeImproveIntro.active = true;
		}
		else {
			if (((UnityEngine.Object) (e.data as GameObject)).name == "BecomeStrong_Pages_2_Bg") {
				i = 0;
				// The reverse of page 1: each pass hides page-1 marker i and shows page-2 marker
				// i.
				for (; i < 4; this.Viewer.Gongneng_Yugao_Active[i].active = true, i++) {
					this.Viewer.Zhanli_Up_Active[i].active = false;
				}
				this.Viewer.Gongneng_Yugao_edge_slipbg.active = true;
				this.Viewer.BecomeImproveIntro.active = false;
				// Requests the description for the preview selected last, or 0 after a Show.
				this.sendData("Functionstate", M_BecomeStrong.id_old.ToString());
				yield return new WaitForFixedUpdate();
				NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Gongneng_Yugao_info_Show_Area");
			}
			else {
				// The current tab is always deselected first and reselected after the match below.
				// A Goto or Hide button leaves zl_btn_num unchanged, so its tab simply comes back.
				// Clicking LimitActivity_left_Btn3 while tab 0 is selected hides content 0 and
				// shows content 2 with the white, 282 look.
				this.Viewer.Zhanli_Up_Items_Content[this.zl_btn_num].active = false;
				this.set_meshUV(this.Viewer.LimitActivity_left_Btn[this.zl_btn_num], 352);
				this.Viewer.LimitActivity_left_btn_text[this.zl_btn_num].color = new Color(0.976f, 0.639f, 0.224f, 1f);
				string name = ((UnityEngine.Object) (e.data as GameObject)).name;
				if (name == "LimitActivity_left_Btn1") {
					this.Viewer.Zhanli_Up_Items_Content[0].active = true;
					this.zl_btn_num = 0;
				}
				else {
					if (name == "LimitActivity_left_Btn2") {
						this.Viewer.Zhanli_Up_Items_Content[1].active = true;
						this.zl_btn_num = 1;
					}
					else {
						if (name == "LimitActivity_left_Btn3") {
							this.Viewer.Zhanli_Up_Items_Content[2].active = true;
							this.zl_btn_num = 2;
						}
						else {
							if (name == "LimitActivity_left_Btn4") {
								this.Viewer.Zhanli_Up_Items_Content[3].active = true;
								this.zl_btn_num = 3;
							}
							else {
								if (name == "LimitActivity_left_Btn5") {
									this.Viewer.Zhanli_Up_Items_Content[4].active = true;
									this.zl_btn_num = 4;
								}
								else {
									if (name == "LimitActivity_left_Btn6") {
										this.Viewer.Zhanli_Up_Items_Content[5].active = true;
										this.zl_btn_num = 5;
									}
									else {
										if (name == "Goto_Text_Btn1") {
											this.sendData("Launch", "BattleArray");
										}
										else {
											if (name == "Goto_Text_Btn2") {
												this.sendData("Launch", "PeopleProperty");
											}
											else {
												if (name == "Goto_Text_Btn3") {
													this.sendData("Launch", "GatherHero");
												}
												else {
													if (name == "Goto_Text_Btn4") {
														this.sendData("Launch", "Tattoo");
													}
													else {
														if (name == "Goto_Text_Btn5") {
															this.sendData("Launch", "GemInLaid");
														}
														else {
															if (name == "Hide_Btn") {
																this.sendHideEvent();
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				this.Viewer.Zhanli_Up_Items_Content[this.zl_btn_num].active = true;
				this.set_meshUV(this.Viewer.LimitActivity_left_Btn[this.zl_btn_num], 282);
				this.Viewer.LimitActivity_left_btn_text[this.zl_btn_num].color = new Color((float) 1, (float) 1, (float) 1, (float) 1);
			}
		}
	}
	
	public virtual void sendData(string eventThingsName, string eventParam)
	{
		DynamicObject ev = new DynamicObject();
		Reflect.setField(ev, "EventType", "click");
		Reflect.setField(ev, "EventNode", "BecomeStrong");
		Reflect.setField(ev, "EventFrom", "UIBecomeStrong");
		Reflect.setField(ev, "EventThingsName", eventThingsName);
		Reflect.setField(ev, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ev);
		// Functionstate also tells on_click_clicked listeners which preview id is current.
		if (eventThingsName == "Functionstate") {
			NotificationCenter.DefaultCenter().PostNotification(this, "on_click_clicked", M_BecomeStrong.id_old);
		}
	}
	
	/// <summary>
	/// Builds the same envelope as sendData, but with a null parameter; closing only happens when a
	/// Hide comes back through on_HxBecomeStrongShowClose.
	/// </summary>
	public virtual void sendHideEvent()
	{
		DynamicObject ev = new DynamicObject();
		Reflect.setField(ev, "EventType", "click");
		Reflect.setField(ev, "EventNode", "BecomeStrong");
		Reflect.setField(ev, "EventFrom", "UIBecomeStrong");
		Reflect.setField(ev, "EventThingsName", "Hide");
		Reflect.setField(ev, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ev);
	}
	
	/// <summary>
	/// Changing SpriteY has no visible effect until set_mesh_uv rebuilds the UVs.
	/// </summary>
	private void set_meshUV(The_2D_Tile_Sprite_MeshUV _mesh, int _y)
	{
		_mesh.SpriteY = _y;
		_mesh.set_mesh_uv();
	}
}
