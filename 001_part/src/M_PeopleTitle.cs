/*
 * Drives the title selection page, which has a role preview, "my titles" and "all titles" tabs,
 * and a pick of up to three titles. Init wires the button and messenger observers and builds the
 * two tab buttons. A tab click posts main_on_event, and the list that comes back through
 * on_people_property_title_list is rebuilt as one scrolled row per entry. RoleTitleAdd and
 * RoleTitleRemove keep two parallel lists, title ids and their pictures, at the same indices.
 * RoleTitleInit redraws the three title slots from the picture list, and Confirm sends the ids
 * joined with "|".
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using haxe.lang;
using UnityEngine;



[Serializable]
public class M_PeopleTitle : MonoBehaviour
{
	

	public V_PeopleTitle Viewer;
	public NotificationCenter Msger;
	 private C_WingBtn c_myTitleBtn;
	 private C_WingBtn c_totalTitleBtn;
	 private bool isRoleCreated;
	 private string initType;
	 /// <summary>
	 /// Selected title ids, oldest first. The list is kept the same length as roleTitlePicArr.
	 /// </summary>
	 private ArrayList roleTitleArr = new ArrayList();
	 private ArrayList roleTitlePicArr = new ArrayList();
	 private TinyUI tinyUI = TinyUI.Instance();
	 /// <summary>
	 /// Row objects of the current list, destroyed before each rebuild.
	 /// </summary>
	 private ArrayList titleObjList = new ArrayList();
	 /// <summary>
	 /// The x position the confirm button takes when the "MyList" view is shown.
	 /// </summary>
	 private float lastPositionX = -3.944867f;
	public virtual void Init()
	{
		M_PeopleTitle self_ = this;
		Viewer.MyTitleBtn.AddObserver(this, "on_release");
		Viewer.TotalTitleBtn.AddObserver(this, "on_release");
		Viewer.ConfirmBtn.AddObserver(this, "on_release");
		Viewer.CloseBtn.AddObserver(this, "on_release");
		Msger.AddObserver(this, "RoleTitleAdd");
		Msger.AddObserver(this, "RoleTitleRemove");
		// Each entry is a name followed by four numbers, passed as-is to C_WingBtn.Build for the
		// "my titles" tab.
		string[] dataArr = new string[]
		{
			"myTitleBtn",
			"0",
			"0",
			"264",
			"389"
		};
		 this.c_myTitleBtn = new C_WingBtn();
		 this.c_myTitleBtn.Build(this.Msger, this.Viewer.MyTitleBtn.transform.parent.gameObject, base.transform, dataArr);
		dataArr = new string[]
		{
			"totalTitleBtn",
			"0",
			"0",
			"305",
			"347"
		};
		 this.c_totalTitleBtn = new C_WingBtn();
		 this.c_totalTitleBtn.Build(this.Msger, this.Viewer.TotalTitleBtn.transform.parent.gameObject, base.transform, dataArr);
		// These two subscriptions go to the default center, not to Msger, so list data from
		// outside this page reaches the object.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_people_property_title_list");
		NotificationCenter.DefaultCenter().AddObserver(this, "title_list_refresh_preview_list");
		self_.fixScreen();
	}
	public virtual void on_people_property_title_list(Notification e)
	{
		C_TitleListObj titleObj = null;
		Vector3 pos = default(Vector3);
		float scrollHeight = 0;
		float scrollStep = 1.212478f;
		object el_eventData = e.data;
		object el_userTitleList = Reflect.field(el_eventData, "EventParam");
		object el_eventType = Reflect.field(el_eventData, "EventThingsName");
		object el_modelName = Reflect.field(el_userTitleList, "ModelName");
		// Only the first list event builds the preview; later calls return early because of
		// isRoleCreated.
		CreateRoleByName(((string) el_modelName));
		
		///删除所有称号对象
		if (RuntimeServices.EqualityOperator(el_eventType, "MyList"))
		{
			foreach (C_TitleListObj _obj in titleObjList)
			{
				_obj.Destroy();
			}
			object myList = Reflect.field(el_userTitleList, "UserTitleList");
			int len = HxArray.getLength(((Array) myList));
	
			for (int i = 0; i < len; i++)
			{   
				object _myList = myList;
				object _ele = HxArray.getChildByIndex(((Array) _myList), i);
				titleObj = new C_TitleListObj();
				titleObjList.Add(titleObj);
				// Rows are stacked scrollStep apart. With 4 entries they sit at y 0, 1.212478,
				// 2.424956 and 3.637434, and the scroll end edge becomes 4.849912.
				pos = new Vector3(0, scrollStep*i, 0);
				titleObj.Build(Msger, _ele, pos, gameObject, Viewer.DescItem, el_eventType, Viewer.Slip);
			}
			scrollHeight+=len*scrollStep;
			Viewer.Slip.set_end_edge_pos_dis(new Vector3(0, scrollHeight, 0));
			float _float = lastPositionX;
			Vector3 _vec3 = Viewer.ConfirmBtn.gameObject.transform.localPosition;
			float _x;
			// Only x changes; y and z keep the button's current local values.
			_vec3.x = _x = _float;
			Vector3 _vec32;
			Viewer.ConfirmBtn.gameObject.transform.localPosition = _vec32 = _vec3;
		}
		else if (RuntimeServices.EqualityOperator(el_eventType, "TotalList"))
		{
			foreach (C_TitleListObj bar in titleObjList)
			{
				bar.Destroy();
			}
			object totalList = el_userTitleList;
			int len = HxArray.getLength(((Array) totalList));
			for (int i = 0; i < len; i++)
			{
				object _totalList = el_userTitleList;
				object _ele = HxArray.getChildByIndex(((Array) _totalList), i);
				titleObj = new C_TitleListObj();
				titleObjList.Add(titleObj);
				pos = new Vector3(0, scrollStep*i, 0);
				titleObj.Build(Msger, _ele, pos, gameObject, Viewer.DescItem, el_eventType, Viewer.Slip);
			}
			scrollHeight+=len*scrollStep;
			Viewer.Slip.set_end_edge_pos_dis(new Vector3(0, scrollHeight, 0));
			// Moves the confirm button far along x on the all-titles view, out of the area used by
			// the "MyList" position.
			int _int = 1000;
			Vector3 _vec3 = Viewer.ConfirmBtn.gameObject.transform.localPosition;
			float _x;
			_vec3.x = _x = _int;
			Vector3 _vec32;
			Viewer.ConfirmBtn.gameObject.transform.localPosition = _vec32 = _vec3;
		}
		// Posted after either branch, and also when the event type matches neither branch.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Title_Page_Show_Area");
	}

	public virtual void title_list_refresh_preview_list(Notification e)
	{
		
	}
	
	public virtual void on_release(Notification e)
	{
		object eventData = e.data;
		DynamicObject param = new DynamicObject();
		// e.data is the released button's GameObject and is compared against each button in turn.
		// Close returns early.
		if (RuntimeServices.EqualityOperator(eventData, Viewer.CloseBtn.gameObject))
		{
			Msger.PostNotification(this, "On_Destory", "peopleTitle");
			return;
		}
		if (RuntimeServices.EqualityOperator(eventData, Viewer.MyTitleBtn.gameObject))
		{
			
			// The tab state is set first through Msger, then the list for that tab is requested.
			// The "MyList" reply comes back to on_people_property_title_list.
			Msger.PostNotification(this, "set_Btn_status", "myTitleBtn");
			Reflect.setField(param, "EventType", "click");
			Reflect.setField(param, "EventNode", "PeopleProperty");
			Reflect.setField(param, "EventThingsName", "MyList");
			Reflect.setField(param, "EventParam", null);
			Reflect.setField(param, "EventFrom", "UIPeoplePropertyTitleList");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", param);
		}
		else if (RuntimeServices.EqualityOperator(eventData, Viewer.TotalTitleBtn.gameObject))
		{
			Msger.PostNotification(this, "set_Btn_status", "totalTitleBtn");
			Reflect.setField(param, "EventType", "click");
			Reflect.setField(param, "EventNode", "PeopleProperty");
			Reflect.setField(param, "EventThingsName", "TotalList");
			Reflect.setField(param, "EventParam", null);
			Reflect.setField(param, "EventFrom", "UIPeoplePropertyTitleList");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", param);
			
		}
		else if (RuntimeServices.EqualityOperator(eventData, Viewer.ConfirmBtn.gameObject))
		{
			// Joins the ids with "|": ids 5 and 8 give "5|8". With no ids selected, temp stays
			// null and is sent as the EventParam.
			string temp = null;
			for (int i = 0; i < roleTitleArr.Count; i++)
			{
				temp = temp + roleTitleArr[i];
				if (i != roleTitleArr.Count - 1)
				{
					temp = ((string) (temp + "|"));
				}
			}
			
			Reflect.setField(param, "EventType", "click");
			Reflect.setField(param, "EventNode", "PeopleProperty");
			Reflect.setField(param, "EventThingsName", "Commit");
			Reflect.setField(param, "EventParam", temp);
			Reflect.setField(param, "EventFrom", "UIPeoplePropertyTitleList");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", param);
		}
	}
	/// <summary>
	/// Builds the role doll under RolePos, at twice scale, with the blood bar hidden, playing
	/// "idle".
	/// </summary>
	private void CreateRoleByName(String _name)
	{
		if (isRoleCreated)
		{
			return ;
		}
		isRoleCreated = true;
		C_PeopleDoll roleControl = null;
		M_PeopleDoll roleModel = null;
		String roleName = _name;
		Vector3 pos = new Vector3(0, 0, 0);
		Vector3 scale = new Vector3(2, 2, 2);
		Vector3 rotate = new Vector3(356.0569f, 0, 180);
		roleControl = new C_PeopleDoll();
		Transform father = Viewer.RolePos.transform;
		roleControl.Build(null, roleName, father);
		roleModel = roleControl.Modeler;
		roleModel.Init();
		roleModel.SetPeopleLocationAndRoate(pos, rotate);
		roleModel.HideBloodBar();
		roleModel.Play("idle");
		roleModel.Viewer.Model3D.localScale = scale;
	}
	//刷新图片数组
	public virtual void RoleTitleInit()
	{
		// Hides all three slots first, so slots past the current picture count stay hidden.
		for (int i = 0; i < 3; i++)
		{
			Viewer.TitleList[i].renderer.enabled = false;
		}
		
		for (int i = 0; i < roleTitlePicArr.Count; i++)
		{
			Viewer.TitleList[i].renderer.enabled = true;
			tinyUI.SetObjMesh(Viewer.TitleList[i], ((DynamicObject) roleTitlePicArr[i]));
		}
	}
	//点击称号刷新称号列表
	public virtual void RoleTitleAdd(Notification e)
	{
		M_PeopleTitle _self = this;
		object eventData = e.data;
		object Id = Reflect.field(eventData, "Id");
		
		
		// An id that is already selected is not added twice, but the slots are still redrawn
		// below.
		bool flag_search = _self.SearchInArray(roleTitleArr, Id);
		if (flag_search != true)
		{
			// At three titles the oldest is dropped and announced through TitleTickOff. For
			// example, with A, B and C held, adding D ticks off A and leaves B, C, D.
			if (roleTitleArr.Count == 3)
			{
				DynamicObject param = new DynamicObject();
				Reflect.setField(param, "Id", roleTitleArr[0]);
				Msger.PostNotification(this, "TitleTickOff", param);
				roleTitleArr.RemoveAt(0);
				roleTitlePicArr.RemoveAt(0);
			}
			object Pic = Reflect.field(eventData, "Pic");
			roleTitleArr.Add(Id);
			roleTitlePicArr.Add(Pic);
		}
		
		RoleTitleInit();
	}
	//移除称号
	public virtual void RoleTitleRemove(Notification e)
	{
		object eventData = e.data;
		object Id = Reflect.field(eventData, "Id");
		
		
		// Matching entries are removed from both lists at the same index, so ids and pictures stay
		// paired.
		for (int i = 0; i < roleTitleArr.Count; i++)
		{
			if (RuntimeServices.EqualityOperator(roleTitleArr[i], Id))
			{
				roleTitleArr.RemoveAt(i);
				roleTitlePicArr.RemoveAt(i);
			}
		}


		
		RoleTitleInit();
	}

	//查询是否在称号列表存在,存在为true，不存在为false
	private bool SearchInArray(ArrayList _array, object _obj)
	{
		// Uses Boo runtime equality, the same comparison as RoleTitleRemove, for untyped ids.
		int _i = 0;
		for (; _i < _array.Count; _i++)
		{
			if (RuntimeServices.EqualityOperator(_array[_i], _obj))
			{
				return true;
			}
		}
		return false;
	}

	
	private void fixScreen()
	{
		Viewer.RightFixScreen.set_location_autoIsFalse();
	}
}
