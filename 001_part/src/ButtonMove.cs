/*
 * Turns a press on this button into either a click or a drag-and-drop of a proxy sprite, depending
 * on how long the press is held. If a GuiButtonWithEvent is present, Start subscribes to its press
 * and release events. on_press records the time and mouse position, and Update decides whether the
 * press becomes a drag once the hold reaches DragClickJudgeTime. The release handlers post
 * "on_button_click" or "on_button_drag_over", then button_release_opt resets the per-press state.
 * When JudgeBackDrag is set, a background object's PageDrag and GuiButton, supplied through
 * set_drag_back, compete for the same gesture. The button only starts dragging if the background
 * has not already dragged.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonMove : NotificationCenter
{
	public bool BtnEnable = true;

	public bool BtnCanDrag = true;

	public bool BtnAllive = true;

	public bool JudgeBackDrag = true;

	private GameObject DragBack;

	private GuiButton DragBackBtnState;

	private PageDrag DragBackDragState;

	public GameObject DragObjectCenterPos;

	public GameObject DragObject;

	public string DragObjectCenterPosName = string.Empty;

	public GameObject CenterPoint;

	/// <summary>
	/// Hold length in seconds that separates a click from a drag. With 0.4, a release 0.3 s after
	/// the press counts as a click, while a hold of 0.4 s or more lets Update start a drag.
	/// </summary>
	public float DragClickJudgeTime = 0.4f;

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

	private Vector3 DragOverPos = Vector3.zero;

	private Vector3 BtnOrginPosition;

	private GuiButtonWithEvent BtnStateWithEvent;

	private GuiButton BtnStateInfo;

	/// <summary>
	/// True when a GuiButtonWithEvent was found. That component then receives IsCanDrag and answers
	/// is_can_drag; otherwise the GuiButton does.
	/// </summary>
	private bool buttonType;

	private Vector2 vec2 = default(Vector2);

	public override void Awake()
	{
		BtnEnable = true;
		BtnAllive = true;
		BtnStateWithEvent = (GuiButtonWithEvent)gameObject.GetComponent("GuiButtonWithEvent");
		BtnStateInfo = (GuiButton)gameObject.GetComponent("GuiButton");
	}

	public override void Start()
	{
		if (null != BtnStateWithEvent)
		{
			buttonType = true;
			BtnStateWithEvent.AddObserver(this, "on_release");
			BtnStateWithEvent.AddObserver(this, "on_release_outside");
			BtnStateWithEvent.AddObserver(this, "on_press");
		}
		// Kept so button_release_opt can return the button here, and so a finished drag parks the
		// proxy at this position.
		BtnOrginPosition = transform.localPosition;
		if (BtnCanDrag && CenterPoint == null)
		{
			// During a drag the proxy follows this child's position every frame.
			CenterPoint = transform.FindChild("Center_Point").gameObject;
		}
	}

	public virtual void SetDragObject(ButtonMoveParamObj _obj, bool _vec2NotNull)
	{
		if (BtnCanDrag)
		{
			DragObjectCenterPos = _obj.CanDragObj;
			DragObject = _obj.DragBmpSpriteMeshUV.gameObject;
			DragObjectUV = _obj.DragBmpSpriteMeshUV;
			// Without a Vec2 the proxy later copies its whole sprite frame from HeadBmp. With one,
			// bmp_transport uses only the given coordinates.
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
		DragBackDragState = (PageDrag)DragBack.GetComponent("PageDrag");
		DragBackBtnState = (GuiButton)DragBack.GetComponent("GuiButton");
	}

	public virtual void set_back_can_drag(bool back_can_drag)
	{
		JudgeBackDrag = back_can_drag;
		// Writes through to the background's GuiButton, so set_drag_back has to run first.
		DragBackBtnState.IsCanDrag = back_can_drag;
	}

	public virtual void on_press()
	{
		if (BtnEnable && BtnAllive)
		{
			DragStartPos = Input.mousePosition;
			DragStartTime = Time.time;
			ButtonIsPress = true;
			// Without a competing background the button is marked draggable at once; with one,
			// Update waits out the hold time.
			if (!JudgeBackDrag)
			{
				button_can_drag();
			}
		}
	}

	public virtual void button_can_drag()
	{
		if (!BtnCanDrag)
		{
			return;
		}
		if (buttonType)
		{
			BtnStateWithEvent.IsCanDrag = true;
		}
		else
		{
			BtnStateInfo.IsCanDrag = true;
		}
	}

	public virtual void on_release()
	{
		if (!BtnAllive)
		{
			return;
		}
		if (JudgeBackDrag)
		{
			DragBackBtnState.IsCanDrag = true;
		}
		if (ButtonIsPress)
		{
			// Without background competition, any press that never dragged is a click. With it, a
			// release before DragClickJudgeTime is a click only if the background has not dragged.
			if (!JudgeBackDrag && !ButtonHasDrag)
			{
				PostNotification(this, "on_button_click", gameObject);
				SendMessage("on_button_click", null, SendMessageOptions.DontRequireReceiver);
			}
			else if (JudgeBackDrag && !(Time.time - DragStartTime >= DragClickJudgeTime))
            {
                if (!DragBackDragState.BackHasDrag)
                {
                    PostNotification(this, "on_button_click", gameObject);
					SendMessage("on_button_click", null, SendMessageOptions.DontRequireReceiver);
                }
			}
			else if (ButtonHasDrag)
			{
				// The drop position is read before set_drag_camera_state moves the proxy back to
				// the origin and hides it.
				DragOverPos = DragObjectCenterPos.transform.position;
				set_drag_camera_state(BtnOrginPosition, false);
				PostNotification(this, "on_button_drag_over", set_on_drag_result());
				// set_on_drag_result is called once per delivery, and both results carry the same
				// EndPos.
				SendMessage("on_button_drag_over", set_on_drag_result(), SendMessageOptions.DontRequireReceiver);
			}
		}
		button_release_opt();
	}

	public virtual void on_release_outside()
	{
		if (!BtnAllive)
		{
			return;
		}
		if (JudgeBackDrag)
		{
			DragBackBtnState.IsCanDrag = true;
		}
		// Releasing outside never yields a click; it only ends a drag already under way.
		if (ButtonIsPress && ButtonHasDrag)
		{
			DragOverPos = DragObjectCenterPos.transform.position;
			set_drag_camera_state(BtnOrginPosition, false);
			PostNotification(this, "on_button_drag_over", set_on_drag_result());
			SendMessage("on_button_drag_over", set_on_drag_result(), SendMessageOptions.DontRequireReceiver);
		}
		button_release_opt();
	}

	public virtual void button_release_opt()
	{
		// Clears every per-press flag so the next on_press starts fresh. BackHasDrag is only reset
		// when this button was pressed.
		transform.localPosition = BtnOrginPosition;
		ButtonDrag = false;
		if (BtnCanDrag)
		{
			if (buttonType)
			{
				BtnStateWithEvent.IsCanDrag = false;
			}
			else
			{
				BtnStateInfo.IsCanDrag = false;
			}
		}
		ButtonHasDrag = false;
		if (JudgeBackDrag && ButtonIsPress)
		{
			DragBackDragState.BackHasDrag = false;
		}
		ButtonIsPress = false;
	}

	public virtual haxe.lang.DynamicObject set_on_drag_result()
	{
		haxe.lang.DynamicObject dynamicObject = new haxe.lang.DynamicObject();
		// EndPos is the world position where the proxy was dropped.
		Reflect.setField(dynamicObject, "EndPos", DragOverPos);
		return dynamicObject;
	}

	public override void Update()
	{
		if (!BtnEnable || !BtnAllive)
		{
			return;
		}
		// IsCanDrag is set again each frame until the drag begins.
		if (!ButtonDrag && ButtonIsPress)
		{
			button_can_drag();
		}
		if (ButtonIsPress && !ButtonDrag)
		{
			if (JudgeBackDrag)
			{
				// Once the hold time is reached and the background has not dragged, the button
				// takes the gesture. It releases the PageDrag and stops the background button from
				// dragging.
				if (!(Time.time - DragStartTime < DragClickJudgeTime) && !DragBackDragState.BackHasDrag && BtnCanDrag)
				{
					DragBackDragState.BackHasDrag = false;
					DragBackDragState.on_release();
					DragBackBtnState.IsCanDrag = false;
					ButtonDrag = true;
				}
			}
			else if (!(Time.time - DragStartTime < DragClickJudgeTime))
			{
				ButtonDrag = true;
			}
		}
		if (!ButtonDrag)
		{
			return;
		}
		// The first dragging frame shows the proxy at CenterPoint, and later frames keep moving it
		// onto CenterPoint.
		if (buttonType)
		{
			if (!BtnStateWithEvent.is_can_drag())
			{
				return;
			}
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
		else if (BtnStateInfo.is_can_drag())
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

	public virtual void set_drag_camera_state(Vector3 _position, bool _enable)
	{
		// The proxy is placed first and only then shown or hidden.
		DragObjectCenterPos.transform.position = _position;
		if (_enable)
		{
			bmp_transport();
		}
		DragObject.renderer.enabled = _enable;
	}

	public virtual void bmp_transport()
	{
		// HeadBmpUV stays null when SetDragObject received a Vec2, so only the sprite offset
		// changes in that case.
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
		// Rebuilds the mesh UVs so the new sprite values take effect.
		DragObjectUV.set_mesh_uv();
	}
}
