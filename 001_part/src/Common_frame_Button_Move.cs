/*
 * Turns press, per-frame polling and release on a GuiButton into one of three outcomes. A fast
 * swipe posts "drag_opt_change_page" with a direction. A short tap sends on_button_click. A long
 * hold drags a copy of HeadBmp's sprite, and on release sends on_button_drag_over with the final
 * position. ButtonIsPress, ButtonDrag and ButtonHasDrag carry the gesture across calls, and
 * button_release_opt resets them.
 */
using UnityEngine;

[System.Serializable]
public class Common_frame_Button_Move : MonoBehaviour
{
	public string MsgReceivePageName = string.Empty;
	public string MoveDirection = "X";
	public bool BtnEnable = true;
	public bool BtnCanDrag = true;
	public bool BtnAllive = true;
	public bool JudgeBackDrag = true;
	public GameObject DragObjectCenterPos = null;
	public GameObject DragObject = null;
	public string DragObjectCenterPosName = string.Empty;
	//------------------该参数用于界面开始时搜索放置拖放框体的位置
	public GameObject CenterPoint = null;
	public float DragClickJudgeTime = 0.4f;
	/// <summary>
	/// The time window, in seconds after a press, in which release speed is tested for a swipe.
	/// After that window, Update runs the test every frame until a drag begins.
	/// </summary>
	public float PageChangeJudgeTime = 0.2f;
	private float DragStartTime;
	private float DragEndTime;
	private Vector3 DragStartPos;
	private Vector3 DragEndPos;
	private The_2D_Tile_Sprite_MeshUV DragObjectUV = null;
	public GameObject HeadBmp = null;
	private The_2D_Tile_Sprite_MeshUV HeadBmpUV = null;
	private object Camera = null;
	private bool ButtonIsPress = false;
	private bool ButtonHasDrag = false;
	private bool ButtonDrag = false;
	private Vector3 DragOverPos = Vector3.zero;
	private Vector3 BtnOrginPosition;
	private GuiButton BtnStateInfo = null;
	
	/// <summary>
	/// Set in Awake when a Common_frame_Button_Down_RT is on the same object; it makes
	/// bmp_transport push HeadBmp to z 20.
	/// </summary>
	private bool dis_drag_release = false;
	
	[System.NonSerialized]
	private static float ChangePageSpeed = 300.0f; 
	
	//------在unity Start外开始
	public virtual void  Awake()
	{
		this.BtnEnable = true;
		this.BtnAllive = true;
		if (gameObject.GetComponent("Common_frame_Button_Down_RT"))
			dis_drag_release = true;
	}
	public virtual void  Start()
	{
		BtnStateInfo = (GuiButton) this.gameObject.GetComponent("GuiButton");
		BtnStateInfo.IsCanDrag = false;
		// Start fills unset references by name: CenterPoint from the child "Center_Point",
		// DragObjectCenterPos from DragObjectCenterPosName, and DragObject from its "Show_Bmp"
		// child. Those objects must exist.
		if (CenterPoint == null)
			CenterPoint = this.transform.FindChild("Center_Point").gameObject;
		BtnOrginPosition = this.transform.localPosition;
		if (DragObjectCenterPos == null)
			DragObjectCenterPos = GameObject.Find(DragObjectCenterPosName);
		if (DragObject == null)
			this.DragObject = DragObjectCenterPos.transform.Find("Show_Bmp").gameObject;
		HeadBmpUV = ((The_2D_Tile_Sprite_MeshUV) HeadBmp.GetComponent("The_2D_Tile_Sprite_MeshUV"));
		DragObjectUV = ((The_2D_Tile_Sprite_MeshUV) DragObject.GetComponent("The_2D_Tile_Sprite_MeshUV"));
	}
	public virtual void  is_button_drag_or_screen_drag()
	{
		DragEndPos = Input.mousePosition;
		DragEndTime = Time.time;
		// Speed is straight-line screen distance divided by elapsed time. For example, 150 pixels
		// in 0.4 s gives 375, which reaches 300 and counts as a swipe.
		float temp_speed_half = (Vector3.Distance(DragStartPos, DragEndPos) / (DragEndTime - DragStartTime));
		if (!(temp_speed_half < ChangePageSpeed))
		{
			haxe.lang.DynamicObject temp_event = new haxe.lang.DynamicObject();
			Reflect.setField(temp_event, "ReceivePage", this.MsgReceivePageName);
			if (DragEndPos.x > DragStartPos.x)
			{
				Reflect.setField(temp_event, "DragDir", "Right");
				NotificationCenter.DefaultCenter().PostNotification(this, "drag_opt_change_page", temp_event);
			}
			else
					if (DragStartPos.x > DragEndPos.x)
			{
				Reflect.setField(temp_event, "DragDir", "Left");
				NotificationCenter.DefaultCenter().PostNotification(this, "drag_opt_change_page", temp_event);
			}
			// After a swipe the press is dropped, so later Update calls and the release no longer
			// treat it as a tap or a drag.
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
		float temp_speed_half = 0;
		if (MoveDirection == "X")
		{
			// Only the axis named by MoveDirection counts. Any other value leaves the speed at 0,
			// so no swipe is detected.
			temp_speed_half = (Mathf.Abs(DragStartPos.x - DragEndPos.x) / (DragEndTime - DragStartTime));
		}
		else if (MoveDirection == "Y")
		{
			temp_speed_half = (Mathf.Abs(DragStartPos.y - DragEndPos.y) / (DragEndTime - DragStartTime));
		}
		if (!(temp_speed_half < ChangePageSpeed))
		{
			haxe.lang.DynamicObject temp_event = new haxe.lang.DynamicObject();
			Reflect.setField(temp_event, "ReceivePage", this.MsgReceivePageName);
			// On the Y axis, upward screen movement is reported as "Right". Equal start and end
			// coordinates post nothing but still return true.
			if ((MoveDirection == "Y") ? (DragEndPos.y > DragStartPos.y) : (DragEndPos.x > DragStartPos.x))
			{
				Reflect.setField(temp_event, "DragDir", "Right");
				NotificationCenter.DefaultCenter().PostNotification(this, "drag_opt_change_page", temp_event);
			}
			else
					if ((MoveDirection == "Y") ? (DragStartPos.y > DragEndPos.y) : (DragStartPos.x > DragEndPos.x))
			{
				Reflect.setField(temp_event, "DragDir", "Left");
				NotificationCenter.DefaultCenter().PostNotification(this, "drag_opt_change_page", temp_event);
			}
			return true;
		}
		else
		{
			return false;
		}
	}
	public virtual void  on_press()
	{
		if( !this.BtnEnable || !this.BtnAllive )
			return;
		DragStartPos		= Input.mousePosition;
		DragStartTime		= Time.time;
		ButtonIsPress		=
			true;
		// Without JudgeBackDrag, the button may drag at once instead of waiting for the swipe
		// test.
		if (this.JudgeBackDrag == false)
		{
			button_can_drag();
		}
	}
	public virtual void  button_can_drag()
	{
		if (BtnCanDrag)
		{
			BtnStateInfo.IsCanDrag = true;
		}
	}
	public virtual void  on_release()
	{
		if( !this.BtnEnable || !this.BtnAllive )
			return;
		bool release_page_change = false;
		if (ButtonIsPress)
		{
			// With the default times, a release at 0.1 s tests for a swipe and then for a tap. A
			// release at 0.3 s skips the swipe test and becomes a tap. A release at 0.5 s can only
			// drop an active drag.
			if ((UnityEngine.Time.time - DragStartTime) < PageChangeJudgeTime )
			{
				release_page_change = change_page_judge();
			}
			if (!release_page_change)
			{
				if ((UnityEngine.Time.time - DragStartTime) < DragClickJudgeTime )
				{
					//------------------当按下时间很短时执行
					//------------------放开后按钮怎么动
					SendMessage("on_button_click", null, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					if (ButtonHasDrag)
					{
						DragOverPos = DragObjectCenterPos.transform.position;
						set_drag_camera_state(BtnOrginPosition, false);
						SendMessage("on_button_drag_over", set_on_drag_result(), SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
		//------------------以下代码是共用的按钮放开后归位
		button_release_opt();
	}
	
	public virtual void  on_release_outside()
	{
		//------------------判断是否是以 ChangePage形式的drag为判据
		if (ButtonIsPress)
		{
			// When released outside, no tap is sent. Only a swipe test before any drag, or the
			// drop of an active drag, can happen.
			if (!ButtonHasDrag)
			{
				if ((UnityEngine.Time.time - DragStartTime) < PageChangeJudgeTime )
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
		//------------------以下代码是共用的按钮放开后归位
		button_release_opt();
	}
	public virtual void  button_release_opt()
	{
		// Both release handlers end here unless the button is disabled. The button snaps back and
		// every gesture flag is cleared.
		this.transform.localPosition = BtnOrginPosition;
		ButtonDrag = false;
		if (BtnCanDrag)
		{
			BtnStateInfo.IsCanDrag = false;
		}
		ButtonHasDrag = false;
		ButtonIsPress = false;
	}
	public virtual haxe.lang.DynamicObject set_on_drag_result()
	{
		haxe.lang.DynamicObject temp_d = new haxe.lang.DynamicObject();
		Reflect.setField(temp_d, "EndPos", DragOverPos);
		return temp_d;
	}
	public virtual void  Update()
	{
		if (!( BtnEnable && BtnAllive ))
			return;
		if (ButtonDrag == false && JudgeBackDrag == true && ButtonIsPress == true)
		{
			if ((UnityEngine.Time.time - DragStartTime) >= PageChangeJudgeTime )
			{
				//--------------判断是否是以 ChangePage形式的drag为判据
				is_button_drag_or_screen_drag();
			}
		}
		if (BtnCanDrag == true)
		{
			if (ButtonIsPress == true)
			{
				if ((UnityEngine.Time.time - DragStartTime) >= DragClickJudgeTime )
				{
					ButtonDrag = true;
				}
			}
			// A drag needs both the hold time and the GuiButton's permission. On the first drag
			// frame the sprite is copied through set_drag_camera_state. On later frames the copy
			// stays at CenterPoint with local z 20.
			if ((ButtonDrag == true) && (BtnStateInfo.is_can_drag()))
			{
				if (ButtonHasDrag == false)
				{
					ButtonHasDrag = true;
					set_drag_camera_state(CenterPoint.transform.position, true);
				}
				else
				{
					DragObjectCenterPos.transform.position = CenterPoint.transform.position;
					int zz = 20;
					Vector3 tempv3_27 = DragObjectCenterPos.transform.localPosition;
					tempv3_27.z = zz;
					DragObjectCenterPos.transform.localPosition = tempv3_27;
				}
			}
		}
	}
	public virtual void  set_drag_camera_state(Vector3 _position, bool _enable)
	{
		if (_enable)
		{
			DragObjectCenterPos.transform.position = _position;
			int zz = 20;
			Vector3 tempv3_34 = DragObjectCenterPos.transform.localPosition;
			tempv3_34.z = zz;
			DragObjectCenterPos.transform.localPosition = tempv3_34;
			bmp_transport();
		}
		else
		{
			// Ending a drag moves the copy to world y -10. The release handlers read DragOverPos
			// before calling this.
			int zz = - 10;
			Vector3 tempv3_40 = DragObjectCenterPos.transform.position;
			tempv3_40.y = zz;
			DragObjectCenterPos.transform.position = tempv3_40;
		}
	}
	public virtual void  bmp_transport()
	{
		// Copies HeadBmp's material only when it differs, then its sprite cell and size, so the
		// dragged copy shows the same image.
		if (DragObject.transform.renderer.material !=
			HeadBmp.transform.renderer.material)
			DragObject.transform.renderer.material = HeadBmp.transform.renderer.material;
		DragObjectUV.SpriteX = HeadBmpUV.SpriteX;
		DragObjectUV.SpriteY = HeadBmpUV.SpriteY;
		DragObjectUV.SpriteWidth = HeadBmpUV.SpriteWidth;
		DragObjectUV.SpriteHeight = HeadBmpUV.SpriteHeight;
		DragObjectUV.set_mesh_uv();
		if (dis_drag_release)
		{
			int zz = 20;
			Vector3 tempv3_46 = HeadBmp.transform.position;
			tempv3_46.z = zz;
			HeadBmp.transform.position = tempv3_46;
		}
	}
	public virtual void  Main()
	{
	}
}
