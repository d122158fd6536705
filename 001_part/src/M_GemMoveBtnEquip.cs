/*
 * Lets the player drag an equipped gem away and drop it to request removing it. A press on "BgBox"
 * arms a timer in Update. Held past m_totalTime without a release notification, the press copies
 * the gem sprite onto m_moveImage, which then follows the pointer. On mouse-up, a drop to the
 * right of m_gemCenterPos posts a "TakeOff" event with the gem index. initState must supply the
 * transforms and index first, and Awake subscribes to the sell-state notifications before Start
 * adds the button and page listeners.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_GemMoveBtnEquip : MonoBehaviour
{
	/// <summary>
	/// Here the hold threshold is 0.12 s, so a press becomes a drag sooner. Update handling starts
	/// enabled.
	/// </summary>
	public M_GemMoveBtnEquip()
	{
		this.m_gemCenterR = ((float)1.65);
		this.CurPage = 1;
		this.m_totalTime = ((float)0.12);
		this.isShowSellStatu = true;
		this.updateStart = true;
		this.isDone = true;
	}
	
	public virtual void Start()
	{
		this.AddEventListeners();
	}
	
	/// <summary>
	/// Viewer and Msger must be assigned before Start runs. The sell-state observers were already
	/// added in Awake.
	/// </summary>
	public new virtual void AddEventListeners()
	{
		this.Viewer.HashMap["BgBox"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["BgBox"].Button.AddObserver(this, "on_press");
		this.Msger.AddObserver(this, "GetCurrentPageNum");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxGemSell");
	}
	
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "SetSellBtnInit");
		NotificationCenter.DefaultCenter().AddObserver(this, "SetSellState");
	}
	
	/// <summary>
	/// "Show" suspends drag handling in Update and "Hide" resumes it. Other names change nothing.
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
	/// Resets the timer and isClick so a new hold can become a drag.
	/// </summary>
	public new virtual void on_press()
	{
		this.m_isButtonPress = true;
		this.m_nowTime = 0;
		this.isClick = false;
	}
	
	/// <summary>
	/// Once set, Update no longer enters drag mode for this press.
	/// </summary>
	public new virtual void on_release(Notification e)
	{
		this.isClick = true;
	}
	
	/// <summary>
	/// Mirrors the "GemParent" sprite's tile coordinates onto the moving image, then rebuilds its
	/// UVs with set_mesh_uv.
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
	/// Active only while isShowSellStatu is true and window 32 is current. At 60 fps, the 8th held
	/// frame (about 0.133 s) crosses the 0.12 s threshold.
	/// </summary>
	public virtual void Update()
	{
		if (this.isShowSellStatu && Und3WindowId.Get_WIN_id() == 32)
		{
			if (this.m_isButtonPress)
			{
				this.m_nowTime += Time.deltaTime;
				if (!(this.m_nowTime <= this.m_totalTime) && !this.isClick)
				{
					this.m_isTimeMoveGem = true;
					this.isDone = false;
					this.setGemImage();
				}
				if (Input.GetMouseButton(0) && this.m_isTimeMoveGem)
				{
					// Keeps the image at its own depth and offsets it 0.3 down and left of the
					// pointer.
					Vector3 pointerPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.m_moveImage.transform.position.z));
					Vector3 imagePos = this.m_moveImage.transform.position;
					imagePos.x = pointerPos.x - 0.3f;
					imagePos.y = pointerPos.y - 0.3f;
					this.m_moveImage.transform.position = imagePos;
				}
			}
			// Mouse-up checks the drop first, then clears the drag state and moves the image aside
			// to x = -100.
			if (Input.GetMouseButtonUp(0) && this.m_isButtonPress)
			{
				this.gemMoveCenter();
				this.m_isTimeMoveGem = false;
				this.m_isButtonPress = false;
				this.m_nowTime = 0;
				Vector3 parkedPos = this.m_moveImage.position;
				parkedPos.x = -100;
				this.m_moveImage.position = parkedPos;
			}
		}
	}
	
	private void gemMoveCenter()
	{
		Vector3 dropPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z));
		// A drop strictly right of the center point posts "TakeOff". For example, with the center
		// at 0, a drop at 0.8 posts and one at -0.5 does not. isClick is not consulted here, so a
		// short tap released right of center also posts.
		if (!(dropPos.x <= this.m_gemCenterPos.transform.position.x))
		{
			this.TakeOffGem();
		}
	}
	
	private void setBtnInfo(GameObject obj)
	{
		ButtonMove btn = ((ButtonMove)(((GameObject)this.Viewer.HashMap["BgBox"].GameObj).GetComponent("ButtonMove")));
		btn.set_drag_back(obj);
		btn.set_back_can_drag(true);
	}
	
	/// <summary>
	/// Stores num directly as the gem index and sets up no drag object.
	/// </summary>
	public new virtual void initState(bool isCircle, GameObject Point, GameObject Image, GameObject CutBg, Transform parentObj, int num)
	{
		this.isCircle = isCircle;
		this.m_gemCenterPos = Point.transform;
		this.m_moveImage = Image.transform;
		this.m_touchBar = CutBg.transform;
		this.m_gemID = num;
	}
	
	/// <summary>
	/// Posts a "TakeOff" click on "main_on_event" with the stored gem index and CurPage fixed at 0.
	/// </summary>
	private void TakeOffGem()
	{
		DynamicObject evt = new DynamicObject();
		DynamicObject eventParam = new DynamicObject();
		Reflect.setField(eventParam, "CurPage", 0);
		Reflect.setField(eventParam, "Index", this.m_gemID);
		Reflect.setField(evt, "EventType", "click");
		Reflect.setField(evt, "EventNode", "GemPanel");
		Reflect.setField(evt, "EventFrom", "UIGemPanel");
		Reflect.setField(evt, "EventThingsName", "TakeOff");
		Reflect.setField(evt, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
	}
	
	/// <summary>
	/// Stores the page as received, without adjusting it, and TakeOffGem does not use it.
	/// </summary>
	public new virtual void GetCurrentPageNum(Notification e)
	{
		this.CurPage = RuntimeServices.UnboxInt32(e.data);
	}
	
	/// <summary>
	/// Sets the drag-enable flag directly from a boolean payload.
	/// </summary>
	public new virtual void SetSellState(Notification e)
	{
		this.isShowSellStatu = RuntimeServices.UnboxBoolean(e.data);
	}
	
	public V_GemMoveBtnEquip Viewer;
	
	public NotificationCenter Msger;
	
	private Transform m_gemCenterPos;
	
	private bool isCircle;
	
	private float m_gemCenterR;
	
	private Transform selectBar;
	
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
	
	private bool updateStart;
	
	private bool isDone;
}
