/*
 * Turns a press on this object's GuiButtonWithEvent into either a click or a drag of a separate
 * sprite, and reports the result through notifications posted from this instance. Start subscribes
 * to the button's press and release events. on_press records time and pointer position, and Update
 * turns a long enough hold into a drag that keeps the drag sprite on CenterPoint. The release
 * handlers post on_button_click or on_button_drag_over, then button_release_opt resets the flags.
 */
using System;
using haxe.lang;
using UnityEngine;

[Serializable]
public class ButtonMoveWithNoOhterDrag : NotificationCenter
{
	public bool BtnEnable;

	public bool BtnCanDrag;

	public bool BtnAllive;

	/// <summary>
	/// When true, a press becomes a drag only after DragClickJudgeTime, and the backdrop button's
	/// dragging is switched off for it; when false, dragging is allowed as soon as the press
	/// starts.
	/// </summary>
	public bool JudgeBackDrag;

	private GameObject DragBack;

	private GuiButtonWithEvent DragBackBtnState;

	public GameObject DragObjectCenterPos;

	public GameObject DragObject;

	public string DragObjectCenterPosName;

	public GameObject CenterPoint;

	public float DragClickJudgeTime;

	private float DragStartTime;

	private float DragEndTime;

	private Vector3 DragStartPos;

	private Vector3 DragEndPos;

	private The_2D_Tile_Sprite_MeshUV DragObjectUV;

	public GameObject HeadBmp;

	/// <summary>
	/// Set only when SetDragObject is called with _vec2NotNull false; while it is null,
	/// bmp_transport uses vec2 instead.
	/// </summary>
	private The_2D_Tile_Sprite_MeshUV HeadBmpUV;

	private object Camera;

	/// <summary>
	/// ButtonIsPress spans press to release, ButtonDrag is set once the hold passes the click time,
	/// and ButtonHasDrag is set once the drag sprite has been shown; button_release_opt clears all
	/// three.
	/// </summary>
	private bool ButtonIsPress;

	private bool ButtonHasDrag;

	private bool ButtonDrag;

	private Vector3 DragOverPos;

	private Vector3 BtnOrginPosition;

	private GuiButtonWithEvent BtnStateInfo;

	private bool dis_drag_release;

	private Vector2 vec2;

	public ButtonMoveWithNoOhterDrag()
	{
		BtnEnable = true;
		BtnCanDrag = true;
		BtnAllive = true;
		this.JudgeBackDrag = true;
		DragObjectCenterPosName = string.Empty;
		DragClickJudgeTime = 0.4f;
		DragOverPos = Vector3.zero;
		Vector2 vector = default(Vector2);
		vec2 = vector;
	}

	public virtual void Awake()
	{
		BtnEnable = true;
		BtnAllive = true;
		BtnStateInfo = (GuiButtonWithEvent)gameObject.GetComponent("GuiButtonWithEvent");
	}

	public virtual void Start()
	{
		// The three names match the handlers on_release, on_release_outside and on_press below.
		BtnStateInfo.AddObserver(this, "on_release");
		BtnStateInfo.AddObserver(this, "on_release_outside");
		BtnStateInfo.AddObserver(this, "on_press");
		BtnOrginPosition = base.transform.localPosition;
		if (BtnCanDrag && CenterPoint == null)
		{
			CenterPoint = transform.FindChild("Center_Point").gameObject;
		}
	}

	/// <summary>
	/// Must run before a drag starts, because Update and the release handlers move
	/// DragObjectCenterPos and toggle DragObject's renderer. With _vec2NotNull true only the tile
	/// offset from _obj.Vec2 is kept.
	/// </summary>
	public virtual void SetDragObject(ButtonMoveParamObj _obj, bool _vec2NotNull)
	{
		if (BtnCanDrag)
		{
			DragObjectCenterPos = _obj.CanDragObj;
			DragObject = _obj.DragBmpSpriteMeshUV.gameObject;
			DragObjectUV = _obj.DragBmpSpriteMeshUV;
			if (!_vec2NotNull)
			{
				HeadBmpUV = (The_2D_Tile_Sprite_MeshUV)HeadBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
			}
			else
			{
				vec2 = _obj.Vec2;
			}
		}
	}

	public virtual void set_drag_back(GameObject drag_back)
	{
		DragBack = drag_back;
		DragBackBtnState = (GuiButtonWithEvent)DragBack.GetComponent("GuiButtonWithEvent");
	}

	/// <summary>
	/// Needs set_drag_back to have run first, because it writes to the backdrop's button state.
	/// </summary>
	public virtual void set_back_can_drag(bool back_can_drag)
	{
		JudgeBackDrag = back_can_drag;
		DragBackBtnState.IsCanDrag = back_can_drag;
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
		if (BtnAllive)
		{
			// Gives dragging back to the backdrop, which Update switched off when this drag began.
			if (JudgeBackDrag)
			{
				DragBackBtnState.IsCanDrag = true;
			}
			if (ButtonIsPress)
			{
				// Example with JudgeBackDrag true: press at t=1.0 and release at t=1.3 gives 0.3 <
				// 0.4, so a click is posted. A release at t=1.5 posts a drop only if the sprite
				// was shown.
				if (!JudgeBackDrag && !ButtonHasDrag)
				{
					PostNotification(this, "on_button_click", gameObject);
					SendMessage("on_button_click", null, SendMessageOptions.DontRequireReceiver);
				}
				else if (JudgeBackDrag && !(Time.time - DragStartTime >= DragClickJudgeTime))
				{
					PostNotification(this, "on_button_click", gameObject);
				}
				else if (ButtonHasDrag)
				{
					// Read before set_drag_camera_state moves the sprite back, so EndPos is where
					// it was dropped.
					DragOverPos = DragObjectCenterPos.transform.position;
					set_drag_camera_state(BtnOrginPosition, false);
					PostNotification(this, "on_button_drag_over", set_on_drag_result());
				}
			}
			button_release_opt();
		}
	}

	public virtual void on_release_outside()
	{
		if (BtnAllive)
		{
			if (JudgeBackDrag)
			{
				DragBackBtnState.IsCanDrag = true;
			}
			// A release off the button never posts a click; only a drag in progress is reported.
			if (ButtonIsPress && ButtonHasDrag)
			{
				DragOverPos = DragObjectCenterPos.transform.position;
				set_drag_camera_state(BtnOrginPosition, false);
				PostNotification(this, "on_button_drag_over", set_on_drag_result());
			}
			button_release_opt();
		}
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
		if (!ButtonDrag && ButtonIsPress && !JudgeBackDrag)
		{
			button_can_drag();
		}
		if (ButtonIsPress && !ButtonDrag)
		{
			if (JudgeBackDrag)
			{
				// Here the hold time alone decides: once it reaches DragClickJudgeTime, the
				// backdrop stops dragging and this button takes over.
				if (!(Time.time - DragStartTime < DragClickJudgeTime) && BtnCanDrag)
				{
					DragBackBtnState.IsCanDrag = false;
					ButtonDrag = true;
					button_can_drag();
				}
			}
			else if (!(Time.time - DragStartTime < DragClickJudgeTime))
			{
				ButtonDrag = true;
			}
		}
		if (!ButtonDrag || !BtnStateInfo.is_can_drag())
		{
			return;
		}
		// The first drag frame only shows the sprite at CenterPoint and returns; later frames make
		// it follow CenterPoint.
		if (!ButtonHasDrag)
		{
			ButtonHasDrag = true;
			set_drag_camera_state(CenterPoint.transform.position, true);
			return;
		}
		set_drag_obj_show();
		DragObjectCenterPos.transform.position = CenterPoint.transform.position;
		Vector3 localPosition = DragObjectCenterPos.transform.localPosition;
		// Local z is pinned to 20 after every move, so the sprite keeps a fixed depth under its
		// parent.
		localPosition.z = 20;
		DragObjectCenterPos.transform.localPosition = localPosition;
	}

	public virtual void set_drag_camera_state(Vector3 _position, bool _enable)
	{
		DragObjectCenterPos.transform.position = _position;
		Vector3 localPosition = DragObjectCenterPos.transform.localPosition;
		localPosition.z = 20;
		DragObjectCenterPos.transform.localPosition = localPosition;
		if (_enable)
		{
			bmp_transport();
		}
		this.DragObject.renderer.enabled = _enable;
	}

	public virtual void set_drag_obj_show()
	{
		if (!this.DragObject.renderer.enabled)
		{
			this.DragObject.renderer.enabled = true;
		}
	}

	public virtual void bmp_transport()
	{
		// Without HeadBmpUV only the tile offset comes from vec2, and width and height keep the
		// sprite's current values.
		if (null == HeadBmpUV)
		{
			DragObjectUV.SpriteX = vec2.x;
			DragObjectUV.SpriteY = vec2.y;
		}
		else
		{
			DragObjectUV.SpriteX = HeadBmpUV.SpriteX;
			DragObjectUV.SpriteY = HeadBmpUV.SpriteY;
			DragObjectUV.SpriteWidth = HeadBmpUV.SpriteWidth;
			DragObjectUV.SpriteHeight = HeadBmpUV.SpriteHeight;
		}
		DragObjectUV.set_mesh_uv();
	}
}
