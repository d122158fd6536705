/*
 * Drives one button in a server list. setBtnInfo wires the button's drag and click handling,
 * stores its index, and calls init. init reads the server record's Name, Roles and State fields,
 * shows the role count and a state suffix, and sets BtnEnable (1 enterable, 0 maintenance, -1
 * full). A click posts the button's index so each button observing the same channel redraws itself
 * as selected or not. It then either stores the server's connection settings and asks for a scene
 * load, or posts the server record for an account-info refresh, with a tip first when the server
 * is in maintenance or full.
 */
using UnityEngine;
using haxe.lang;
[System.Serializable]
public class M_SettingInfoBtn : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	private DynamicObject ServerInfo;
	/// <summary>
	/// Starts at 1, so a State matching none of init's four cases leaves the button enterable.
	/// </summary>
	private int BtnEnable=1;
	private int BtnNum;
	private string NowServerName = string.Empty;
	private GameObject HeadHideShield;
	private The_2D_Tile_Sprite_MeshUV script_p1;
	private int RoleNum;
	public virtual void  Start (){
		AddEventListeners();
	}
	public virtual void  AddEventListeners (){
		Msger.AddObserver(this, "server_page_btn_select_show");
	}
	public virtual void  on_button_click (){
		Msger.PostNotification(this, "server_page_btn_select_show",(object)BtnNum);
		// Only an enterable server with no roles switches server; an enterable one with roles
		// posts an account-info refresh instead.
		if(BtnEnable==1)
			if(RoleNum==0)
				setting_page_leave_server_opt();
			else
				NotificationCenter.DefaultCenter().PostNotification(this, "refresh_account_page_show_info",(object)ServerInfo);
		else if(BtnEnable==0){
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text","<s:0.042><c:ffff00>不好意思，该服务器正在维护!");
			NotificationCenter.DefaultCenter().PostNotification(this, "refresh_account_page_show_info",(object)ServerInfo);
		}else if(BtnEnable==-1){
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>不好意思，该服务器人数已满!");
			NotificationCenter.DefaultCenter().PostNotification(this, "refresh_account_page_show_info",(object)ServerInfo);
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "server_page_btn_select_show",(object)BtnNum);
	}
	public virtual void  setBtnInfo ( GameObject obj ,  DynamicObject info ,  int btn_num ,  string Str ){
		// Registering on_button_click with the drag component is what makes clicks reach this
		// script.
		ButtonMove script_p = (ButtonMove)Viewer.HashMap["ServerBtn"].GameObj.GetComponent("ButtonMove");
		script_p.set_drag_back(obj);
		script_p.set_back_can_drag(true);
		script_p.AddObserver(this, "on_button_click");
		BtnNum = btn_num;
		init(info);
		server_page_btn_select_show_by_name(Str);
	}
	public virtual void  init ( DynamicObject e ){
		ServerInfo = e;
		string Str = "<s:0.048><c:ffff00>";
		NowServerName = (string)Reflect.field(ServerInfo, "Name");
		Str = (Str + NowServerName);
		UnityScript.Lang.Array RoleList = (UnityScript.Lang.Array)Reflect.field(ServerInfo, "Roles");
		// For example, three roles display as "(3)"; with zero roles the count renderer is hidden
		// instead.
		int TempRoleNum = HxArray.getLength(RoleList);
		RoleNum = TempRoleNum;
		if(RoleNum!=0)
			((TextMesh)Viewer.HashMap["RoleNum"].GameObj.GetComponent(typeof(TextMesh))).text=("("+RoleNum)+")";
		else
			Viewer.HashMap["RoleNum"].GameObj.renderer.enabled=false;
		// Each branch appends a colour-tagged suffix; "new" adds none and only shows the new
		// marker.
		if("new".Equals(Reflect.field(ServerInfo, "State"))){
			Viewer.HashMap["ServerNew"].GameObj.renderer.enabled=true;
			BtnEnable=1;
		}else if("close".Equals(Reflect.field(ServerInfo, "State"))){
			Str = (Str + "<c:8E8E8E>(维护)");
			BtnEnable=0;
		}else if("hot".Equals(Reflect.field(ServerInfo, "State"))){
			Str = (Str + "<c:ff7f00>(热)");
			BtnEnable=1;
		}else if("full".Equals(Reflect.field(ServerInfo, "State"))){
			Str = (Str + "<c:ffffff>(满)");
			BtnEnable=-1;
		}
		ColorTextMain script_p = (ColorTextMain)Viewer.HashMap["BtnText"].GameObj.GetComponent("ColorTextMain");
		script_p.change_text(Str);
	}
	public virtual void  set_btn_num ( int btn_num ){
		BtnNum = btn_num;
	}
	public virtual void  server_page_btn_select_show ( Notification e ){
		script_p1 = (The_2D_Tile_Sprite_MeshUV)Viewer.HashMap["ServerBtn"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		// Selection is by index here, while server_page_btn_select_show_by_name selects by server
		// name.
		int Num = System.Convert.ToInt32(e.data);
		// The matching button gets one pair of sprite coordinates and every other button gets the
		// other; set_mesh_uv applies them.
		if(Num==BtnNum){
			script_p1.SpriteX=375;
			script_p1.SpriteY=588;
		}else{
			script_p1.SpriteX=5;
			script_p1.SpriteY=755;
		}
		script_p1.set_mesh_uv();
	}
	public virtual void  server_page_btn_select_show_by_name ( string Str ){
		script_p1 = (The_2D_Tile_Sprite_MeshUV)Viewer.HashMap["ServerBtn"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		string Temp = Str;
		if(Temp==NowServerName){
			script_p1.SpriteX=375;
			script_p1.SpriteY=588;
		}else{
			script_p1.SpriteX=5;
			script_p1.SpriteY=755;
		}
		script_p1.set_mesh_uv();
	}
	public virtual void  setting_page_leave_server_opt (){
		SHUserInfo.PHP_LINK = (Reflect.field(ServerInfo, "Url")+"?v=");
		SHUserInfo.NowPlatformServerId = (string)Reflect.field(ServerInfo, "Id");
		string IpPortText = (string)Reflect.field(ServerInfo, "Host");
		string[] StringList = IpPortText.Split(new string[] { ":" },System.StringSplitOptions.RemoveEmptyEntries);
		SHUserInfo.SERVER_LINK = Get_Server_IP.get_ip_by_string(StringList[0]);
		SHUserInfo.SERVER_PORT = int.Parse(StringList[1]);
		SHUserInfo.JumpCreateRoleScence = true;
		ClickLayer.NowClickLayer = 0;
		DynamicObject dobj = new DynamicObject();	
		// The scene request carries the loading scene number and asks for a disconnect.
		Reflect.setField(dobj, "NextScene", Game_Scence_Info.LoadingScenceNum);
		Reflect.setField(dobj, "IfDisconnect", true);
		NotificationCenter.DefaultCenter().PostNotification(this, "load_scence_from_main_scence",(object)dobj);
	}
	public virtual void  Setting_Destroy (){
	}
}
