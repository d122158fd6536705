/*
 * Lets the player drag a gem out of a panel and drop it to request wearing it. A press on the
 * "BgBox" button arms a timer in Update. If the press is held past m_totalTime without a release
 * notification, the gem's sprite is copied onto m_moveImage, which then follows the pointer. On
 * mouse-up, a drop to the left of m_gemCenterPos posts a "Wear" event carrying the gem index and
 * current page. initState must run before any drag, because it supplies the transforms and gem
 * index that Update and the event post use.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_GemMoveBtn : MonoBehaviour
{
	/// <summary>
	/// Defaults: a 0.24 s hold turns a press into a drag, the page starts at 1, and Update handling
	/// is enabled until a "Show" notification or SetSellState turns it off.
	/// </summary>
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
	
	/// <summary>
	/// Called from Start, so Viewer and Msger must already be assigned. Press and release come
	/// through the BgBox button, the page number comes through Msger, and sell state comes through
	/// the default notification center.
	/// </summary>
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
	
	/// <summary>
	/// A "Show" event suspends all drag handling in Update, and "Hide" resumes it. Any other event
	/// name leaves isShowSellStatu unchanged.
	/// </summary>
	public new virtual void On_HxGemSell(Notification e)
	{
		object thingsName = Reflect.@field(e.data, "EventThingsName");
		if (!(thingsName is string))
		{
			thingsName = RuntimeServices.Coerce(thingsName, typeof(string));
		}
		string eventName = ((string)thingsName);
		if (eventName == "Show")
		{
			this.isShowSellStatu = false;
		}
		else
		{
			if (eventName == "Hide")
			{
				this.isShowSellStatu = true;
			}
			else
			{
				if (eventName == "SellSelect")
				{
					object sellParam = Reflect.@field(e.data, "EventParam");
				}
			}
		}
	}
	
	/// <summary>
	/// Starts a new press from zero time and clears isClick, so Update can promote this press to a
	/// drag once the hold threshold passes.
	/// </summary>
	public new virtual void on_press()
	{
		this.m_isButtonPress = true;
		this.m_nowTime = 0;
		this.isClick = false;
	}
	
	/// <summary>
	/// Copies the tile coordinates of the gem sprite under "GemParent" onto the moving image.
	/// set_mesh_uv then applies the new coordinates to the mesh.
	/// </summary>
	private void setGemImage()
	{
		The_2D_Tile_Sprite_MeshUV gemSprite = ((The_2D_Tile_Sprite_MeshUV)(this.Viewer.HashMap["GemParent"].GameObj).GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)));
		The_2D_Tile_Sprite_MeshUV imageSprite = ((The_2D_Tile_Sprite_MeshUV)this.m_moveImage.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)));
		imageSprite.SpriteX = gemSprite.SpriteX;
		imageSprite.SpriteY = gemSprite.SpriteY;
		imageSprite.set_mesh_uv();
	}
	
	/// <summary>
	/// Marks the press as a plain click, which stops Update from entering drag mode and makes
	/// gemMoveCenter skip posting.
	/// </summary>
	public new virtual void on_release(Notification e)
	{
		this.isClick = true;
	}
	
	/// <summary>
	/// Everything here runs only while isShowSellStatu is true and window id 32 is current. At 60
	/// fps (about 0.0167 s per frame), the 15th held frame pushes m_nowTime to about 0.25, past the
	/// 0.24 threshold.
	/// </summary>
	public virtual void Update()
	{
		if (this.isShowSellStatu && Und3WindowId.Get_WIN_id() == 32)
		{
			if (this.m_isButtonPress)
			{
				this.m_nowTime += Time.deltaTime;
				// Once past the threshold, this branch repeats every frame while the press lasts,
				// so the sprite is copied again each frame.
				if (!(this.m_nowTime <= this.m_totalTime) && !this.isClick)
				{
					this.m_isTimeMoveGem = true;
					this.isDone = false;
					this.setGemImage();
				}
				if (Input.GetMouseButton(0) && this.m_isTimeMoveGem)
				{
					// Uses the image's own z so it keeps its depth. The 0.3 offsets keep the image
					// below and to the left of the pointer.
					Vector3 pointerPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.m_moveImage.transform.position.z));
					Vector3 imagePos = this.m_moveImage.transform.position;
					imagePos.x = pointerPos.x - 0.3f;
					imagePos.y = pointerPos.y - 0.3f;
					this.m_moveImage.transform.position = imagePos;
				}
			}
			// Mouse-up ends any armed press, whether or not a drag began. The drop is checked
			// first, then the flags and timer are reset.
			if (Input.GetMouseButtonUp(0) && this.m_isButtonPress)
			{
				this.gemMoveCenter();
				this.m_isTimeMoveGem = false;
				this.m_isButtonPress = false;
				this.m_nowTime = 0;
				// Moves the image aside to x = -100 until the next drag repositions it.
				Vector3 parkedPos = this.m_moveImage.position;
				parkedPos.x = -100;
				this.m_moveImage.position = parkedPos;
			}
		}
	}
	
	/// <summary>
	/// A drop strictly left of the center point posts "Wear" unless the press was a click. For
	/// example, with the center at x 0, a drop at -1.2 posts and a drop at 0.5 does nothing.
	/// </summary>
	private void gemMoveCenter()
	{
		Vector3 dropPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z));
		if (!(dropPos.x >= this.m_gemCenterPos.transform.position.x) && !this.isClick)
		{
			this.ReceiveSendMessage();
		}
	}
	
	private void setBtnInfo(GameObject obj)
	{
		ButtonMove btn = ((ButtonMove)(((GameObject)this.Viewer.HashMap["BgBox"].GameObj).GetComponent("ButtonMove")));
		btn.set_drag_back(obj);
		btn.set_back_can_drag(true);
	}
	
	/// <summary>
	/// The transforms are stored before initDrag, which reads m_moveImage. The gem index is the
	/// "Index" field of element num in info's "Gems" array.
	/// </summary>
	public new virtual void initState(bool isCircle, GameObject Point, GameObject Image, GameObject CutBg, Transform parentObj, int num, DynamicObject info)
	{
		this.isCircle = isCircle;
		this.m_gemCenterPos = Point.transform;
		this.m_moveImage = Image.transform;
		this.m_touchBar = CutBg.transform;
		object gems = Reflect.@field(info, "Gems");
		if (!(gems is Array))
		{
			gems = RuntimeServices.Coerce(gems, typeof(Array));
		}
		object gem = HxArray.getChildByIndex(((Array)gems), num);
		this.m_gemID = RuntimeServices.UnboxInt32(Reflect.@field(gem, "Index"));
		this.initDrag();
		this.setBtnInfo(parentObj.gameObject);
	}
	
	/// <summary>
	/// Packs the gem index and CurPage into EventParam and posts a "Wear" click on "main_on_event"
	/// through the default center.
	/// </summary>
	private void ReceiveSendMessage()
	{
		DynamicObject evt = new DynamicObject();
		DynamicObject eventParam = new DynamicObject();
		Reflect.setField(eventParam, "Index", this.m_gemID);
		Reflect.setField(eventParam, "CurPage", this.CurPage);
		Reflect.setField(evt, "EventType", "click");
		Reflect.setField(evt, "EventNode", "GemPanel");
		Reflect.setField(evt, "EventFrom", "UIGemPanel");
		Reflect.setField(evt, "EventThingsName", "Wear");
		Reflect.setField(evt, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
	}
	
	/// <summary>
	/// Stores the received page minus one. For example, 3 becomes 2, which is the value later sent
	/// as CurPage.
	/// </summary>
	public new virtual void GetCurrentPageNum(Notification e)
	{
		this.CurPage = RuntimeServices.UnboxInt32(e.data);
		this.CurPage--;
	}
	
	/// <summary>
	/// Registers the moving image and its sprite as the drag object of the BgBox ButtonMove,
	/// together with the vector (23, 34).
	/// </summary>
	public new virtual void initDrag()
	{
		ButtonMove btn = ((ButtonMove)(((GameObject)this.Viewer.HashMap["BgBox"].GameObj).GetComponent(typeof(ButtonMove))));
		ButtonMoveParamObj obj = new ButtonMoveParamObj();
		obj.CanDragObj = this.m_moveImage.gameObject;
		obj.DragBmpSpriteMeshUV = ((The_2D_Tile_Sprite_MeshUV)this.m_moveImage.gameObject.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)));
		obj.Vec2 = new Vector2(((float)23), ((float)34));
		btn.SetDragObject(obj, true);
	}
	
	/// <summary>
	/// Sets the same flag as "Show"/"Hide" directly from a boolean payload.
	/// </summary>
	public new virtual void SetSellState(Notification e)
	{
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
