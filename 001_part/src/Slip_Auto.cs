/*
 * Drags groupObj along one axis, X or Y, between a start and an end edge marker, with flick
 * inertia. When a drag ends, it snaps the group to whole SinggleObjSize steps, clamps it to the
 * content extent and reports the item index under the midpoint. Update runs only while
 * ClickLayer.NowClickLayer equals MyClickLayer. A press must hit this object's own collider on
 * layer GUI2D, and a drag starts only after the pointer moves far enough in one frame.
 * Screen-space offsets build up in scrollPosition and are turned into world offsets through the
 * camera. edge_judge is the common settle step that resets the gesture state, snaps, clamps and
 * broadcasts.
 */
using UnityEngine;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
[RequireComponent(typeof(BoxCollider))]
public class Slip_Auto : MonoBehaviour
{
	/// <summary>
	/// World position of the start marker, with the scroll axis replaced by the midpoint of the two
	/// edges; it is computed once in Awake and used for the index math.
	/// </summary>
	Vector3 MidPostion;
	//移动单位大小
	public float SinggleObjSize;
	//点击层级
	public int MyClickLayer = 0;
	/// <summary>
	/// Keeps the Inspector value so that set_slip_back_state can restore it after disabling.
	/// </summary>
	int MyClickLayerOrgin;


	//左右滑动速度
	public float SlipSpeed = 8f;
	//射线检测碰撞层
	[HideInInspector]public int GUI2D = 8;
	int GUI2DOrgin;

	//左右滑动层
	public GameObject groupObj;
	//开始边界点
	public GameObject StartEdgePosObj;
	//结束边界点
	public GameObject EndEdgePosObj;
	//开启滚动的方向 X/Y
	public string SlipDir = "Y";
	//摄像机
	public Camera my_camera;
	//摄像机名
	public string my_camera_name = "MainCamera";
	/// <summary>
	/// Local positions of the edge markers, captured once in Awake and compared against groupObj's
	/// local position when clamping.
	/// </summary>
	Vector3 StartEdgePos;
	Vector3 EndEdgePos;
	//下面实际宽度
	[HideInInspector]public Vector3 SEDis = Vector3.zero;


	/// <summary>
	/// Flick speed in screen pixels per second; zero means no inertia is running, which is what
	/// lets edge_judge run after release.
	/// </summary>
	private float scrollVelocity = 0f;
	private float timeTouchPhaseEnded = 0f;
	public float inertiaDuration = 0.5f;//持续时间(速度衰减的速度)
	private float inertiaDurationTimes = 1.0f;
	private Vector2 lastDeltaPos;


	/// <summary>
	/// Screen-space drag offset built up since the last reset; only the change from
	/// OldscrollPosition is applied to the group each frame.
	/// </summary>
	Vector2 scrollPosition = Vector2.zero;
	Vector2 OldscrollPosition = Vector2.zero;
	//碰撞点设为超大
	Vector3 HitNotHitPoint = new Vector3(-100000f,-100.001f,-100.01f);

	//判断是否在滑动
	public bool IsSliping;
	//判断是否可以滑动
	public bool JudgeSlipStart = false;
	//可以滑动上下二合一
	public bool SlipStart = false;
	//判断是否抬起
	bool SlipMouseUp;

	Vector3 LastPositionWindows;
	float LastTimeWindows;

	/// <summary>
	/// Absolute world distance moved since the press, summed over both the drag and the inertia
	/// phases.
	/// </summary>
	float TotalSlipDis = 0;
	Vector2 PressPosition = Vector2.zero;





	public bool IsRayThrough = false;

	//初始化
	public virtual void Awake()
	{
		//初始化
		MyClickLayerOrgin = MyClickLayer;
		GUI2DOrgin = GUI2D;
		IsSliping = false;
		SlipStart = false;		
		// StartEdgePosObj and EndEdgePosObj must be assigned before Awake runs.
		StartEdgePos = StartEdgePosObj.transform.localPosition;
		EndEdgePos = EndEdgePosObj.transform.localPosition;

		if(groupObj == null)
			groupObj = this.gameObject;
		
		if(my_camera == null)
		{
			if(my_camera_name == string.Empty)
				my_camera_name = "MainCamera";
			// An empty camera name falls back to MainCamera; the object found must carry a camera
			// component.
			my_camera = GameObject.Find(my_camera_name).camera;
		}

		MidPostion = StartEdgePosObj.transform.position;
		if(SlipDir == "X")
			MidPostion.x = (StartEdgePosObj.transform.position.x + EndEdgePosObj.transform.position.x)/2;
		else if(SlipDir == "Y")
			MidPostion.y = (StartEdgePosObj.transform.position.y + EndEdgePosObj.transform.position.y)/2;

	}

	public virtual bool back_is_sliping ()
	{
		return IsSliping;
	}
	
	/// <summary>
	/// Shifts the group so that obj lies inside the edges: past the end, obj is moved to EndEdge
	/// minus mesh_size; before the start, it is moved to StartEdge. Afterwards edge_judge snaps and
	/// clamps, which can move it again.
	/// </summary>
	public virtual void set_obj_in_slipback_show (GameObject obj,float mesh_size)
	{
		if(SlipDir == "X")
		{
			if(obj.transform.position.x > EndEdgePosObj.transform.position.x)
			{
				// Example: end at 10, obj at 14, mesh_size 2 moves the group by 10-14-2 = -6,
				// which brings obj to 8.
				float _dis = groupObj.transform.position.x + (EndEdgePosObj.transform.position.x - obj.transform.position.x-mesh_size);
				Vector3 _tempV = groupObj.transform.position;
				_tempV.x = _dis;
				groupObj.transform.position = _tempV;
				
			}
			else if(obj.transform.position.x < StartEdgePosObj.transform.position.x)
			{
				float _dis = groupObj.transform.position.x + (StartEdgePosObj.transform.position.x - obj.transform.position.x);
				Vector3 _tempV = groupObj.transform.position;
				_tempV.x = _dis;
				groupObj.transform.position = _tempV;
				
			}
		}
		else if(SlipDir == "Y")
		{
			if(obj.transform.position.y > EndEdgePosObj.transform.position.y)
			{
				float _dis = groupObj.transform.position.y + (EndEdgePosObj.transform.position.y - obj.transform.position.y-mesh_size);
				Vector3 _tempV = groupObj.transform.position;
				_tempV.y = _dis;
				groupObj.transform.position = _tempV;
				
			}
			else if(obj.transform.position.y < StartEdgePosObj.transform.position.y)
			{
				float _dis = groupObj.transform.position.y + (StartEdgePosObj.transform.position.y - obj.transform.position.y);
				Vector3 _tempV = groupObj.transform.position;
				_tempV.y = _dis;
				groupObj.transform.position = _tempV;
				
			}
		}

		edge_judge();
	}

	/// <summary>
	/// Places the group at the start edge plus the offset, with no snap or clamp.
	/// </summary>
	public virtual void set_slip_back_offset (float _offset)
	{
		if(SlipDir == "X")
			groupObj.transform.localPosition = new Vector3(StartEdgePos.x+_offset,groupObj.transform.localPosition.y,groupObj.transform.localPosition.z);
		else if(SlipDir == "Y")
			groupObj.transform.localPosition = new Vector3(groupObj.transform.localPosition.x,StartEdgePos.y+_offset,groupObj.transform.localPosition.z);
	}

	public virtual void set_slip_back_state (bool _enable)
	{
		// The -1111 value stops Update's comparison with ClickLayer.NowClickLayer from matching
		// the original layer.
		if(_enable)
			MyClickLayer = MyClickLayerOrgin;
		else
			MyClickLayer = -1111;
	}

	public virtual void set_slip_back_drag_box_size (bool _enable)
	{
		// Size (1,1,0) restores a flat, unit-sized drag area; size zero collapses the collider
		// that get_hit_point looks for.
		BoxCollider bc_temp = (BoxCollider)transform.GetComponent(typeof(BoxCollider));
		if(_enable)
			bc_temp.size = new Vector3(1,1,0);
		else
			bc_temp.size = new Vector3(0,0,0);
	}

	public virtual void set_slip_back_drag_gui_clicklayer (bool _enable)
	{
		// Changes the layer index that get_hit_point shifts into its raycast mask; true restores
		// the original index.
		if(_enable)
			GUI2D = GUI2DOrgin;
		else
			GUI2D = -1000;
	}
	public virtual bool is_btn_on_back_can_click ()
	{
		// Child buttons can use this to tell a tap from a drag: it returns true only if the group
		// moved at most 0.05 world units since the press.
		return TotalSlipDis <= 0.05f ?true:false;
	}
	public virtual void set_end_edge_pos_dis (Vector3 _dis)
	{
		SEDis = _dis;
	}

	public virtual void reset_page_pos ()
	{
		if(SlipDir == "X")
			groupObj.transform.localPosition = new Vector3(StartEdgePos.x,groupObj.transform.localPosition.y,groupObj.transform.localPosition.z);
		else if(SlipDir == "Y")
			groupObj.transform.localPosition = new Vector3(groupObj.transform.localPosition.x,StartEdgePos.y,groupObj.transform.localPosition.z);
		
		edge_judge();
	}

	public virtual void reset_page_bottom ()
	{		

		if(SlipDir == "X")
		{			
			// Overflow is content extent minus visible width; example: content 1200 and width 500
			// put the group at start-700, which shows the far end. A non-positive overflow leaves
			// the group where it is.
			float _newposXDis = SEDis.x - Mathf.Abs(EndEdgePos.x - StartEdgePos.x);
			if((_newposXDis) > 0)
				groupObj.transform.localPosition = new Vector3(StartEdgePos.x-(_newposXDis),groupObj.transform.localPosition.y,groupObj.transform.localPosition.z);

		}
		else if(SlipDir == "Y")
		{
			float _newposYDis = SEDis.y - Mathf.Abs(EndEdgePos.y - StartEdgePos.y);
			if((_newposYDis) > 0)
				groupObj.transform.localPosition = new Vector3(groupObj.transform.localPosition.x,StartEdgePos.y-(_newposYDis),groupObj.transform.localPosition.z);
		}
	}


	/**
	 *     射线检测
	 */
	public virtual Vector3 get_hit_point (Vector3 pos)
	{
		Ray ray = my_camera.ScreenPointToRay(pos);

		RaycastHit hit = new RaycastHit();

		// In this mode only the nearest hit within 300 units counts, so another collider on the
		// layer in front of this one blocks the press.
		if(!IsRayThrough)
		{
			if(Physics.Raycast(ray,out hit,300,1 << GUI2D))
			{
				if(hit.transform == transform)
				{
					return hit.point;
				}
			}			
		}
		else
		{
			RaycastHit[] hitArray = null;
			// In pass-through mode every hit along the ray is checked, so colliders in front of
			// this one do not block it.
			hitArray = Physics.RaycastAll(ray,300,1<<GUI2D);
			foreach(RaycastHit rayyy in hitArray)
			{
				hit = rayyy;
				if(hit.transform == transform)
				{
					return hit.point;
				}
			}
		}

		// The sentinel far-off point tells the callers that this object was not hit.
		return HitNotHitPoint;
	}


	//参数变量的初始化化
	void init()
	{
		scrollVelocity = 0;
		
		OldscrollPosition = Vector2.zero;
		scrollPosition = Vector2.zero;

		TotalSlipDis = 0;
		
		SlipStart = false;
		IsSliping = false;
		SlipMouseUp = false;

		lastDeltaPos = Vector2.zero;
	}


	public virtual void edge_judge()
	{
		// Ends any gesture or inertia first, so after a settle the next Update starts fresh.
		init();
		reset_page_pos_after_drag();

		if(SlipDir == "X")
		{
			// Content no longer than the visible span is pinned to the start; otherwise the group
			// is kept in [End-SEDis, Start]. Example: Start 0, End 500, SEDis 1200 gives the range
			// -700 to 0.
			if(SEDis.x <= (EndEdgePos.x - StartEdgePos.x))
				groupObj.transform.localPosition = new Vector3(StartEdgePos.x,groupObj.transform.localPosition.y,groupObj.transform.localPosition.z);
			else
			{
				if(groupObj.transform.localPosition.x > StartEdgePos.x)
					groupObj.transform.localPosition = new Vector3(StartEdgePos.x,groupObj.transform.localPosition.y,groupObj.transform.localPosition.z);
				else if(groupObj.transform.localPosition.x + SEDis.x < EndEdgePos.x)
					groupObj.transform.localPosition = new Vector3(EndEdgePos.x-SEDis.x,groupObj.transform.localPosition.y,groupObj.transform.localPosition.z);
			}
		}
		else if(SlipDir == "Y")
		{
			if(SEDis.y <= (EndEdgePos.y - StartEdgePos.y))
				groupObj.transform.localPosition = new Vector3(groupObj.transform.localPosition.x,StartEdgePos.y,groupObj.transform.localPosition.z);
			else
			{
				if(groupObj.transform.localPosition.y > StartEdgePos.y)
					groupObj.transform.localPosition = new Vector3(groupObj.transform.localPosition.x,StartEdgePos.y,groupObj.transform.localPosition.z);
				else if(groupObj.transform.localPosition.y + SEDis.y < EndEdgePos.y)
					groupObj.transform.localPosition = new Vector3(groupObj.transform.localPosition.x,EndEdgePos.y-SEDis.y,groupObj.transform.localPosition.z);
			}
		}

		BroadcastNowIndex();
	}

	//回弹到正常位置  不能拖动到界限之外
	public virtual void reset_page_pos_after_drag()
	{
		if(SlipDir == "X")
		{
			float _result = groupObj.transform.position.x - StartEdgePosObj.transform.position.x;
			// Remainder of the distance from the start, modulo one item; a zero SinggleObjSize
			// makes this NaN.
			float _yy = Mathf.Abs(_result) - Mathf.Floor(Mathf.Abs(_result)/SinggleObjSize)*SinggleObjSize;
			float _halfInt = SinggleObjSize/2;
			// Snaps to the nearer step. Example with size 100: offset -230 leaves remainder 30 and
			// moves +30 to -200, while offset -280 leaves remainder 80 and moves -20 to -300.
			if(_yy < _halfInt)
			{
				if(_result < 0)
				{
					float _newposX = groupObj.transform.localPosition.x + _yy;
					Vector3 _tempV = groupObj.transform.localPosition;
					_tempV.x = _newposX;
					groupObj.transform.localPosition = _tempV;
				}
				else
				{
					float _newposX = groupObj.transform.localPosition.x - _yy;
					Vector3 _tempV = groupObj.transform.localPosition;
					_tempV.x = _newposX;
					groupObj.transform.localPosition = _tempV;
				}
			}
			else
			{
				if(_result < 0)
				{
					float _newposX = groupObj.transform.localPosition.x - (SinggleObjSize - _yy);
					Vector3 _tempV = groupObj.transform.localPosition;
					_tempV.x = _newposX;
					groupObj.transform.localPosition = _tempV;
				}
				else
				{
					float _newposX = groupObj.transform.localPosition.x + (SinggleObjSize - _yy);
					Vector3 _tempV = groupObj.transform.localPosition;
					_tempV.x = _newposX;
					groupObj.transform.localPosition = _tempV;
				}
			}
		}		
		else if(SlipDir == "Y")
		{
			float _result = groupObj.transform.position.y - StartEdgePosObj.transform.position.y;
			float _yy = Mathf.Abs(_result) - Mathf.Floor(Mathf.Abs(_result)/SinggleObjSize)*SinggleObjSize;
			float _halfInt = SinggleObjSize/2;
			if(_yy < _halfInt)
			{
				if(_result < 0)
				{
					float _newposY = groupObj.transform.localPosition.y + _yy;
					Vector3 _tempV = groupObj.transform.localPosition;
					_tempV.y = _newposY;
					groupObj.transform.localPosition = _tempV;
				}
				else
				{
					float _newposY = groupObj.transform.localPosition.y - _yy;
					Vector3 _tempV = groupObj.transform.localPosition;
					_tempV.y = _newposY;
					groupObj.transform.localPosition = _tempV;
				}
			}
			else
			{
				if(_result < 0)
				{
					float _newposY = groupObj.transform.localPosition.y - (SinggleObjSize - _yy);
					Vector3 _tempV = groupObj.transform.localPosition;
					_tempV.y = _newposY;
					groupObj.transform.localPosition = _tempV;
				}
				else
				{
					float _newposY = groupObj.transform.localPosition.y + (SinggleObjSize - _yy);
					Vector3 _tempV = groupObj.transform.localPosition;
					_tempV.y = _newposY;
					groupObj.transform.localPosition = _tempV;
				}

			}
		}
	}
	
	public virtual void Update()
	{
		// All input handling is skipped while another click layer is current.
		if(ClickLayer.NowClickLayer == MyClickLayer)
		{
			Vector3 _MousePositi = Input.mousePosition;
			
			if (Input.GetMouseButtonDown(0))
			{
				
				Vector3 _HitPoint = HitNotHitPoint;
				_HitPoint = get_hit_point(_MousePositi);
				// The press must land on this collider; the early return means that frame does no
				// dragging.
				if(_HitPoint != HitNotHitPoint)
				{
					JudgeSlipStart = true;
					SlipMouseUp = false;
					IsSliping = false;
					TotalSlipDis = 0;		
					LastTimeWindows = Time.time;
					LastPositionWindows = Input.mousePosition;
					return;
				}

			}
			else if(Input.GetMouseButtonUp(0))
			{
				SlipMouseUp = true;
				JudgeSlipStart = false;
			}		
			else if(JudgeSlipStart && !IsSliping && Input.GetMouseButton(0))
			{
				Vector3 _HitPoint = HitNotHitPoint;
				_HitPoint = get_hit_point(_MousePositi);
				if(_HitPoint != HitNotHitPoint)
				{
					Vector3 _DisPosi = _MousePositi - LastPositionWindows;
					float _DisTime = Time.time - LastTimeWindows;
					LastPositionWindows = _MousePositi;
					LastTimeWindows = Time.time;

					if(SlipDir == "X")
					{
						// Dragging begins once one frame's motion along the axis reaches
						// SlipSpeed-2 pixels, which is 6 with the default 8.
						if(Mathf.Abs(_DisPosi.x) >= (SlipSpeed-2))
						{						
							SlipStart = true;
							IsSliping = true;
						}
					}
					else if(SlipDir == "Y")
					{
						if(Mathf.Abs(_DisPosi.y) >= (SlipSpeed-2))
						{												
							SlipStart = true;
							IsSliping = true;
						}
					}
				}
			}


			if(SlipStart)
			{
				// On the frame the drag starts, LastPositionWindows was just updated above, so
				// this delta is zero.
				Vector3 _DisPosi = _MousePositi - LastPositionWindows;
				float _DisTime = Time.time - LastTimeWindows;
				LastPositionWindows = _MousePositi;
				LastTimeWindows = Time.time;

				if(Input.GetMouseButton(0))
				{
					if(SlipDir == "X")
						scrollPosition.x = scrollPosition.x + _DisPosi.x;
					else if(SlipDir == "Y")
						scrollPosition.y = scrollPosition.y + _DisPosi.y;
					
					lastDeltaPos = _DisPosi;
				}
				else if (Input.GetMouseButtonUp(0))
				{
					if(SlipDir == "X")
					{
						// Only a last frame's move above 20 pixels starts inertia. Example: 40
						// pixels over 0.016 s gives 40*0.5/0.016 = 1250 pixels per second.
						if(Mathf.Abs(lastDeltaPos.x) > 20f)
							scrollVelocity = lastDeltaPos.x * 0.5f/_DisTime;
					}
					else if(SlipDir == "Y")
					{
						if(Mathf.Abs(lastDeltaPos.y) > 20f)
							scrollVelocity = lastDeltaPos.y * 0.5f/_DisTime;
					}

					timeTouchPhaseEnded = Time.time;
					SlipStart = false;
					SlipMouseUp = true;
				}
				
				// Converts the screen offset change into a world offset by taking the difference
				// of two projected points.
				Vector3 temp = my_camera.ScreenToWorldPoint(scrollPosition) - my_camera.ScreenToWorldPoint(OldscrollPosition);
				groupObj.transform.localPosition += temp;

				if(SlipDir == "X")
					TotalSlipDis += Mathf.Abs(temp.x);
				else if(SlipDir == "Y")
					TotalSlipDis += Mathf.Abs(temp.y);
				OldscrollPosition.x = scrollPosition.x;  
				OldscrollPosition.y = scrollPosition.y;  
			}
			else if(SlipMouseUp)
			{
				if(scrollVelocity != 0)
				{
					float _DisTime = Time.time - LastTimeWindows;		
					LastTimeWindows = Time.time;
					
					// t is the elapsed time divided by inertiaDuration, and it is compared with
					// inertiaDuration itself, so the default 0.5 stops inertia after 0.25 s.
					// Before that the speed eases linearly toward zero.
					float t = (Time.time-timeTouchPhaseEnded)/inertiaDuration;
					if (t >= inertiaDuration)
					{
						scrollVelocity = 0;
					}else 
					{
						float  v =Mathf.Lerp(scrollVelocity, 0,t);
						if(SlipDir == "X")
							scrollPosition.x = scrollPosition.x + v* _DisTime;
						else if(SlipDir == "Y")
							scrollPosition.y = scrollPosition.y + v* _DisTime;
					}

					Vector3 temp = my_camera.ScreenToWorldPoint(scrollPosition) - my_camera.ScreenToWorldPoint(OldscrollPosition);
					groupObj.transform.localPosition += temp;

					if(SlipDir == "X")
						TotalSlipDis += Mathf.Abs(temp.x);
					else if(SlipDir == "Y")
						TotalSlipDis += Mathf.Abs(temp.y);

					OldscrollPosition.x = scrollPosition.x;  
					OldscrollPosition.y = scrollPosition.y; 
				}

				// A release without a flick, or the end of inertia, settles the group once;
				// edge_judge clears SlipMouseUp.
				if(scrollVelocity == 0)
				{
					edge_judge();
				}
			}	
		}
	}

	public virtual IEnumerator SetSlipPosByIndex (int _index)
	{
		// Puts the centre of the chosen item at the midpoint. Example: index 2 with size 100
		// targets Mid-250.
		float _dis = ((_index+0.5f)*SinggleObjSize);
		Vector3 aa = groupObj.transform.position;
		if(SlipDir == "X")
			aa.x = MidPostion.x - _dis;
		else if(SlipDir == "Y")
			aa.y = MidPostion.y - _dis;
		
		// groupObj must carry a UnityTween component; the wait matches the 0.15 s tween time, so
		// edge_judge snaps after the motion.
		UnityTween _tween = (UnityTween)groupObj.GetComponent("UnityTween");
		TweenPositionObject a = new TweenPositionObject();
		a.tweenValue = aa;
		a.totalTime = 0.15f;
		a.id = groupObj.transform.name;
		_tween.TweenPosition(a);
		yield return new WaitForSeconds(0.15f);
		
		edge_judge();	
		yield break;
	}

	public virtual int BroadcastNowIndex ()
	{
		float _newXdis = 0;
		if(SlipDir == "X")
			_newXdis = MidPostion.x - groupObj.transform.position.x;
		else if(SlipDir == "Y")
			_newXdis = MidPostion.y - groupObj.transform.position.y;
		
		// Index is |round((Mid-group)/size)| and is sent as a float to this object's own
		// components; Mathf.Round turns 2.5 into 2. The method always returns 0.
		SendMessage("SendSlipNowIndex",Mathf.Abs(Mathf.Round(_newXdis/SinggleObjSize)),SendMessageOptions.DontRequireReceiver);
		return 0;
	}
}
