/*
 * Turns a press on this button into either a click or a drag. Releasing before DragClickJudgeTime
 * sends on_button_click. Holding longer shows a copy of HeadBmp's sprite at DragObjectCenterPos,
 * which follows CenterPoint, and release then sends on_button_drag_over with the end position.
 * When JudgeBackDrag is true the button sits on a draggable parent. The parent's
 * GuiButton.IsCanDrag and PageDrag.BackHasDrag are toggled so that the parent and the child never
 * drag together. set_drag_back must run before the first press or release in that mode.
 */
using UnityEngine;
using System;
using haxe.lang;

[System.Serializable]
public class Button_Move_New : MonoBehaviour {
		
	public bool BtnEnable = true;
	public bool BtnCanDrag = true;
	public bool BtnAllive = true;
	
	//拖动时事件
	public bool JudgeBackDrag = true;
	private GameObject DragBack;
	private GuiButton DragBackBtnState;//归属Page的拖动生命线
	private PageDrag DragBackDragState;
	
	public GameObject DragObjectCenterPos = null;
	public GameObject DragObject = null;
	public string DragObjectCenterPosName = string.Empty;
	
	public GameObject CenterPoint = null;
	/// <summary>
	/// Hold threshold in seconds. With 0.4, a release 0.3 s after the press takes the click path,
	/// and a hold of 0.4 s or more switches to dragging.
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
	
	private bool ButtonIsPress = false;
	private bool ButtonHasDrag = false;
	private bool ButtonDrag = false;

	
	private Vector3 DragOverPos = Vector3.zero;
	
	
	private Vector3 BtnOrginPosition; 
	/// <summary>
	/// Forces the enable flags on whatever the inspector held, and fetches the GuiButton that
	/// Update and button_release_opt toggle.
	/// </summary>
	public void Awake(){
		BtnEnable = true;
		BtnAllive = true;
		BtnStateInfo = (GuiButton)this.gameObject.GetComponent("GuiButton");
	}
	
	
	/// <summary>
	/// Only draggable buttons resolve their parts: DragObjectCenterPos is found by name, and
	/// DragObject is its "Show_Bmp" child.
	/// </summary>
	public void Start(){
	
		// Saved so button_release_opt can snap the button back after a drag.
		BtnOrginPosition = this.transform.localPosition;
		
	
		if(BtnCanDrag){
			if(CenterPoint == null)
				CenterPoint = this.transform.FindChild("Center_Point").gameObject;
			if(DragObjectCenterPos == null)
				DragObjectCenterPos = GameObject.Find(DragObjectCenterPosName);
			if(DragObject == null)
				DragObject = DragObjectCenterPos.transform.Find("Show_Bmp").gameObject;
			HeadBmpUV = (The_2D_Tile_Sprite_MeshUV) HeadBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
			DragObjectUV = (The_2D_Tile_Sprite_MeshUV) DragObject.GetComponent("The_2D_Tile_Sprite_MeshUV");
		}
	}
	
	/// <summary>
	/// on_release, Update and set_back_can_drag dereference the two components cached here, so this
	/// must run before them when JudgeBackDrag is true.
	/// </summary>
	public void set_drag_back(GameObject drag_back){
		DragBack = drag_back;
		DragBackDragState = (PageDrag)DragBack.GetComponent("PageDrag");
		DragBackBtnState = (GuiButton)DragBack.GetComponent("GuiButton");
	}
	
	
	public void set_back_can_drag(bool back_can_drag){
		JudgeBackDrag = back_can_drag;
		DragBackBtnState.IsCanDrag = back_can_drag;
		
	}
	
	
	public void on_press(){
		if(!BtnEnable||!BtnAllive)
			return ;
		
		// Update measures the hold time from DragStartTime.
		DragStartPos = Input.mousePosition;
		DragStartTime = Time.time;
		
		
		ButtonIsPress = true;
		
		//判断不可能和父物体拖动冲突时,直接开启事件
		if(!JudgeBackDrag)
		    button_can_drag();
	}
	
	
	public void button_can_drag(){
		//可滑动按键开始进入拖动状态
		if(BtnCanDrag)
			BtnStateInfo.IsCanDrag = true;
	}
	
	/// <summary>
	/// After a press, exactly one of three branches runs: a plain click without a parent, a quick
	/// click with a parent, or the end of a drag. The reset always follows.
	/// </summary>
	public void on_release(){
		if(!BtnAllive)
			return ;
		if(JudgeBackDrag)
			//点击后开启父物体的拖动,无论点击还是拖动都应该开启父物体的拖动
			DragBackBtnState.IsCanDrag = true;
		
		//按下点击判断
		if(ButtonIsPress){
			//点击松开后处理
			if(!JudgeBackDrag&&!ButtonHasDrag){//如果父物体不允许拖动,判断是否已经拖动 
				this.SendMessage("on_button_click",null,SendMessageOptions.DontRequireReceiver);
			
			//点击执行成功
			}else if(JudgeBackDrag&&Time.time - DragStartTime<DragClickJudgeTime){
				//重点:父物体的拖动会覆盖掉子物体的拖动，所以只用判断父物体是否进入拖动即可
				//重点:当子物体拖动时必须保证父物体处于拖屏状态否则父物体会抢夺点击
				if(!DragBackDragState.BackHasDrag)
					this.SendMessage("on_button_click",null,SendMessageOptions.DontRequireReceiver);
			//开启拖动后，拖动完成后的处理
			}else if(ButtonHasDrag){
				// Captured before set_drag_camera_state moves the drag object back, so the message
				// carries where the drag ended.
				DragOverPos = DragObjectCenterPos.transform.position;
				set_drag_camera_state(BtnOrginPosition , false);
				this.SendMessage("on_button_drag_over",set_on_drag_result(),SendMessageOptions.DontRequireReceiver);
				
			}
		}
		button_release_opt();
	}
	
	//如果拖动后移动到其他物体上点击释放时
	public void on_release_outside(){
		if(!BtnAllive)
			return ;
		if(JudgeBackDrag)
			//外部点击后开启父物体的拖动
			DragBackBtnState.IsCanDrag = true;
		if(ButtonIsPress && ButtonHasDrag){
			DragOverPos = DragObjectCenterPos.transform.position;
			//需要判断结束时参数传输
			set_drag_camera_state(BtnOrginPosition , false);
			this.SendMessage("on_button_drag_over",set_on_drag_result(),SendMessageOptions.DontRequireReceiver);
		}
		button_release_opt();
	}
	
	public void button_release_opt(){
		//按键松开后复位
		this.transform.localPosition = BtnOrginPosition;
		
		ButtonDrag = false;
		//结束拖动状态
		if(BtnCanDrag)
			BtnStateInfo.IsCanDrag = false;
		ButtonHasDrag = false;
		// Parent drag state is cleared only if this button was actually pressed.
		if(JudgeBackDrag && ButtonIsPress)
			DragBackDragState.BackHasDrag = false;
		
		ButtonIsPress = false;
	}
	
	/// <summary>
	/// Wraps DragOverPos as field "EndPos" of a DynamicObject, passed as the drag-over message
	/// argument.
	/// </summary>
	public DynamicObject set_on_drag_result(){
		DynamicObject _return_data = new DynamicObject();
		
		Reflect.setField(_return_data , "EndPos" , DragOverPos);
		
		return _return_data;
	}
	
	private GuiButton BtnStateInfo;
	
	/// <summary>
	/// First decides whether the hold has become a drag, then moves the drag image while GuiButton
	/// allows dragging.
	/// </summary>
	public void Update () {
		
		if(!BtnEnable||!BtnAllive)
			return ;
		if(!ButtonDrag && ButtonIsPress && !JudgeBackDrag)
			button_can_drag();
		if(ButtonIsPress && !ButtonDrag){
			//如果是子物体:那么只有当父物体不处于拖动状态才允许进入子物体的拖动状态
			if(JudgeBackDrag){
				//如果父物体已经判断为拖动状态则拖动时不开子物体的拖动，必须保证松开后才开启拖动，所以加入点击延时拖动时，必须设置该判断
				if(Time.time - DragStartTime >= DragClickJudgeTime && !DragBackDragState.BackHasDrag){
					if(BtnCanDrag){
					//如果父物体处于正在拖动的状态时则中断进入子物体拖动
						DragBackDragState.BackHasDrag = false;
					
						DragBackDragState.on_release();
					//在子物体按键处于拖动且父物体和子物体不能同时拖动
							DragBackBtnState.IsCanDrag = false;
							button_can_drag();
							
						ButtonDrag = true;
					}
					
				}
			//如果是父物体:直接可以开启拖动
			}else if(Time.time - DragStartTime >= DragClickJudgeTime)
				ButtonDrag = true;
		}	
		
		// ButtonHasDrag separates the first drag frame, which shows and skins the image, from
		// later frames that only follow CenterPoint.
		if(ButtonDrag && BtnStateInfo.is_can_drag()){
			if(!ButtonHasDrag){
				ButtonHasDrag = true;
				set_drag_camera_state(CenterPoint.transform.position, true);
			}else{
				DragObjectCenterPos.transform.position = CenterPoint.transform.position;
			}
		}
	}
	
	/// <summary>
	/// Moves the drag image and shows or hides its renderer; showing also copies the sprite from
	/// HeadBmp.
	/// </summary>
	public void set_drag_camera_state(Vector3 _position , bool _enable){
		DragObjectCenterPos.transform.position = _position;
		
		if(_enable)
			bmp_transport();
		
		DragObject.renderer.enabled = _enable;
	}
	
	/// <summary>
	/// Copies the material only when it differs, then the sprite rectangle, then rebuilds the mesh
	/// UVs so the drag image matches HeadBmp.
	/// </summary>
	public void bmp_transport(){
		if(DragObject.transform.renderer.material != HeadBmp.transform.renderer.material)
			DragObject.transform.renderer.material = HeadBmp.transform.renderer.material;
		DragObjectUV.SpriteX = HeadBmpUV.SpriteX;
		DragObjectUV.SpriteY = HeadBmpUV.SpriteY;
		DragObjectUV.SpriteWidth = HeadBmpUV.SpriteWidth;
		DragObjectUV.SpriteHeight = HeadBmpUV.SpriteHeight;
		
		DragObjectUV.set_mesh_uv();
	}
}
