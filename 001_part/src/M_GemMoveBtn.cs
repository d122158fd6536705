using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_GemMoveBtn : MonoBehaviour
{
	public M_GemMoveBtn()
	{
		this.m_gemCenterR = ((float)1.65);
		this.CurPage = 1;
		this.m_totalTime = ((float)0.24);
		this.isShowSellStatu = true;
		this.isDone = true;
	}
	
	public virtual void Start()
	{
		this.AddEventListeners();
	}
	
	public new virtual void AddEventListeners()
	{
		this.Viewer.HashMap["BgBox"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["BgBox"].Button.AddObserver(this, "on_press");
		this.Msger.AddObserver(this, "SetSellBtnInit");
		this.Msger.AddObserver(this, "GetCurrentPageNum");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxGemSell");
		NotificationCenter.DefaultCenter().AddObserver(this, "SetSellState");
	}
	
	public virtual void Awake()
	{
	}
	
	public new virtual void On_HxGemSell(Notification e)
	{
		object o = Reflect.@field(e.data, "EventThingsName");
		object o_1 = o;
		if (!(o is string))
		{
			o_1 = RuntimeServices.Coerce(o, typeof(string));
		}
		string s = ((string)o_1);
		string s_1 = s;
		if (s_1 == "Show")
		{
			// A "Show" event pauses dragging and "Hide" resumes it; any other name leaves the
			// state as it is.
			this.isShowSellStatu = false;
		}
		else
		{
			if (s_1 == "Hide")
			{
				this.isShowSellStatu = true;
			}
			else
			{
				if (s_1 == "SellSelect")
				{
					object o_2 = Reflect.@field(e.data, "EventParam");
				}
			}
		}
	}
	
	public new virtual void on_press()
	{
		this.m_isButtonPress = true;
		this.m_nowTime = 0;
		this.isClick = false;
	}
	
	private void setGemImage()
	{
		The_2D_Tile_Sprite_MeshUV m = ((The_2D_Tile_Sprite_MeshUV)(this.Viewer.HashMap["GemParent"].GameObj).GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)));
		The_2D_Tile_Sprite_MeshUV m_1 = ((The_2D_Tile_Sprite_MeshUV)this.m_moveImage.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)));
		m_1.SpriteX = m.SpriteX;
		m_1.SpriteY = m.SpriteY;
		m_1.set_mesh_uv();
	}
	
	public new virtual void on_release(Notification e)
	{
		this.isClick = true;
	}
	
	public virtual void Update()
	{
		M_GemMoveBtn t1 = this;
		// Dragging runs only while the sell view is not shown and the window id is 32; in any
		// other state presses and releases are ignored.
		if (this.isShowSellStatu && Und3WindowId.Get_WIN_id() == 32)
		{
			if (this.m_isButtonPress)
			{
				this.m_nowTime += Time.deltaTime;
				// The hold must exceed m_totalTime (0.24 s) with no release first; a quicker tap
				// sets isClick and never starts a drag.
				if (!(this.m_nowTime <= this.m_totalTime) && !this.isClick)
				{
					this.m_isTimeMoveGem = true;
					this.isDone = false;
					// The gem sprite is copied again on every frame after the threshold while the
					// button is still held.
					this.setGemImage();
				}
				if (Input.GetMouseButton(0) && this.m_isTimeMoveGem)
				{
					// The icon's current z is passed as the depth so the converted point lies at
					// the icon's own depth.
					Vector3 v = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.m_moveImage.transform.position.z));
					// The 0.3 world-unit offsets keep the dragged copy slightly off the pointer
					// rather than centred under it.
					Vector3 imagePos = this.m_moveImage.transform.position;
					imagePos.x = v.x - 0.3f;
					imagePos.y = v.y - 0.3f;
					this.m_moveImage.transform.position = imagePos;
				}
			}
			// This runs even if no drag started, so a release after a short tap still goes through
			// gemMoveCenter, which then skips because isClick is set.
			if (Input.GetMouseButtonUp(0) && this.m_isButtonPress)
			{
				// The drop side is checked before the flags are reset and before the copy is moved
				// away.
				t1.gemMoveCenter();
				this.m_isTimeMoveGem = false;
				this.m_isButtonPress = false;
				this.m_nowTime = 0;
				// The copy is parked at x = -100 to hide it until the next drag.
				Vector3 parkedPos = this.m_moveImage.position;
				parkedPos.x = -100;
				this.m_moveImage.position = parkedPos;
			}
		}
	}
	
	private void gemMoveCenter()
	{
		M_GemMoveBtn t1 = this;
		Vector3 v = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z));
		// Only a drop left of the centre mark, after a real hold, sends the equip event.
		if (!(v.x >= this.m_gemCenterPos.transform.position.x) && !this.isClick)
		{
			t1.ReceiveSendMessage();
		}
	}
	
	private void setBtnInfo(GameObject obj)
	{
		ButtonMove btn = ((ButtonMove)(((GameObject)this.Viewer.HashMap["BgBox"].GameObj).GetComponent("ButtonMove")));
		btn.set_drag_back(obj);
		btn.set_back_can_drag(true);
	}
	
	public new virtual void initState(bool isCircle, GameObject Point, GameObject Image, GameObject CutBg, Transform parentObj, int num, DynamicObject info)
	{
		M_GemMoveBtn t1 = this;
		this.isCircle = isCircle;
		this.m_gemCenterPos = Point.transform;
		this.m_moveImage = Image.transform;
		this.m_touchBar = CutBg.transform;
		object o = Reflect.@field(info, "Gems");
		object o_1 = o;
		if (!(o is Array))
		{
			o_1 = RuntimeServices.Coerce(o_1, typeof(Array));
		}
		// num is the index into the info's Gems array; the gem's own Index field, not num, becomes
		// the id that is sent.
		object n = HxArray.getChildByIndex(((Array)o_1), num);
		int n_1 = RuntimeServices.UnboxInt32(Reflect.@field(n, "Index"));
		this.m_gemID = n_1;
		// initDrag must run before setBtnInfo because both configure the same ButtonMove on BgBox.
		this.initDrag();
		t1.setBtnInfo(parentObj.gameObject);
	}
	
	private void ReceiveSendMessage()
	{
		DynamicObject ev = new DynamicObject();
		DynamicObject ev_1 = new DynamicObject();
		Reflect.setField(ev_1, "Index", this.m_gemID);
		// CurPage is sent as it stands; it starts at 1 and after any page notification holds the
		// received number minus one.
		Reflect.setField(ev_1, "CurPage", this.CurPage);
		Reflect.setField(ev, "EventType", "click");
		Reflect.setField(ev, "EventNode", "GemPanel");
		Reflect.setField(ev, "EventFrom", "UIGemPanel");
		Reflect.setField(ev, "EventThingsName", "Wear");
		Reflect.setField(ev, "EventParam", ev_1);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ev);
	}
	
	public new virtual void GetCurrentPageNum(Notification e)
	{
		this.CurPage = RuntimeServices.UnboxInt32(e.data);
		// The incoming page number is one-based; it is stored one lower, so page 3 is kept as 2.
		this.CurPage--;
	}
	
	public new virtual void initDrag()
	{
		ButtonMove btn = ((ButtonMove)(((GameObject)this.Viewer.HashMap["BgBox"].GameObj).GetComponent(typeof(ButtonMove))));
		ButtonMoveParamObj obj = new ButtonMoveParamObj();
		obj.CanDragObj = this.m_moveImage.gameObject;
		obj.DragBmpSpriteMeshUV = ((The_2D_Tile_Sprite_MeshUV)this.m_moveImage.gameObject.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)));
		// 23 and 34 are handed to ButtonMove as given.
		obj.Vec2 = new Vector2(((float)23), ((float)34));
		btn.SetDragObject(obj, true);
	}
	
	public new virtual void SetSellState(Notification e)
	{
		// A direct true or false from this notification overrides whatever the sell events last
		// set.
		this.isShowSellStatu = RuntimeServices.UnboxBoolean(e.data);
	}
	
	public V_GemMoveBtn Viewer;
	
	public NotificationCenter Msger;
	
	private Transform m_gemCenterPos;
	
	private bool isCircle;
	
	private float m_gemCenterR;
	
	private Transform m_moveImage;
	
	private Transform m_touchBar;
	
	private bool isSlipDraging;
	
	private int CurPage;
	
	private int m_gemID;
	
	private float m_totalTime;
	
	private float m_nowTime;
	
	private bool m_isTimeMoveGem;
	
	private bool m_isCanMoveGem;
	
	private bool m_isButtonPress;
	
	private bool isShowSellStatu;
	
	private bool isClick;
	
	private GuiButton m_setNoDrag;
	
	private PageDrag m_pageDrag;
	
	private bool isDone;
}
