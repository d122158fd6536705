/*
 * Makes a button tell a click, a page swipe and a drag apart by press time and pointer speed.
 * Start looks up the GuiButton, CenterPoint, the drag target and both sprite UV components.
 * on_press records position and time, and Update and the release handlers compare the elapsed time
 * with PageChangeJudgeTime and DragClickJudgeTime. A fast movement posts drag_opt_change_page on
 * the default center, while clicks and drop results go to this GameObject via SendMessage.
 */
using System;
using haxe.lang;
using UnityEngine;

[Serializable]
public class Button_Move : MonoBehaviour
{
	public string MsgReceivePageName;

	/// <summary>
	/// The axis that change_page_judge measures, "X" or "Y"; any other value gives speed 0, so no
	/// page change is reported.
	/// </summary>
	public string MoveDirection;

	public bool BtnEnable;

	public bool BtnCanDrag;

	public bool BtnAllive;

	public bool JudgeBackDrag;

	public GameObject DragObjectCenterPos;

	public GameObject DragObject;

	public string DragObjectCenterPosName;

	public GameObject CenterPoint;

	public float DragClickJudgeTime;

	/// <summary>
	/// A release within this many seconds is tested as a swipe; after it, Update tests a held press
	/// every frame.
	/// </summary>
	public float PageChangeJudgeTime;

	private float DragStartTime;

	private float DragEndTime;

	private Vector3 DragStartPos;

	private Vector3 DragEndPos;

	private The_2D_Tile_Sprite_MeshUV DragObjectUV;

	public GameObject HeadBmp;

	private The_2D_Tile_Sprite_MeshUV HeadBmpUV;

	private object Camera;

	private bool ButtonIsPress;

	private bool ButtonHasDrag;

	private bool ButtonDrag;

	private Vector3 DragOverPos;

	private Vector3 BtnOrginPosition;

	private GuiButton BtnStateInfo;

	/// <summary>
	/// Swipe threshold in pixels per second, shared by every instance.
	/// </summary>
	[NonSerialized]
	private static float ChangePageSpeed = 300f;

	public Button_Move()
	{
		MsgReceivePageName = string.Empty;
		MoveDirection = "X";
		BtnEnable = true;
		BtnCanDrag = true;
		BtnAllive = true;
		this.JudgeBackDrag = true;
		DragObjectCenterPosName = string.Empty;
		DragClickJudgeTime = 0.4f;
		PageChangeJudgeTime = 0.2f;
		DragOverPos = Vector3.zero;
	}

	public virtual void Awake()
	{
		BtnEnable = true;
		BtnAllive = true;
	}

	public virtual void Start()
	{
		// Dragging stays off until button_can_drag allows it.
		BtnStateInfo = (GuiButton)gameObject.GetComponent("GuiButton");
		BtnStateInfo.IsCanDrag = false;
		BtnOrginPosition = base.transform.localPosition;
		if (BtnCanDrag)
		{
			if (CenterPoint == null)
			{
				CenterPoint = transform.FindChild("Center_Point").gameObject;
			}
			if (DragObjectCenterPos == null)
			{
				// The name is used only when no target was assigned, and the sprite is then looked
				// up as its child Show_Bmp.
				DragObjectCenterPos = GameObject.Find(DragObjectCenterPosName);
			}
			if (this.DragObject == null)
			{
				this.DragObject = DragObjectCenterPos.transform.Find("Show_Bmp").gameObject;
			}
			// HeadBmp must be assigned when BtnCanDrag is true, because its UV component is read
			// here.
			HeadBmpUV = (The_2D_Tile_Sprite_MeshUV)HeadBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
			DragObjectUV = (The_2D_Tile_Sprite_MeshUV)this.DragObject.GetComponent("The_2D_Tile_Sprite_MeshUV");
		}
	}

	/// <summary>
	/// Measures straight-line pointer speed since DragStartTime. Example: 120 px in 0.25 s is 480
	/// px/s, which is at least 300, so a page change is posted by x direction and the press ends.
	/// That also prevents a later click or drag. 30 px in 0.25 s is 120 px/s, and dragging is
	/// allowed instead.
	/// </summary>
	public virtual void is_button_drag_or_screen_drag()
	{
		DragEndPos = Input.mousePosition;
		DragEndTime = Time.time;
		float num = Vector3.Distance(DragStartPos, DragEndPos) / (DragEndTime - DragStartTime);
		if (!(num < ChangePageSpeed))
		{
			DynamicObject dynamicObject = new DynamicObject();
			Reflect.setField(dynamicObject, "ReceivePage", MsgReceivePageName);
			// Equal x positions post nothing but still end the press.
			if (!(DragEndPos.x <= DragStartPos.x))
			{
				Reflect.setField(dynamicObject, "DragDir", "Right");
				NotificationCenter.DefaultCenter().PostNotification(this, "drag_opt_change_page", dynamicObject);
			}
			else if (!(DragStartPos.x <= DragEndPos.x))
			{
				Reflect.setField(dynamicObject, "DragDir", "Left");
				NotificationCenter.DefaultCenter().PostNotification(this, "drag_opt_change_page", dynamicObject);
			}
			DragStartTime = Time.time;
			ButtonIsPress = false;
		}
		else
		{
			button_can_drag();
		}
	}

	public virtual bool change_page_judge()
	{
		DragEndPos = Input.mousePosition;
		DragEndTime = Time.time;
		float num = 0f;
		// Only the chosen axis counts, so a vertical swipe gives 0 when MoveDirection is X.
		if (MoveDirection == "X")
		{
			num = Mathf.Abs(DragStartPos.x - DragEndPos.x) / (DragEndTime - DragStartTime);
		}
		else if (MoveDirection == "Y")
		{
			num = Mathf.Abs(DragStartPos.y - DragEndPos.y) / (DragEndTime - DragStartTime);
		}
		if (!(num < ChangePageSpeed))
		{
			DynamicObject dynamicObject = new DynamicObject();
			Reflect.setField(dynamicObject, "ReceivePage", MsgReceivePageName);
			// On the Y axis, a larger end y is reported as Right and a smaller one as Left.
			if ((MoveDirection == "Y") ? !(DragEndPos.y <= DragStartPos.y) : !(DragEndPos.x <= DragStartPos.x))
			{
				Reflect.setField(dynamicObject, "DragDir", "Right");
				NotificationCenter.DefaultCenter().PostNotification(this, "drag_opt_change_page", dynamicObject);
			}
			else if ((MoveDirection == "Y") ? !(DragStartPos.y <= DragEndPos.y) : !(DragStartPos.x <= DragEndPos.x))
			{
				Reflect.setField(dynamicObject, "DragDir", "Left");
				NotificationCenter.DefaultCenter().PostNotification(this, "drag_opt_change_page", dynamicObject);
			}
			// True only for a fast swipe, in which case on_release skips the click and drop
			// results.
			return true;
		}
		return false;
	}

	public virtual void on_press()
	{
		if (!BtnEnable || !BtnAllive)
		{
			return;
		}
		DragStartPos = Input.mousePosition;
		DragStartTime = Time.time;
		ButtonIsPress = true;
		if (!JudgeBackDrag)
		{
			button_can_drag();
		}
	}

	public virtual void button_can_drag()
	{
		if (BtnCanDrag)
		{
			BtnStateInfo.IsCanDrag = true;
		}
	}

	public virtual void on_release()
	{
		if (!BtnEnable || !BtnAllive)
		{
			return;
		}
		bool flag = false;
		if (ButtonIsPress)
		{
			// With the defaults, a release 0.1 s after the press is first tested as a swipe, 0.3 s
			// gives a click, and 0.5 s reports the drop only if the sprite was shown.
			if (!(Time.time - DragStartTime >= PageChangeJudgeTime))
			{
				flag = change_page_judge();
			}
			if (!flag)
			{
				if (!(Time.time - DragStartTime >= DragClickJudgeTime))
				{
					SendMessage("on_button_click", null, SendMessageOptions.DontRequireReceiver);
				}
				else if (ButtonHasDrag)
				{
					// Read before the sprite is moved back, so EndPos is the drop point.
					DragOverPos = DragObjectCenterPos.transform.position;
					set_drag_camera_state(BtnOrginPosition, false);
					SendMessage("on_button_drag_over", set_on_drag_result(), SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		button_release_opt();
	}

	public virtual void on_release_outside()
	{
		// There is no BtnEnable check here, and an outside release never sends a click, only a
		// swipe test or a drop result.
		if (ButtonIsPress)
		{
			if (!ButtonHasDrag)
			{
				if (!(Time.time - DragStartTime >= PageChangeJudgeTime))
				{
					change_page_judge();
				}
			}
			else
			{
				DragOverPos = DragObjectCenterPos.transform.position;
				set_drag_camera_state(BtnOrginPosition, false);
				SendMessage("on_button_drag_over", set_on_drag_result(), SendMessageOptions.DontRequireReceiver);
			}
		}
		button_release_opt();
	}

	public virtual void button_release_opt()
	{
		base.transform.localPosition = BtnOrginPosition;
		ButtonDrag = false;
		if (BtnCanDrag)
		{
			BtnStateInfo.IsCanDrag = false;
		}
		ButtonHasDrag = false;
		ButtonIsPress = false;
	}

	public virtual DynamicObject set_on_drag_result()
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EndPos", DragOverPos);
		return dynamicObject;
	}

	public virtual void Update()
	{
		if (!BtnEnable || !BtnAllive)
		{
			return;
		}
		// Runs every frame from PageChangeJudgeTime until the hold becomes a drag, so a swipe that
		// speeds up in that window can still change the page.
		if (!ButtonDrag && JudgeBackDrag && ButtonIsPress && !(Time.time - DragStartTime < PageChangeJudgeTime))
		{
			is_button_drag_or_screen_drag();
		}
		if (BtnCanDrag)
		{
			// ButtonDrag is set on time alone here, but nothing moves until the GuiButton also
			// reports is_can_drag.
			if (ButtonIsPress && !(Time.time - DragStartTime < DragClickJudgeTime))
			{
				ButtonDrag = true;
			}
			if (ButtonDrag && BtnStateInfo.is_can_drag())
			{
				if (!ButtonHasDrag)
				{
					ButtonHasDrag = true;
					set_drag_camera_state(CenterPoint.transform.position, true);
				}
				else
				{
					DragObjectCenterPos.transform.position = CenterPoint.transform.position;
				}
			}
		}
	}

	public virtual void set_drag_camera_state(Vector3 _position, bool _enable)
	{
		DragObjectCenterPos.transform.position = _position;
		if (_enable)
		{
			bmp_transport();
		}
		this.DragObject.renderer.enabled = _enable;
	}

	public virtual void bmp_transport()
	{
		// The material is copied only when it differs; then the head's UV rectangle is copied and
		// applied.
		if (this.DragObject.transform.renderer.material != HeadBmp.transform.renderer.material)
		{
			this.DragObject.transform.renderer.material = HeadBmp.transform.renderer.material;
		}
		DragObjectUV.SpriteX = HeadBmpUV.SpriteX;
		DragObjectUV.SpriteY = HeadBmpUV.SpriteY;
		DragObjectUV.SpriteWidth = HeadBmpUV.SpriteWidth;
		DragObjectUV.SpriteHeight = HeadBmpUV.SpriteHeight;
		DragObjectUV.set_mesh_uv();
	}

	public virtual void Main()
	{
	}
}
