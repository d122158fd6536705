/*
 * Drives one server button. init turns the record's name, role count and State into the label and
 * BtnEnable: 0 for close, -1 for full, 1 otherwise. An enabled click with no roles switches to
 * that server and loads a scene; other clicks post refresh_account_page_show_info. Every click
 * ends by posting BtnNum, so each button re-tiles itself as selected or not.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class Setting_Page_Server_Btn_Clicked : MonoBehaviour
{
	public DynamicObject ServerInfo;
	
	public GameObject ShowText;
	
	public GameObject ShowEffect;
	
	public GameObject RoleNumObj;
	
	public int RoleNum;
	
	public Transform newTag;
	
	private int BtnEnable;
	
	private int BtnNum;
	
	private string NowServerName;
	
	private GameObject HeadHideShield;
	
	public The_2D_Tile_Sprite_MeshUV script_p1;
	
	public Setting_Page_Server_Btn_Clicked()
	{
		// BtnEnable starts at 1, so a State other than new, close, hot or full leaves the button
		// enabled.
		BtnEnable = 1;
		NowServerName = string.Empty;
	}
	
	public virtual void Awake()
	{
		script_p1 = (The_2D_Tile_Sprite_MeshUV)((Component)transform).GetComponent("The_2D_Tile_Sprite_MeshUV");
		newTag.renderer.enabled = false;
		NotificationCenter.DefaultCenter().AddObserver(this, "server_page_btn_select_show");
		NotificationCenter.DefaultCenter().AddObserver(this, "server_page_btn_select_show_by_name");
	}
	
	public virtual void on_button_click()
	{
		// The shield is placed from BtnEnable before any branch runs; without a shield this does
		// nothing.
		shield_show_judge();
		if (BtnEnable == 1)
		{
			// On a server with no roles a click switches to it; with roles, the account panel is
			// redrawn for this server instead.
			if (RoleNum == 0)
			{
				setting_page_leave_server_opt();
			}
			else
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "refresh_account_page_show_info", ServerInfo);
			}
		}
		else if (BtnEnable == 0)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>不好意思，该服务器正在维护!");
			NotificationCenter.DefaultCenter().PostNotification(this, "refresh_account_page_show_info", ServerInfo);
		}
		else if (BtnEnable == -1)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>不好意思，该服务器人数已满!");
			NotificationCenter.DefaultCenter().PostNotification(this, "refresh_account_page_show_info", ServerInfo);
		}
		// This is posted after every branch. Each button compares the number with its own BtnNum,
		// which stays 0 until set_btn_num is called.
		NotificationCenter.DefaultCenter().PostNotification(this, "server_page_btn_select_show", BtnNum);
	}
	
	private void shield_show_judge()
	{
		if (HeadHideShield != null)
		{
			Vector3 localPosition = HeadHideShield.transform.localPosition;
			if (BtnEnable == 1)
			{
				localPosition.z = -1000f;
			}
			else
			{
				localPosition.z = 5f;
			}
			HeadHideShield.transform.localPosition = localPosition;
		}
	}
	
	public virtual void setting_page_leave_server_opt()
	{
		// Url plus ?v= becomes the request link, and Id becomes the current server id.
		SHUserInfo.PHP_LINK = RuntimeServices.op_Addition(Reflect.field(ServerInfo, "Url"), "?v=");
		SHUserInfo.NowPlatformServerId = (string)RuntimeServices.Coerce(Reflect.field(ServerInfo, "Id"), typeof(string));
		string text = (string)RuntimeServices.Coerce(Reflect.field(ServerInfo, "Host"), typeof(string));
		// Host must be name:port. Without a second part array[1] throws, and a non-numeric port
		// makes int.Parse throw, both before the scene load is posted.
		string[] array = text.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
		SHUserInfo.SERVER_LINK = Get_Server_IP.get_ip_by_string(array[0]);
		SHUserInfo.SERVER_PORT = int.Parse(array[1]);
		SHUserInfo.JumpCreateRoleScence = true;
		ClickLayer.NowClickLayer = 0;
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "NextScene", Game_Scence_Info.LoadingScenceNum);
		Reflect.setField(dynamicObject, "IfDisconnect", true);
		NotificationCenter.DefaultCenter().PostNotification(this, "load_scence_from_main_scence", dynamicObject);
	}
	
	public virtual void init(DynamicObject e, GameObject _b)
	{
		HeadHideShield = _b;
		ServerInfo = e;
		string text = "<s:0.048><c:ffff00>";
		NowServerName = (string)RuntimeServices.Coerce(Reflect.field(ServerInfo, "Name"), typeof(string));
		text = text + NowServerName;
		object roles = Reflect.field(ServerInfo, "Roles");
		int num = HxArray.getLength((Array)RuntimeServices.Coerce(roles, typeof(Array)));
		RoleNum = num;
		// The role count is shown in parentheses, so 2 becomes (2); with 0 the counter's renderer
		// is hidden instead.
		if (RoleNum != 0)
		{
			((TextMesh)RoleNumObj.GetComponent(typeof(TextMesh))).text = "(" + RoleNum.ToString() + ")";
		}
		else
		{
			RoleNumObj.renderer.enabled = false;
		}
		// State is checked against four values in turn. close and full append a colored marker and
		// set BtnEnable to 0 and -1.
		if (RuntimeServices.EqualityOperator(Reflect.field(ServerInfo, "State"), "new"))
		{
			newTag.renderer.enabled = true;
			BtnEnable = 1;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(ServerInfo, "State"), "close"))
		{
			text += "<c:8E8E8E>(维护)";
			BtnEnable = 0;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(ServerInfo, "State"), "hot"))
		{
			text += "<c:ff7f00>(热)";
			BtnEnable = 1;
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(ServerInfo, "State"), "full"))
		{
			text += "<c:ffffff>(满)";
			BtnEnable = -1;
		}
		ColorTextMain colorTextMain = (ColorTextMain)ShowText.gameObject.GetComponent("ColorTextMain");
		colorTextMain.change_text(text);
	}
	
	public virtual void set_btn_num(int btn_num)
	{
		BtnNum = btn_num;
	}
	
	public virtual void server_page_btn_select_show(Notification e)
	{
		int num = RuntimeServices.UnboxInt32(e.data);
		// Only the button whose BtnNum equals the posted number gets the selected tile; all others
		// get the unselected one.
		if (num == BtnNum)
		{
			script_p1.SpriteX = 375;
			script_p1.SpriteY = 588;
		}
		else
		{
			script_p1.SpriteX = 5;
			script_p1.SpriteY = 755;
		}
		script_p1.set_mesh_uv();
	}
	
	public virtual void server_page_btn_select_show_by_name(Notification e)
	{
		string text = (string)RuntimeServices.Coerce(e.data, typeof(string));
		// A match by name also reapplies the shield. Buttons that share a name would all show as
		// selected.
		if (text == NowServerName)
		{
			shield_show_judge();
			script_p1.SpriteX = 375;
			script_p1.SpriteY = 588;
		}
		else
		{
			script_p1.SpriteX = 5;
			script_p1.SpriteY = 755;
		}
		script_p1.set_mesh_uv();
	}
	
	public virtual void Main()
	{
	}
}
