/*
 * Builds the wing screen: three tab controllers, the wing and upgrade panels and a resource bar,
 * all sharing Msger. Start runs AddEventListeners, initBtn and init_wing in that order. zhujue is
 * assigned only in on_HxWing_wing_disp, and every tab handler moves it, so that notification must
 * arrive before any tab is used. The model is shown by setting local z to 5 and hidden by setting
 * world z to -1100. The Inherit panel is built lazily, and its tab switch happens when
 * WingInheritCreateDone arrives.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_Wing : MonoBehaviour
{
	public ViewBase Viewer;
	//事件中心
	public NotificationCenter Msger;
	private C_WingBtn C_titleBtn1;
	private C_WingBtn C_titleBtn2;
	private C_WingBtn C_titleBtn3;
	private C_WingWing C_Wing_wing;
	private C_WingCc C_Wing_cc;
	private C_WingUpgrade C_Wing_upgrade;
	
	private C_AllInfoRightUp c_allInfoRightUp;//其他公用组件：资源条
	
	public void Destroy()
	{
		// C_Wing_cc stays null until the Inherit tab is first opened, so both calls are guarded.
		if (null != c_allInfoRightUp)c_allInfoRightUp.Destroy();
		if (null != C_Wing_cc) C_Wing_cc.Destroy();
	}
	
	private GameObject zhujue;
	private C_Role c_role;
	
	public void Start ()
	{
		AddEventListeners();
		initBtn();
		init_wing();
	}
	
	//添加监听
	public void AddEventListeners ()
	{
		Viewer.HashMap["titleBtn1"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["titleBtn2"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["titleBtn3"].Button.AddObserver(this,"on_release");
		
		Viewer.HashMap["btn_hide"].Button.AddObserver(this,"on_release");
		
		Msger.AddObserver(this,"set_zhujue_show_hide");
		Msger.AddObserver(this,"on_HxWing_wing_disp");
		
		NotificationCenter.DefaultCenter().AddObserver (this,"on_HxWingShowClose");
		NotificationCenter.DefaultCenter().AddObserver (this,"on_HxWingUpgrade_Init");
		
		NotificationCenter.DefaultCenter().AddObserver (this,"on_HxWing_upgrade_plusminus");
		Msger.AddObserver (this , "WingInheritCreateDone");
		
		Msger.AddObserver (this , "on_HxWing_switch_show");
	}
	
	//初始化标签按钮
	public void initBtn ()
	{
		// The first entry equals the name later posted with set_Btn_status, for example "btn1";
		// the four numbers are passed through unchanged.
		string[] arrObj = new string[]{"btn1", "137", "323", "47", "47"};
		C_titleBtn1 = new C_WingBtn();
		C_titleBtn1.Build(Msger,Viewer.HashMap["titleBtn1"].GameObj,this.transform,arrObj);
		
		arrObj = new string[]{"btn2", "230", "391", "48", "2"};
		C_titleBtn2 = new C_WingBtn();
		C_titleBtn2.Build(Msger,Viewer.HashMap["titleBtn2"].GameObj,this.transform,arrObj);
		
		arrObj = new string[]{"btn3", "0", "0", "471", "430"};
		C_titleBtn3 = new C_WingBtn();
		C_titleBtn3.Build(Msger,Viewer.HashMap["titleBtn3"].GameObj,this.transform,arrObj);
	}
	
	//按钮的回调函数
	public void on_release (Notification e)
	{
		// These are independent ifs rather than else-ifs, but one GameObject matches at most one
		// entry.
		if (e.data == Viewer.HashMap["titleBtn1"].GameObj)
		{
			Msger.PostNotification(this,"set_Btn_status","btn1");
			Msger.PostNotification (this , "on_HxWing_switch_show" , "Wing");
			// Local z 5 brings the model back into view after the Inherit tab hid it.
			zhujue.transform.localPosition = new Vector3 (zhujue.transform.localPosition.x , zhujue.transform.localPosition.y , 5);
		}
		if (e.data == Viewer.HashMap["titleBtn2"].GameObj)
		{
			sendMessage(null , "Upgrade");
			Msger.PostNotification(this,"set_Btn_status","btn2");
			Msger.PostNotification (this , "on_HxWing_switch_show" , "Upgrade");
			zhujue.transform.localPosition = new Vector3 (zhujue.transform.localPosition.x , zhujue.transform.localPosition.y , 5);
		}
		if (e.data == Viewer.HashMap["titleBtn3"].GameObj)
		{
			// On the first click this only builds the panel; the tab switch then runs in
			// WingInheritCreateDone. Later clicks switch directly.
			if (null == C_Wing_cc)
			{
				C_Wing_cc = new C_WingCc();
				C_Wing_cc.Build(Msger,Viewer.HashMap["wing_cc"].GameObj,this.transform);
			}
			else
			{
				sendMessage(null , "Inherit");
				Msger.PostNotification(this,"set_Btn_status","btn3");
				Msger.PostNotification (this , "on_HxWing_switch_show" , "Inherit");
				zhujue.transform.position = new Vector3 (zhujue.transform.position.x , zhujue.transform.position.y , -1100);
			}
		}
		
		if (e.data == Viewer.HashMap["btn_hide"].GameObj) sendMessage(null , "Hide");
	}
	
	void on_HxWing_switch_show (Notification e)
	{
		// When Inherit is selected by another sender, this ensures the panel exists. It also
		// receives this class's own posts, where the panel already exists.
		if ("Inherit" == (e.data as string))
		{
			if (null == C_Wing_cc)
			{
				C_Wing_cc = new C_WingCc();
				C_Wing_cc.Build(Msger,Viewer.HashMap["wing_cc"].GameObj,this.transform);
			}
		}
	}
	
	void WingInheritCreateDone (Notification e)
	{
		sendMessage(null , "Inherit");
		Msger.PostNotification(this,"set_Btn_status","btn3");
		Msger.PostNotification (this , "on_HxWing_switch_show" , "Inherit");
		zhujue.transform.position = new Vector3 (zhujue.transform.position.x , zhujue.transform.position.y , -1100);
	}
	
	//点击按钮发送消息
	private void sendMessage(System.Object param , string ThingsName)
	{
		// Every click from this screen is reported with node "Sobriquet", differing only in
		// ThingsName and param.
		DynamicObject evt = new DynamicObject ();
		Reflect.setField (evt,"EventType","click");
		Reflect.setField (evt,"EventNode","Sobriquet");
		Reflect.setField (evt,"EventFrom","UISobriquet");
		Reflect.setField (evt,"EventThingsName",ThingsName);
		Reflect.setField (evt,"EventParam",param);
		NotificationCenter.DefaultCenter().PostNotification (this,"main_on_event",evt);//触发框架层的点击事件
	}
	
	//主角的显示和隐藏
	public void set_zhujue_show_hide (Notification e)
	{
		// Any data other than "hide" or "show" leaves the model where it is.
		if ("hide" == (e.data as string))
		{
			zhujue.transform.position = new Vector3 (zhujue.transform.position.x , zhujue.transform.position.y , -1100);
		}
		else if ("show" == (e.data as string))
		{    		    		
			zhujue.transform.localPosition = new Vector3 (zhujue.transform.localPosition.x , zhujue.transform.localPosition.y , 5);
		}
	}
	
	public void on_HxWingShowClose (Notification e)
	{		
		switch (Reflect.field(e.data, "EventThingsName") as string)
		{
		case "Show":
			// Unlike a saved-and-restored layer, Hide always resets to 0.
			ClickLayer.NowClickLayer = 1;
			break;
		case "Hide":
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification (this , "On_Destory_Control" , "c_wing");
			break;
		}
	}
	
	public void init_wing ()
	{
		c_allInfoRightUp = new C_AllInfoRightUp();
		c_allInfoRightUp.Build(Msger,4,1,0);
		
		C_Wing_wing = new C_WingWing();
		C_Wing_wing.Build ( Msger , Viewer.HashMap ["wing_wing"].GameObj , this.transform);
		
		C_Wing_upgrade = new C_WingUpgrade();
		C_Wing_upgrade.Build ( Msger , Viewer.HashMap ["wing_upgrade"].GameObj , this.transform);
	}
	
	//模块显示更新
	public void on_HxWing_wing_disp (Notification e)
	{		
		string tempZhujueType = Reflect.field (e.data, "zhujueType") as string;
		// zhujueType must name an entry in Viewer.HashMap. The chosen model is placed at
		// zhujuepoint, and that position is broadcast.
		zhujue = Viewer.HashMap[tempZhujueType].GameObj;
		zhujue.active = true;
		zhujue.transform.position = Viewer.HashMap ["zhujuepoint"].GameObj.transform.position;
		
		NotificationCenter.DefaultCenter().PostNotification (this , "Wing_look_initPoint" , Viewer.HashMap ["zhujuepoint"].GameObj.transform.position);   //向组合的角色发送宠物的初始位置
		
		// A new C_Role is built on each notification, replacing the previous reference.
		c_role = new C_Role();
		c_role.Build (Msger , zhujue , this.transform , Reflect.field (e.data , "module"));
	}
}
