/*
 * Drives the account section of a settings screen. It shows the current server's name and up to
 * two role slots, lays out a paged grid of server buttons, and switches server or role once the
 * player confirms. Data arrives as notifications: an "Init" message carries the server array,
 * which is stored, the matching server is shown, and the grid is rebuilt, while
 * "refresh_account_page_show_info" redraws the slots for a given server. A click on a role or
 * add-role slot records the chosen server and role through set_server_info, then changRole decides
 * whether to open the yes/no page. Confirming calls setting_page_leave_server_opt, which writes
 * that earlier selection into SHUserInfo and asks for a scene load. Hidden elements are parked
 * around -1000 rather than deactivated, and ClickLayer.NowClickLayer is 2 while a modal page is
 * open and drops back when it closes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class M_SettingAccount : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	
	/// <summary>
	/// Raw server objects from the Init message, in the order received; server_list_clear replaces
	/// it with a new empty list.
	/// </summary>
	private System.Collections.ArrayList ServerArr = new System.Collections.ArrayList();
	/// <summary>
	/// The server whose Id equals SHUserInfo.NowPlatformServerId at Init time; if several match,
	/// the last one wins.
	/// </summary>
	private haxe.lang.DynamicObject NowServerInfo;
	/// <summary>
	/// Button controllers built by create_server_info, kept so server_list_clear can destroy them;
	/// the parameter of order_server_list has the same name and hides this field inside that
	/// method.
	/// </summary>
	private System.Collections.ArrayList ServerList = new System.Collections.ArrayList();
	/// <summary>
	/// Holds only the most recently built server button; every button is also kept in ServerList.
	/// </summary>
	private C_SettingInfoBtn C_SettingInfoBtn;
	
	private bool if_continue;
	private Vector3 RoleHeadBmpPos1;
	private Vector3 RoleHeadBmpPos2;
	/// <summary>
	/// Spots for the two add-role buttons when shown; slot 1 differs from slot 2 only in x.
	/// </summary>
	private Vector3 RolePlusBtnPos1 = new Vector3(0.141434f,0.1532202f,0);
	private Vector3 RolePlusBtnPos2 = new Vector3(0,0.1532202f,0);
	
	/// <summary>
	/// Pending selection: set_server_info writes ServerInfo and HeadMapInfo together, and changRole
	/// and setting_page_leave_server_opt read them; a null HeadMapInfo means no role, the add-role
	/// path.
	/// </summary>
	private haxe.lang.DynamicObject ServerInfo;
	private haxe.lang.DynamicObject HeadMapInfo;
	
	private string BtnMsgName = "";
	/// <summary>
	/// Filled by get_yes_btn_send_msg_info when the confirm page opens: the handler name and the
	/// name of the slot that was clicked.
	/// </summary>
	private string MsgReceiveFuncName;
	private string MsgReceiveFuncParam;
	
	/// <summary>
	/// Server info last passed to set_account_page_show_info; each role click pairs it with a role.
	/// </summary>
	private haxe.lang.DynamicObject info;
	/// <summary>
	/// First and second entries of that server's Roles array, set only when the array has that many
	/// entries.
	/// </summary>
	private haxe.lang.DynamicObject role_info1;
	private haxe.lang.DynamicObject role_info2;
	
	/// <summary>
	/// Vertical step between pages of the server grid, also passed to PageDrag.init_page_info.
	/// </summary>
	private float each_page_dis = 1.59f;
	
	/// <summary>
	/// Horizontal step between buttons in a row; the next field is the vertical step between rows.
	/// </summary>
	private float each_btn_dis_x = 1.9f;
	private float each_btn_dis_y = 0.53f;
	
	private C_SettingManage C_SettingManage;
	
	/// <summary>
	/// Page count from the last order_server_list, counting full servers even though they get no
	/// button.
	/// </summary>
	private int TotalPageNum;
	private Transform AccountManagement_Btn_T;
	
	/// <summary>
	/// Unless GetUserCenterBtnState returns 1, the whole panel is shifted to local x 10000, out of
	/// view, while it stays active.
	/// </summary>
	public virtual void Awake ()
	{		
		if(Bonjour.GetUserCenterBtnState() != 1)
		{
			int move_far = 10000;
			Vector3 temp = transform.localPosition;
			temp.x = move_far;
			transform.localPosition = temp;
		}
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		// The heads' places as laid out, so a head moved off to -1000 goes back to its own place.
		RoleHeadBmpPos1 = Viewer.HashMap["UserBmp"].GameObj.transform.localPosition;
		RoleHeadBmpPos2 = Viewer.HashMap["UserBmp2"].GameObj.transform.localPosition;
		AddEventListeners();
	}

	public virtual void AddEventListeners ()
	{
		// Each notification name matches a handler method below; every button routes to
		// on_release, which tells buttons apart by the sender's GameObject.
		NotificationCenter.DefaultCenter().AddObserver(this, "setting_page_on_message_come2");
		NotificationCenter.DefaultCenter().AddObserver(this, "refresh_account_page_show_info");
		
		Viewer.HashMap["AccountBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["UserCenterBtn"].Button.AddObserver(this, "on_release");
		
		Viewer.HashMap["AddUserBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["UserBmp"].Button.AddObserver(this, "on_release");
		
		Viewer.HashMap["AddUserBtn2"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["UserBmp2"].Button.AddObserver(this, "on_release");
		
		Viewer.HashMap["AskPageYes"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["AskPageNo"].Button.AddObserver(this, "on_release");
				
		Viewer.HashMap["ManagePageBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["ManagePageCloseBtn"].Button.AddObserver(this, "on_release");
	}
	
	/// <summary>
	/// The checks are separate ifs, so each click is compared against every button; only one can
	/// match because e.data is a single object.
	/// </summary>
	public virtual void on_release (Notification e)
	{
		if(e.data == Viewer.HashMap["AccountBtn"].GameObj) //账号登出
		{
			Bonjour.user_logout(this);	
		}
		if(e.data == Viewer.HashMap["ManagePageCloseBtn"].GameObj) 
		{
			ClickLayer.NowClickLayer = 1;
			Viewer.HashMap["ManagePage"].GameObj.transform.localPosition = new Vector3(-1000,-1000,13);	
		}
		if(e.data == Viewer.HashMap["UserCenterBtn"].GameObj) //打开用户中心页
		{
			Bonjour.show_user_center(this);	
		}
		if(e.data == Viewer.HashMap["ManagePageBtn"].GameObj) //打开信息都管理页
		{
			// A new C_SettingManage is built each time the manage page is opened.
			C_SettingManage = new C_SettingManage();
			C_SettingManage.Build(Msger,Viewer.HashMap["ManagePage"].GameObj, transform);
			ClickLayer.NowClickLayer = 2;
			Viewer.HashMap["ManagePage"].GameObj.transform.localPosition = new Vector3(0.5998149f,0.1268706f,13);	
		}
		//添加角色
		if(e.data == Viewer.HashMap["AddUserBtn"].GameObj)
		{
			// Add-role passes a null role, so changRole always opens the confirm page, and
			// confirming leads to the create-role scene.
			set_server_info(info , null);
			changRole("AddRoleBtn1");	
		}
		//角色1
		if(e.data == Viewer.HashMap["UserBmp"].GameObj)
		{
			// Picking a role opens the confirm page only if it is not the role already in use;
			// picking the current role does nothing.
			set_server_info(info , role_info1);
			changRole("HeadMap1");
		}
		//添加角色2
		if(e.data == Viewer.HashMap["AddUserBtn2"].GameObj)
		{
			set_server_info(info , null);
			changRole("AddRoleBtn2");
		}
		//角色2
		if(e.data == Viewer.HashMap["UserBmp2"].GameObj)
		{
			set_server_info(info , role_info2);
			changRole("HeadMap2");
		}
		//否定
		if(e.data == Viewer.HashMap["AskPageNo"].GameObj)
		{
			ClickLayer.NowClickLayer = 1;
			Viewer.HashMap["SmallAskPage"].GameObj.transform.localPosition = new Vector3(-1000,-1000,10);	
		}
		//确定
		if(e.data == Viewer.HashMap["AskPageYes"].GameObj)
		{
			ClickLayer.NowClickLayer = 1;
			// This runs before the ask page is hidden and uses the ServerInfo and HeadMapInfo
			// stored by the click that opened the page.
			setting_page_leave_server_opt();
			Viewer.HashMap["SmallAskPage"].GameObj.transform.localPosition = new Vector3(-1000,-1000,10);	
		}
	}
	
	public virtual void setting_page_on_message_come2 (Notification e)
	{
		// Messages carry EventThingsName and EventParam; names other than "Init" and "Show" are
		// ignored.
		haxe.lang.DynamicObject msg = (haxe.lang.DynamicObject)e.data;
		object things_name = Reflect.field(msg, "EventThingsName");
		
		//bonjour 初始化
		if(object.Equals(things_name, "Init"))
		{
			account_center_page_init_msg_come((haxe.lang.DynamicObject)Reflect.field(msg, "EventParam"));
			return;
		}
		if(object.Equals(things_name, "Show"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "setting_small_page_show" , 2);	
			return;
		}
	}
	
	
	
	public virtual void account_center_page_init_msg_come (haxe.lang.DynamicObject e)
	{
		object server_info_arr = Reflect.field(e, "ServerInfo");
		
		int num = HxArray.getLength((UnityScript.Lang.Array)server_info_arr);
		
		//更新服务器信息
		for(int i = 0 ; i < num ; i++)
		{
			haxe.lang.DynamicObject server_info = (haxe.lang.DynamicObject)HxArray.getChildByIndex((UnityScript.Lang.Array)server_info_arr , i);
			
			// Every server is added to ServerArr, and the one whose Id equals the current platform
			// server id is also shown in the account slots.
			if(object.Equals(Reflect.field(server_info, "Id"), SHUserInfo.NowPlatformServerId))
			{
				NowServerInfo = server_info;
				set_account_page_show_info(NowServerInfo);	
			}
			ServerArr.Add(server_info);
		}
		// order_server_list clears ServerArr internally, yet its loop still reads this list
		// because the argument keeps the old reference.
		order_server_list(ServerArr);
		return;
	}
	
	
	public virtual void refresh_account_page_show_info (Notification e)
	{
		haxe.lang.DynamicObject refresh_info = (haxe.lang.DynamicObject)e.data;
		
		set_account_page_show_info(refresh_info);
		return;
	}
	
	public virtual void set_account_page_show_info (haxe.lang.DynamicObject _info)
	{
		info = _info;
		// The manage-account button shows only in the sign-in state machine's own state, and the
		// user-centre button shows only when its state is 1; both use the same spot.
		if(SHUserInfo.NowStateIndex == SignInOut_State_Machine.SELF_INDEX)
			Viewer.HashMap["ManageAccoutBtn"].GameObj.transform.localPosition = new Vector3(-0.2402983f,1.329726f,7);	
		else
			Viewer.HashMap["ManageAccoutBtn"].GameObj.transform.localPosition = new Vector3(-1000,-1000,-1000);	
			
		if(Bonjour.GetUserCenterBtnState() == 1)
			Viewer.HashMap["UserCenterBtn"].GameObj.transform.localPosition = new Vector3(-0.2402983f,1.329726f,7);	
		else
			Viewer.HashMap["UserCenterBtn"].GameObj.transform.localPosition = new Vector3(-1000,-1000,-1000);		
			
		//设置信息
		object temp1 = Reflect.field(_info, "Roles");
		// Two slots: 0 roles shows both add buttons, 1 role fills slot 1 and leaves slot 2 as add,
		// and any count of 2 or more shows only the first two roles.
		int num = HxArray.getLength((UnityScript.Lang.Array)temp1);
		
		Transform AddUserBtn = Viewer.HashMap["AddUserBtn"].GameObj.transform;
		Transform AddUserText = Viewer.HashMap["AddUserText"].GameObj.transform;
		Transform UserBmp = Viewer.HashMap["UserBmp"].GameObj.transform;
		Transform UserLevelTitle = Viewer.HashMap["UserLevelTitle"].GameObj.transform;
		Transform UserLevelValue = Viewer.HashMap["UserLevelValue"].GameObj.transform;
		Transform UserName = Viewer.HashMap["UserName"].GameObj.transform;
		
		Transform AddUserBtn2 = Viewer.HashMap["AddUserBtn2"].GameObj.transform;
		Transform AddUserText2 = Viewer.HashMap["AddUserText2"].GameObj.transform;
		Transform UserBmp2 = Viewer.HashMap["UserBmp2"].GameObj.transform;
		Transform UserLevelTitle2 = Viewer.HashMap["UserLevelTitle2"].GameObj.transform;
		Transform UserLevelValue2 = Viewer.HashMap["UserLevelValue2"].GameObj.transform;
		Transform UserName2 = Viewer.HashMap["UserName2"].GameObj.transform;
				
		switch(num)
		{
			//一个角色都没有
			case 0:
			AddUserBtn.localPosition = RolePlusBtnPos1;
			AddUserText.renderer.enabled = true;
			
			UserBmp.localPosition = new Vector3(-1000,-1000,-1000);
			UserLevelTitle.renderer.enabled = false;
			UserLevelValue.renderer.enabled = false;
			UserName.renderer.enabled = false;
			
			// With no roles, the pending selection is reset to this server with no role.
			set_server_info(_info , null);
			
			AddUserBtn2.localPosition = RolePlusBtnPos2;
			AddUserText2.renderer.enabled = true;
			
			UserBmp2.localPosition = new Vector3(-1000,-1000,-1000);
			UserLevelTitle2.renderer.enabled = false;
			UserLevelValue2.renderer.enabled = false;
			UserName2.renderer.enabled = false;
			break;
			
			//只有一个角色
			case 1:
			
			role_info1 = (haxe.lang.DynamicObject)HxArray.getChildByIndex((UnityScript.Lang.Array)temp1 , 0);
			haxe.lang.DynamicObject temp3 = (haxe.lang.DynamicObject)Reflect.field(role_info1, "HeadBmp");
			// HeadBmp X and Y are handed to set_mesh_uv_by_xy on the head object and are not used
			// as its position.
			float pos_x = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(temp3, "X"));
			float pos_y = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(temp3, "Y"));
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(UserBmp.gameObject,pos_x,pos_y);
			
			AddUserBtn.localPosition = new Vector3(-1000,-1000,-1000);
			AddUserText.renderer.enabled = false;
			
			UserBmp.localPosition = RoleHeadBmpPos1;
			UserLevelTitle.renderer.enabled = true;
			UserLevelValue.renderer.enabled = true;
			(UserLevelValue.GetComponent("TextMesh") as TextMesh).text = Reflect.field(role_info1, "Level").ToString();
			
			UserName.renderer.enabled = true;
			(UserName.GetComponent("TextMesh") as TextMesh).text = (string)Reflect.field(role_info1, "NickName");
			
			AddUserBtn2.localPosition = RolePlusBtnPos2;
			AddUserText2.renderer.enabled = true;
			
			UserBmp2.localPosition = new Vector3(-1000,-1000,-1000);
			UserLevelTitle2.renderer.enabled = false;
			UserLevelValue2.renderer.enabled = false;
			UserName2.renderer.enabled = false;
			break;
			
			//有两个角色
			default:
			
			role_info1 = (haxe.lang.DynamicObject)HxArray.getChildByIndex((UnityScript.Lang.Array)temp1 , 0);
			role_info2 = (haxe.lang.DynamicObject)HxArray.getChildByIndex((UnityScript.Lang.Array)temp1 , 1);
		
			haxe.lang.DynamicObject temp4 = (haxe.lang.DynamicObject)Reflect.field(role_info1, "HeadBmp");
			haxe.lang.DynamicObject temp5 = (haxe.lang.DynamicObject)Reflect.field(role_info2, "HeadBmp");
			
			float pos_x1 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(temp4, "X"));
			float pos_y1 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(temp4, "Y"));
			float pos_x2 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(temp5, "X"));
			float pos_y2 = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(temp5, "Y"));
			
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(UserBmp.gameObject,pos_x1,pos_y1);
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(UserBmp2.gameObject,pos_x2,pos_y2);
			
			AddUserBtn.localPosition = new Vector3(-1000,-1000,-1000);
			AddUserText.renderer.enabled = false;
			
			UserBmp.localPosition = RoleHeadBmpPos1;
			UserLevelTitle.renderer.enabled = true;
			UserLevelValue.renderer.enabled = true;
			(UserLevelValue.GetComponent("TextMesh") as TextMesh).text = Reflect.field(role_info1, "Level").ToString();
			
			UserName.renderer.enabled = true;
			(UserName.GetComponent("TextMesh") as TextMesh).text = (string)Reflect.field(role_info1, "NickName");
			
			AddUserBtn2.localPosition = new Vector3(-1000,-1000,-1000);
			AddUserText2.renderer.enabled = false;
			
			UserBmp2.localPosition = RoleHeadBmpPos2;
			UserLevelTitle2.renderer.enabled = true;
			UserLevelValue2.renderer.enabled = true;
			(UserLevelValue2.GetComponent("TextMesh") as TextMesh).text = Reflect.field(role_info2, "Level").ToString();
			
			UserName2.renderer.enabled = true;
			(UserName2.GetComponent("TextMesh") as TextMesh).text = (string)Reflect.field(role_info2, "NickName");
			break;
		}
		(Viewer.HashMap["ServerValue"].GameObj.GetComponent("TextMesh") as TextMesh).text = (string)Reflect.field(_info, "Name");
	}
	
	private void server_list_clear ()
	{
		// Calls Destroy on each button built so far before the grid is rebuilt.
		int ServerListCount = ServerList.Count;
		
		for(int i = 0 ; i < ServerListCount ; i++)
		{
			(ServerList[i] as C_SettingInfoBtn).Destroy();
		}
		ServerArr = new System.Collections.ArrayList();
	}
	
	public virtual void order_server_list (System.Collections.ArrayList ServerList)
	{
		server_list_clear();
		
		int ten_unit = 9;
		int three_unit = 3;
		//每页多少个
		int each_page_num = ten_unit;
		//每行多少个
		int each_line_num = three_unit;
		
		int server_num = ServerList.Count;

		// Page count is the ceiling of servers over 9, full ones included: 10 servers give
		// ceil(10/9) = 2 pages, and 0 servers give 0.
		TotalPageNum = (int)Mathf.Ceil( float.Parse(server_num.ToString() )/ float.Parse( each_page_num.ToString()));
		
		int totle_page_num = TotalPageNum;
		int index = 0;
		int placed = 0;
		
		PageDrag LocationHashDrag = (PageDrag)Viewer.HashMap["DragBack"].GameObj.GetComponent("PageDrag");
		LocationHashDrag.init_page_info(totle_page_num , 1 , each_page_dis);
		
		// FirstPos marks the first slot of the current page and new_pos the next free slot, both
		// in world space.
		Vector3 FirstPos = Viewer.HashMap["ServerStartPos"].GameObj.transform.position;
		Vector3 new_pos = Viewer.HashMap["ServerStartPos"].GameObj.transform.position;
		
		while(index < server_num)
		{
			haxe.lang.DynamicObject server = (haxe.lang.DynamicObject)ServerList[index];
			
			//如果服务器已经满了,就跳过去
			if(object.Equals(Reflect.field(server, "State"), "full"))
			{
				index++;
				continue;
			}
			// The list index, not the placed count, becomes the button number, so numbers skip
			// past full servers.
			create_server_info(new_pos,server,index);
			
			// Row and page breaks follow the buttons placed, so a skipped full server leaves no gap.
			// With 9 per page and 3 per row, buttons 0 and 1 step x by 1.9, after button 2 a row
			// starts 0.53 higher, and after button 8 a page starts 1.59 higher, three rows on.
			placed++;
			if(placed % each_page_num == 0)
			{
				FirstPos.y = FirstPos.y + each_page_dis;
				new_pos.x = FirstPos.x;
				new_pos.y = FirstPos.y;
			}
			else if(placed % each_line_num == 0)
			{
				new_pos.x = FirstPos.x;
				new_pos.y = new_pos.y + each_btn_dis_y;
			}
			else
			{
				new_pos.x = new_pos.x + each_btn_dis_x;
			}
			index++;
		}
		// Posted once the grid is built, with the area name as data.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open" , "Server_Info_Show_Area");
	}
	
	public virtual void create_server_info (UnityEngine.Vector3 _pos, haxe.lang.DynamicObject server_info, int btn_num)
	{
		//创建信息按钮
		GameObject server_btn = (GameObject)Instantiate(Viewer.HashMap["SettingInfoBtn"].GameObj , _pos , Quaternion.identity);
		server_btn.transform.parent = Viewer.HashMap["DragBack"].GameObj.transform;
		C_SettingInfoBtn = new C_SettingInfoBtn();
		// Each button is given the server name currently shown in ServerValue.
		C_SettingInfoBtn.Build(Msger, server_btn.gameObject, transform , Viewer.HashMap["DragBack"].GameObj, 
														server_info, btn_num, (Viewer.HashMap["ServerValue"].GameObj.GetComponent("TextMesh") as TextMesh).text);
		ServerList.Add(C_SettingInfoBtn);
	}
	
	public virtual void changRole (string name)
	{		
		bool if_role_error = false;
	
		// A null role counts as a change; otherwise the role's AreaId and UserId must both equal
		// the current server id and user id for nothing to happen. For example, the same AreaId
		// with another UserId still opens the confirm page.
		if(HeadMapInfo == null)
			if_role_error = true;
		
		else
		{
			string secene_server_id = (string)Reflect.field(HeadMapInfo, "AreaId");
			int role_id = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(HeadMapInfo, "UserId"));
			if(secene_server_id != SHUserInfo.NowPlatformServerId || role_id != SHUserInfo.UserId)
				if_role_error = true;
		}
			
		if(if_role_error)		
		{
			ClickLayer.NowClickLayer = 2;
			// Opens the confirm page at its shown spot and raises the click layer to 2, which the
			// yes and no handlers reset to 1.
			Viewer.HashMap["SmallAskPage"].GameObj.transform.localPosition = new Vector3(-2.055643f,-1.780628f,10);	
			
			get_yes_btn_send_msg_info("setting_page_leave_server_opt" , name);	
		}
		return;
	}
	
	public virtual void set_server_info (haxe.lang.DynamicObject server_data, haxe.lang.DynamicObject headmap_info)
	{
		ServerInfo = server_data;
		HeadMapInfo = headmap_info;
	}
	
	public virtual void get_yes_btn_send_msg_info (string func_name,string func_param)		
	{
		MsgReceiveFuncName = func_name;
		MsgReceiveFuncParam = func_param;
	}
	
	public virtual void Setting_Destroy ()
	{
	}
	
	public virtual void setting_page_leave_server_opt ()
	{
		// Url gets "?v=" appended, so a Url of "a/b" becomes "a/b?v=".
		SHUserInfo.PHP_LINK = Reflect.field(ServerInfo, "Url")+"?v=";
		SHUserInfo.NowPlatformServerId = (string)Reflect.field(ServerInfo, "Id");
		
		// Host is split on colons with empty parts dropped: "h:8000" gives ["h","8000"]. A Host
		// with no port leaves one element and temp[1] throws IndexOutOfRangeException, and a
		// non-numeric port makes int.Parse throw FormatException.
		string[] temp = ((string)Reflect.field(ServerInfo, "Host")).Split(new string[]{":"}, System.StringSplitOptions.RemoveEmptyEntries);
		
		SHUserInfo.SERVER_LINK = Get_Server_IP.get_ip_by_string(temp[0]);
		SHUserInfo.SERVER_PORT = int.Parse(temp[1]);
		
		haxe.lang.DynamicObject temp2 = new haxe.lang.DynamicObject();		
		
		//如果没有角色信息，就走进创建角色界面，如果有角色信息，就进Loading界面
		if(HeadMapInfo != null)
		{
			SHUserInfo.UserName = (string)Reflect.field(HeadMapInfo, "NickName");
			SHUserInfo.UserId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(HeadMapInfo, "UserId"));
			SHUserInfo.NowPlatform = (string)Reflect.field(HeadMapInfo, "Pf");
			SHUserInfo.NowPlatformAccountId = (string)Reflect.field(HeadMapInfo, "OpenId");
			SHUserInfo.JumpChangeRole = true;
				
			Reflect.setField(temp2, "NextScene", Game_Scence_Info.LoadingScenceNum);
		}
		
		else
			Reflect.setField(temp2, "NextScene", Game_Scence_Info.CreateRoleOpenScenceNum);
		
		// The click layer goes to 0 before the scene load is requested with IfDisconnect set.
		ClickLayer.NowClickLayer = 0;
		Reflect.setField(temp2, "IfDisconnect", true);
		NotificationCenter.DefaultCenter().PostNotification(this , "load_scence_from_main_scence" , temp2);
	}
}
