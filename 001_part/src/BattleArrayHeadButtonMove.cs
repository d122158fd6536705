/*
 * Runs one hero-head button that tells a tap from a long-press drag, and while dragging shows a
 * copy of the head image that follows the finger. on_press records the start time and sets
 * ButtonIsPress. Update turns the press into a drag once DragClickJudgeTime has passed and the
 * backing panel is not sliding. It then shows the drag image and locks both backing panels' Slip.
 * on_release or on_release_outside posts either a click or a drag-over result, and
 * button_release_opt resets everything. set_drag_back must run before any press or release,
 * because those paths use the backing panel components.
 */
using UnityEngine;
using haxe.lang;

[System.Serializable]
/// <summary>
/// Battle array head button move.
/// 阵旗子button控制方法
/// </summary>
public class BattleArrayHeadButtonMove : NotificationCenter
{
	/// <summary>
	/// 按钮启用状态bool值
	/// </summary>
    public bool BtnEnable = true;
	/// <summary>
	/// 按钮是否可拉动bool值
	/// </summary>
	public bool BtnCanDrag = true;
	/// <summary>
	/// 按钮是否存活
	/// </summary>
	public bool BtnAllive = true;
	/// <summary>
	/// 底板拉拽闭塞开关
	/// </summary>
	public bool JudgeBackDrag = true;
	/// <summary>
	/// 标识图片是否被拽开
	/// </summary>
	public bool PicOnDrag;
	
	// 战斗英雄图片UV
	private The_2D_Tile_Sprite_MeshUV  BattleHero_muv;
	// 底盘
	private GameObject DragBack;
	/// <summary>
	/// Second backing panel, whose Slip is locked and unlocked together with DragBack's.
	/// </summary>
	private Transform OtherDragBack;
	// 底盘按钮
	private GuiButton DragBackBtnState;
	// 底盘拉拽封锁
	private Slip DragBackDragState;
	private Slip OtherDragBackDragState;

	// 头像选中区域
	public Transform HeadMag_select_T;
	// 拽中被拉拽物体的中心点
	public GameObject DragObjectCenterPos;
	// 被拉拽物体图片中心点
	public GameObject DragObject;
	// 图片中心点名
	public string DragObjectCenterPosName = string.Empty;
	// 按钮中点位置
	public GameObject CenterPoint;
	// 图片拉拽判断时间
	public float DragClickJudgeTime = 0.4f;
	// 图片拉拽开始判断时间
	private float DragStartTime;
	// 图片拉拽结束判断时间
	private float DragEndTime;
	// 图片拉拽开始坐标
	private Vector3 DragStartPos;
	// 图片拉拽结束坐标
	private Vector3 DragEndPos;
	// 被拉拽图片UV
	private The_2D_Tile_Sprite_MeshUV DragObjectUV;
	// 头像UV
	public GameObject HeadBmp;
	/// <summary>
	/// Sprite rectangle source that bmp_transport copies onto the drag image.
	/// </summary>
	private The_2D_Tile_Sprite_MeshUV HeadBmpUV;
	
	private object Camera;
	// 按钮是否被按下
	private bool ButtonIsPress;
	// 按钮是否被拖动
	private bool ButtonHasDrag;
	// 按钮是否准备拖动
	private bool ButtonDrag;
	// 拖拽返回点的坐标值
	private Vector3 DragOverPos = Vector3.zero;
	// 按钮本来应该在的位置
	private Vector3 BtnOrginPosition;
	// 按钮状态信息
	private GuiButton BtnStateInfo;
	
	// Use this for initialization
	public override void Awake()
	{
		// Only these three flags are reset here; BtnCanDrag and JudgeBackDrag keep their inspector
		// values.
		BtnEnable = true;
		BtnAllive = true;
		PicOnDrag = false;
		BtnStateInfo = (GuiButton)((Component)transform).GetComponent("GuiButton");
		// HeadMag_select_T must already be assigned in the inspector, because it is read in Awake.
		BattleHero_muv = (The_2D_Tile_Sprite_MeshUV)((Component)HeadMag_select_T).GetComponent("The_2D_Tile_Sprite_MeshUV");
		
		// on_release posts this same notification name on every click.
		NotificationCenter.DefaultCenter().AddObserver(this, "battle_hero_head_map_clicked");
	}
	
	public override void Start()
	{
		// Recorded once, so every release snaps the button back to this local position.
		BtnOrginPosition = transform.localPosition;
		
		if (BtnCanDrag == true) {
			// Lookups run in order, because each later one depends on an earlier one: the
			// Center_Point child, then DragObjectCenterPos by DragObjectCenterPosName, then its
			// Show_Bmp child.
			if (CenterPoint == null)
				CenterPoint = ((Component)transform.FindChild("Center_Point")).gameObject;
			if (DragObjectCenterPos == null)
				DragObjectCenterPos = GameObject.Find(DragObjectCenterPosName);
			
			if (DragObject == null)
				this.DragObject =((Component)DragObjectCenterPos.transform.Find("Show_Bmp")).gameObject;
			
			// HeadBmp has no fallback lookup, so it must be assigned whenever BtnCanDrag is true.
			HeadBmpUV = (The_2D_Tile_Sprite_MeshUV)HeadBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
			DragObjectUV = (The_2D_Tile_Sprite_MeshUV)this.DragObject.GetComponent("The_2D_Tile_Sprite_MeshUV");
		}
	}
	
	void battle_hero_head_map_clicked(Notification e)
	{
		string _hero_id = (string)Reflect.field(e.data, "HeroId");
		string _type = (string)Reflect.field(e.data, "Type");
	}
	
	// 设置底板及底板状态
	public virtual void set_drag_back(GameObject drag_back, Transform Other_drag_back)
	{
		// Call this before the button can be pressed, since on_release, Update and
		// button_release_opt use all three components it fetches.
		DragBack = drag_back;
		OtherDragBack = Other_drag_back;
		
		DragBackDragState = (Slip)DragBack.GetComponent("Slip");
		OtherDragBackDragState = (Slip)((Component)OtherDragBack).GetComponent("Slip");
		DragBackBtnState = (GuiButton)DragBack.GetComponent("GuiButton");
	}
	
	// 设置底板是否可被拉拽
	public virtual void set_back_can_drag(bool back_can_drag)
	{
		// true means the backing panel drags on a short press, and a click counts only if released
		// within DragClickJudgeTime. false means any release without a drag counts as a click,
		// whatever the hold time.
		JudgeBackDrag = back_can_drag;
		DragBackBtnState.IsCanDrag = back_can_drag;
	}
	
	// 按钮被按
	public virtual void on_press()
	{
		// on_release checks only BtnAllive, so a release on a disabled button still resets state.
		if (BtnEnable == false || BtnAllive == false)
			return ;
		
		DragStartPos = Input.mousePosition;
		DragStartTime = Time.time;
		ButtonIsPress = true;
		
		// Without panel dragging, the GuiButton may drag as soon as it is pressed.
		if (JudgeBackDrag == false) {
			button_can_drag();
		}
	}
	
	// 按钮是否可移动设为true
	public virtual void button_can_drag()
	{
		if (BtnCanDrag == true) {
			BtnStateInfo.IsCanDrag = true;
		}
	}
	
	// 按钮被放开
	public virtual void on_release()
	{
		if (BtnAllive == false)
			return ;
		
		// Restores panel dragging, which Update turned off when the long press became a drag.
		if (JudgeBackDrag == true) {
				DragBackBtnState.IsCanDrag = true;
		}		
		
		bool _is_click = false;
		DynamicObject _info = new DynamicObject();

		if (ButtonIsPress == true) {
			if (JudgeBackDrag == false && ButtonHasDrag == false) {
				// A press during a panel slide is treated as scrolling, not a click.
				if (DragBackDragState.IsSliping == false) {
					((Component)this).SendMessage("on_button_click", null, SendMessageOptions.DontRequireReceiver);
					PostNotification(this, "on_button_click", gameObject);

					
					NotificationCenter.DefaultCenter().PostNotification(this, "battle_hero_head_map_clicked", _info);
				}
			}else if (JudgeBackDrag == true && ((Time.time - DragStartTime) < DragClickJudgeTime)) {
				if (DragBackDragState.IsSliping == false) {
					((Component)this).SendMessage("on_button_click", null, SendMessageOptions.DontRequireReceiver);
					PostNotification(this, "on_button_click", gameObject);
					
					
					NotificationCenter.DefaultCenter().PostNotification(this, "battle_hero_head_map_clicked", _info);
				}
			}else if (ButtonHasDrag == true) {
				// Read before set_drag_camera_state moves the drag image away, so EndPos is where
				// the drag ended.
				DragOverPos = DragObjectCenterPos.transform.position;
				
				set_drag_camera_state(BtnOrginPosition, false);
				((Component)this).SendMessage("on_button_drag_over", set_on_drag_result(), SendMessageOptions.DontRequireReceiver);
				PostNotification(this, "on_button_drag_over", set_on_drag_result());
			}
		}
		
		// Runs on every live release, even when no press was recorded.
		button_release_opt();
	}
	
	// 按钮被放开且没被按
	public virtual void on_release_outside()
	{
		if (BtnAllive == false)
			return ;

		if (JudgeBackDrag == true) {
				DragBackBtnState.IsCanDrag = true;
		}
		
		// A release outside the button never counts as a click; it only ends a drag.
		if (ButtonIsPress == true && ButtonHasDrag == true) {
			DragOverPos = DragObjectCenterPos.transform.position;
			
			
			set_drag_camera_state(BtnOrginPosition, false);
			((Component)this).SendMessage("on_button_drag_over", set_on_drag_result(), SendMessageOptions.DontRequireReceiver);
			PostNotification(this, "on_button_drag_over", set_on_drag_result());
		}
		
		button_release_opt();
	}
	
	// 按钮被放开后的相应操作
	public virtual void button_release_opt()
	{
		transform.localPosition = BtnOrginPosition;
		ButtonDrag = false;
		
		// 放开后是不可被拖动的
		if (BtnCanDrag == true)
			BtnStateInfo.IsCanDrag = false;
		ButtonHasDrag = false;

		ButtonIsPress = false;
		
		PicOnDrag = false;
		// Undoes the Slip lock that Update applies while dragging.
		DragBackDragState.set_slip_back_state(true);
		OtherDragBackDragState.set_slip_back_state(true);
	}
	
	// 拖动被放开的结果
	public virtual DynamicObject set_on_drag_result()
	{
		DynamicObject _drag_info = new DynamicObject();
		Reflect.setField(_drag_info, "EndPos", DragOverPos);
		
		return _drag_info;
	}
	
	// Update is called once per frame
	public override void Update()
	{
		if ((BtnEnable == false) || (BtnAllive == false))
			return ;
		
		// Re-allows GuiButton dragging each frame while pressed, until a drag starts.
		if (ButtonDrag == false && ButtonIsPress == true) {
			button_can_drag();
		}

		if ((ButtonIsPress == true) && (ButtonDrag == false)) {
			if (JudgeBackDrag == true) {
				// Example with 0.4: pressed at t=10.0, the drag starts on the first frame at or
				// after t=10.4 if the panel is still. Panel dragging is then switched off.
				if ((Time.time - DragStartTime) >= DragClickJudgeTime 
					&& DragBackDragState.IsSliping == false
					&& BtnCanDrag == true ) {
					DragBackBtnState.IsCanDrag = false;
					
					ButtonDrag = true;
				}
			}else if ((Time.time - DragStartTime) >= DragClickJudgeTime 
					&& DragBackDragState.IsSliping == false ) {
				
				ButtonDrag = true;
			}
		}
		
		if (ButtonDrag == true && BtnStateInfo.is_can_drag())
		{
			// The first drag frame shows the image at CenterPoint with the head's sprite; later
			// frames only follow CenterPoint.
			if (ButtonHasDrag == false) {
				ButtonHasDrag = true;
				set_drag_camera_state(CenterPoint.transform.position, true);
			}else {
				DragObjectCenterPos.transform.position = CenterPoint.transform.position;
			}
			
			PicOnDrag = true;
			DragBackDragState.set_slip_back_state(false);
			OtherDragBackDragState.set_slip_back_state(false);
		}
	}
	
	// drag this button opt
	public virtual void set_drag_camera_state(Vector3 _position, bool _enable)
	{		
		DragObjectCenterPos.transform.position = _position;
		if (_enable == true) {
			// The head sprite is copied before the renderer is enabled, so the image never shows a
			// stale sprite.
			bmp_transport();
		}
		this.DragObject.renderer.enabled = _enable;
	}
	
	public virtual void bmp_transport()
	{		
		DragObjectUV.SpriteX = HeadBmpUV.SpriteX;
		DragObjectUV.SpriteY = HeadBmpUV.SpriteY;
		DragObjectUV.SpriteWidth = HeadBmpUV.SpriteWidth;
		DragObjectUV.SpriteHeight = HeadBmpUV.SpriteHeight;

		// Rebuilds the mesh UVs from the sprite rectangle just copied.
		DragObjectUV.set_mesh_uv();

	}
}
