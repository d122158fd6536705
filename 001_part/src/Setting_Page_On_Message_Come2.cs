/*
 * Builds the server-selection page and its account panel. An Init event passes a server list, and
 * every entry is kept in ServerArr. The entry whose Id matches SHUserInfo.NowPlatformServerId
 * fills the two role slots. order_server_list then spawns one button for each non-full server
 * under SlipObj. A refresh_account_page_show_info notification, posted by a server button, redraws
 * the role slots for another server. The slots rely on positions captured in Awake.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Setting_Page_On_Message_Come2 : MonoBehaviour
{
	/// <summary>
	/// Holds the raw server records from the last Init. server_list_clear swaps it for a new empty
	/// list, so each Init starts with no leftovers.
	/// </summary>
	private ArrayList ServerArr;
	
	private DynamicObject NowServerInfo;
	
	private ArrayList ServerList;
	
	public GameObject SlipObj;
	
	public GameObject StartPoint;
	
	public GameObject RoleInfo1;
	
	public GameObject RoleInfo2;
	
	public GameObject ServerInfoPre;
	
	public GameObject NowServerInfoText;
	
	public GameObject HeadHideShield;
	
	/// <summary>
	/// These are the design-time local positions of each slot's head image and add-role button.
	/// They bring those objects back after they were parked at -1000.
	/// </summary>
	private Vector3 RoleHeadBmpPos1;
	
	private Vector3 RoleHeadBmpPos2;
	
	private Vector3 RolePlusBtnPos1;
	
	private Vector3 RolePlusBtnPos2;
	
	private Transform AccountManagement_Btn_T;
	
	public Setting_Page_On_Message_Come2()
	{
	}
	
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "refresh_account_page_show_info");
		ServerArr = new ArrayList();
		ServerList = new ArrayList();
		// These reads happen before anything is parked at -1000, so the saved positions are the
		// laid-out ones.
		RoleHeadBmpPos1 = ((Transform)RoleInfo1.transform.Find("User_Account_Center_Head_Bmp")).localPosition;
		RoleHeadBmpPos2 = ((Transform)RoleInfo2.transform.Find("User_Account_Center_Head_Bmp")).localPosition;
		RolePlusBtnPos1 = ((Transform)RoleInfo1.transform.Find("User_Account_Center_Add_Role_Btn")).localPosition;
		RolePlusBtnPos2 = ((Transform)RoleInfo2.transform.Find("User_Account_Center_Add_Role_Btn")).localPosition;
		AccountManagement_Btn_T = transform.Find("Setting_Page_Management_Account_Btn");
	}
	
	public virtual void setting_page_on_message_come2(DynamicObject _v)
	{
		object eventName = Reflect.field(_v, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventName, "Init"))
		{
			object eventParam = Reflect.field(_v, "EventParam");
			account_center_page_init_msg_come((DynamicObject)RuntimeServices.Coerce(eventParam, typeof(DynamicObject)));
		}
		else if (RuntimeServices.EqualityOperator(eventName, "Show"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "setting_small_page_show", 2);
		}
	}
	
	public virtual void account_center_page_init_msg_come(DynamicObject e)
	{
		object serverInfos = Reflect.field(e, "ServerInfo");
		int count = HxArray.getLength((Array)RuntimeServices.Coerce(serverInfos, typeof(Array)));
		for (int i = 0; i < count; i++)
		{
			object child = HxArray.getChildByIndex((Array)RuntimeServices.Coerce(serverInfos, typeof(Array)), i);
			DynamicObject serverInfo = (DynamicObject)RuntimeServices.Coerce(child, typeof(DynamicObject));
			// If several entries match, each redraws the panel and the last one is kept. If none
			// match, the panel and the server name text keep their previous content.
			if (RuntimeServices.EqualityOperator(Reflect.field(serverInfo, "Id"), SHUserInfo.NowPlatformServerId))
			{
				NowServerInfo = serverInfo;
				set_account_page_show_info(NowServerInfo);
			}
			// Every entry is kept, whether it matches or not, so ServerArr follows the order of
			// the incoming list.
			ServerArr.Add(serverInfo);
		}
		// Layout runs before the post below, so the buttons it spawns are present to receive the
		// selection by name.
		order_server_list(ServerArr);
		// The name that set_account_page_show_info wrote into NowServerInfoText decides which
		// server button is highlighted.
		NotificationCenter.DefaultCenter().PostNotification(this, "server_page_btn_select_show_by_name", ((TextMesh)NowServerInfoText.GetComponent("TextMesh")).text);
	}
	
	public virtual void refresh_account_page_show_info(Notification e)
	{
		DynamicObject info = (DynamicObject)RuntimeServices.Coerce(e.data, typeof(DynamicObject));
		set_account_page_show_info(info);
	}
	
	public virtual void set_account_page_show_info(DynamicObject _info)
	{
		// Only the SignInOut_State_Machine.SELF_INDEX state shows the button; any other state
		// parks it at -1000 on all axes.
		if (SHUserInfo.NowStateIndex == SignInOut_State_Machine.SELF_INDEX)
		{
			AccountManagement_Btn_T.transform.localPosition = new Vector3(0.2888713f, 1.357287f, 7f);
		}
		else
		{
			AccountManagement_Btn_T.transform.localPosition = new Vector3(-1000f, -1000f, -1000f);
		}
		// The role count picks one of three layouts: 0 roles, 1 role, or 2 and more. Only the
		// first two roles are displayed.
		object roles = Reflect.field(_info, "Roles");
		int roleCount = HxArray.getLength((Array)RuntimeServices.Coerce(roles, typeof(Array)));
		Transform addRoleBtn1 = RoleInfo1.transform.Find("User_Account_Center_Add_Role_Btn");
		Transform addRoleText1 = RoleInfo1.transform.Find("User_Account_Center_Add_Role_Text");
		Transform headBmp1 = RoleInfo1.transform.Find("User_Account_Center_Head_Bmp");
		Transform levelTitle1 = RoleInfo1.transform.Find("User_Account_Center_Level_Title");
		Transform levelValue1 = RoleInfo1.transform.Find("User_Account_Center_Level_Value");
		Transform userName1 = RoleInfo1.transform.Find("User_Account_Center_User_Name");
		Transform addRoleBtn2 = RoleInfo2.transform.Find("User_Account_Center_Add_Role_Btn");
		Transform addRoleText2 = RoleInfo2.transform.Find("User_Account_Center_Add_Role_Text");
		Transform headBmp2 = RoleInfo2.transform.Find("User_Account_Center_Head_Bmp");
		Transform levelTitle2 = RoleInfo2.transform.Find("User_Account_Center_Level_Title");
		Transform levelValue2 = RoleInfo2.transform.Find("User_Account_Center_Level_Value");
		Transform userName2 = RoleInfo2.transform.Find("User_Account_Center_User_Name");
		// Each click handler gets the server record, plus the role for a head image or null for an
		// add-role button.
		Setting_Page_Leave_Server_Btn_Clicked headBtn1 = (Setting_Page_Leave_Server_Btn_Clicked)headBmp1.GetComponent("Setting_Page_Leave_Server_Btn_Clicked");
		Setting_Page_Leave_Server_Btn_Clicked headBtn2 = (Setting_Page_Leave_Server_Btn_Clicked)headBmp2.GetComponent("Setting_Page_Leave_Server_Btn_Clicked");
		Setting_Page_Leave_Server_Btn_Clicked addBtn1 = (Setting_Page_Leave_Server_Btn_Clicked)addRoleBtn1.GetComponent("Setting_Page_Leave_Server_Btn_Clicked");
		Setting_Page_Leave_Server_Btn_Clicked addBtn2 = (Setting_Page_Leave_Server_Btn_Clicked)addRoleBtn2.GetComponent("Setting_Page_Leave_Server_Btn_Clicked");
		// With no roles, both slots show their add-role button at the saved position and hide the
		// head, level and name.
		if (roleCount == 0)
		{
			addRoleBtn1.localPosition = RolePlusBtnPos1;
			addRoleText1.renderer.enabled = true;
			headBmp1.localPosition = new Vector3(-1000f, -1000f, -1000f);
			levelTitle1.renderer.enabled = false;
			levelValue1.renderer.enabled = false;
			userName1.renderer.enabled = false;
			addBtn1.set_server_info(_info, null);
			addRoleBtn2.localPosition = RolePlusBtnPos2;
			addRoleText2.renderer.enabled = true;
			headBmp2.localPosition = new Vector3(-1000f, -1000f, -1000f);
			levelTitle2.renderer.enabled = false;
			levelValue2.renderer.enabled = false;
			userName2.renderer.enabled = false;
			addBtn2.set_server_info(_info, null);
		}
		else if (roleCount == 1)
		{
			// With one role, slot 1 shows role 0's head tile, level and nickname, and slot 2
			// offers to add a role.
			object roleObj = HxArray.getChildByIndex((Array)RuntimeServices.Coerce(roles, typeof(Array)), 0);
			DynamicObject role = (DynamicObject)RuntimeServices.Coerce(roleObj, typeof(DynamicObject));
			DynamicObject headBmp = (DynamicObject)RuntimeServices.Coerce(Reflect.field(role, "HeadBmp"), typeof(DynamicObject));
			float headX = RuntimeServices.UnboxSingle(Reflect.field(headBmp, "X"));
			float headY = RuntimeServices.UnboxSingle(Reflect.field(headBmp, "Y"));
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(headBmp1.gameObject, headX, headY);
			headBtn1.set_server_info(_info, role);
			addRoleBtn1.localPosition = new Vector3(-1000f, -1000f, -1000f);
			addRoleText1.renderer.enabled = false;
			headBmp1.localPosition = RoleHeadBmpPos1;
			levelTitle1.renderer.enabled = true;
			levelValue1.renderer.enabled = true;
			((TextMesh)levelValue1.GetComponent("TextMesh")).text = Reflect.field(role, "Level").ToString();
			userName1.renderer.enabled = true;
			((TextMesh)userName1.GetComponent("TextMesh")).text = (string)RuntimeServices.Coerce(Reflect.field(role, "NickName"), typeof(string));
			addRoleBtn2.localPosition = RolePlusBtnPos2;
			addRoleText2.renderer.enabled = true;
			headBmp2.localPosition = new Vector3(-1000f, -1000f, -1000f);
			levelTitle2.renderer.enabled = false;
			levelValue2.renderer.enabled = false;
			userName2.renderer.enabled = false;
			addBtn2.set_server_info(_info, null);
		}
		else if (roleCount >= 2)
		{
			// With two or more roles, roles 0 and 1 fill slots 1 and 2 and both add-role buttons
			// are parked. Their click handlers are not updated in this branch.
			object roleObj1 = HxArray.getChildByIndex((Array)RuntimeServices.Coerce(roles, typeof(Array)), 0);
			DynamicObject role1 = (DynamicObject)RuntimeServices.Coerce(roleObj1, typeof(DynamicObject));
			object roleObj2 = HxArray.getChildByIndex((Array)RuntimeServices.Coerce(roles, typeof(Array)), 1);
			DynamicObject role2 = (DynamicObject)RuntimeServices.Coerce(roleObj2, typeof(DynamicObject));
			DynamicObject headBmpInfo1 = (DynamicObject)RuntimeServices.Coerce(Reflect.field(role1, "HeadBmp"), typeof(DynamicObject));
			DynamicObject headBmpInfo2 = (DynamicObject)RuntimeServices.Coerce(Reflect.field(role2, "HeadBmp"), typeof(DynamicObject));
			float headX1 = RuntimeServices.UnboxSingle(Reflect.field(headBmpInfo1, "X"));
			float headY1 = RuntimeServices.UnboxSingle(Reflect.field(headBmpInfo1, "Y"));
			float headX2 = RuntimeServices.UnboxSingle(Reflect.field(headBmpInfo2, "X"));
			float headY2 = RuntimeServices.UnboxSingle(Reflect.field(headBmpInfo2, "Y"));
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(headBmp1.gameObject, headX1, headY1);
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(headBmp2.gameObject, headX2, headY2);
			addRoleBtn1.localPosition = new Vector3(-1000f, -1000f, -1000f);
			addRoleText1.renderer.enabled = false;
			headBmp1.localPosition = RoleHeadBmpPos1;
			levelTitle1.renderer.enabled = true;
			levelValue1.renderer.enabled = true;
			((TextMesh)levelValue1.GetComponent("TextMesh")).text = Reflect.field(role1, "Level").ToString();
			userName1.renderer.enabled = true;
			((TextMesh)userName1.GetComponent("TextMesh")).text = (string)RuntimeServices.Coerce(Reflect.field(role1, "NickName"), typeof(string));
			headBtn1.set_server_info(_info, role1);
			addRoleBtn2.localPosition = new Vector3(-1000f, -1000f, -1000f);
			addRoleText2.renderer.enabled = false;
			headBmp2.localPosition = RoleHeadBmpPos2;
			levelTitle2.renderer.enabled = true;
			levelValue2.renderer.enabled = true;
			((TextMesh)levelValue2.GetComponent("TextMesh")).text = Reflect.field(role2, "Level").ToString();
			userName2.renderer.enabled = true;
			((TextMesh)userName2.GetComponent("TextMesh")).text = (string)RuntimeServices.Coerce(Reflect.field(role2, "NickName"), typeof(string));
			headBtn2.set_server_info(_info, role2);
		}
		// This runs after every branch, so the shown name always follows _info, and
		// account_center_page_init_msg_come reads it back.
		TextMesh textMesh = (TextMesh)NowServerInfoText.GetComponent("TextMesh");
		textMesh.text = (string)RuntimeServices.Coerce(Reflect.field(_info, "Name"), typeof(string));
	}
	
	private void server_list_clear()
	{
		// The count is read once, and removing index 0 that many times empties the list. Each
		// button is destroyed immediately instead of at the end of the frame.
		int count = ServerList.Count;
		for (int i = 0; i < count; i++)
		{
			GameObject gameObject = ServerList[0] as GameObject;
			UnityEngine.Object.DestroyImmediate(gameObject);
			ServerList.RemoveAt(0);
		}
		// ServerArr gets a new list, but order_server_list still walks the old one through its
		// parameter, so the layout is unaffected.
		ServerArr = new ArrayList();
	}
	
	/// <summary>
	/// Lays out 9 buttons per page as 3 rows of 3. Columns are 1.9 apart, rows 0.53 apart, and
	/// pages 1.59 (three rows) apart on y. Example: 20 servers give ceil(20 / 9) = 3 pages, and
	/// button 3 starts a new row at the page's x, 0.53 higher than button 0.
	/// </summary>
	public virtual void order_server_list(ArrayList ServerList)
	{
		// Clearing first means buttons from a previous layout never remain. Inside this method,
		// ServerList names the parameter, not the field of spawned buttons.
		server_list_clear();
		int perPage = 9;
		int perRow = 3;
		float pageStep = 1.59f;
		float columnGap = 1.9f;
		float rowGap = 0.53f;
		int serverCount = ServerList.Count;
		// The counts go through string and parseFloat, so the division is done in floats before
		// rounding up. For example, 0 servers give 0 pages.
		int pageCount = (int)Mathf.Ceil(UnityBuiltins.parseFloat(serverCount.ToString()) / UnityBuiltins.parseFloat(perPage.ToString()));
		int index = 0;
		int placed = 0;
		PageDrag page_Drag_New = (PageDrag)SlipObj.gameObject.GetComponent("PageDrag");
		page_Drag_New.init_page_info(pageCount, 1, pageStep);
		// pageOrigin is the origin of the current page and slotPos the next free slot.
		Vector3 pageOrigin = StartPoint.gameObject.transform.position;
		Vector3 slotPos = StartPoint.gameObject.transform.position;
		while (index < serverCount)
		{
			DynamicObject dynamicObject = (DynamicObject)RuntimeServices.Coerce(ServerList[index], typeof(DynamicObject));
			// A full server gets no button and the slot position does not move; row and page
			// breaks follow the buttons placed.
			if (RuntimeServices.EqualityOperator(Reflect.field(dynamicObject, "State"), "full"))
			{
				index++;
				continue;
			}
			// btn_num is the entry's index in the whole list, so skipped full servers leave gaps
			// in the button numbers.
			create_server_info(slotPos, dynamicObject, index);
			placed++;
			// The page test must come first because 9 is also a multiple of 3. With the tests
			// swapped, the ninth button would only start a row and pageOrigin would fall behind.
			if (placed % perPage == 0)
			{
				pageOrigin.y += pageStep;
				slotPos.x = pageOrigin.x;
				slotPos.y = pageOrigin.y;
			}
			else if (placed % perRow == 0)
			{
				slotPos.x = pageOrigin.x;
				slotPos.y += rowGap;
			}
			else
			{
				// Example: once placed reaches 4, the next slot is 1.9 to the right of the row
				// start.
				slotPos.x += columnGap;
			}
			index++;
		}
		// This is posted once per layout, even when every server was full and no button was
		// created.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Server_Info_Show_Area");
	}
	
	public virtual void create_server_info(Vector3 _pos, DynamicObject server_info, int btn_num)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(ServerInfoPre, _pos, Quaternion.identity);
		// Parenting under SlipObj makes each button follow the drag area's transform. Its
		// Button_Move_New is given SlipObj and allowed back-drag.
		gameObject.transform.parent = SlipObj.gameObject.transform;
		Button_Move_New button_Move_New = (Button_Move_New)gameObject.GetComponentInChildren(typeof(Button_Move_New));
		button_Move_New.set_drag_back(SlipObj.gameObject);
		button_Move_New.set_back_can_drag(true);
		Setting_Page_Server_Btn_Clicked setting_Page_Server_Btn_Clicked = (Setting_Page_Server_Btn_Clicked)gameObject.GetComponentInChildren(typeof(Setting_Page_Server_Btn_Clicked));
		// The handler gets the record and the shared HeadHideShield. Its btn_num is what
		// server_page_btn_select_show compares against.
		setting_Page_Server_Btn_Clicked.init(server_info, HeadHideShield);
		setting_Page_Server_Btn_Clicked.set_btn_num(btn_num);
		ServerList.Add(gameObject);
	}
	
	public virtual void Main()
	{
	}
}
