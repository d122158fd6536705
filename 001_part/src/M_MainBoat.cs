/*
 * Runs the main boat page: it subscribes to page notifications, builds five industry controllers,
 * four model animations and the buy, tip and manager controllers, and routes button taps and
 * server-shaped event payloads to them. Industry payloads go through set_industrys_statu or
 * set_industry_statu into common_set_funciton, which picks an industry controller by its 1-based
 * "location". Timed repeats switch the sky sprite and play cloud animations. A plunder controller
 * is created on demand by gotoPlunder and destroyed when the plunder view posts its move-back
 * notification. init must run before any industry payload arrives, because common_set_funciton
 * indexes IndustryArrayList.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class M_MainBoat : MonoBehaviour
{
	public V_MainBoat Viewer;
	public NotificationCenter Msger;
	
	/// <summary>
	/// Holds exactly five C_MainBoat_Industry entries after industry_c_control; index 0 is location
	/// 1.
	/// </summary>
	private ArrayList IndustryArrayList;
	private ArrayList ModelArrayList;
	
	/// <summary>
	/// Timestamp passed to every industry as "tagTime"; zero means not yet set, and it is set on
	/// the first onBlackShopIndustry event and reset on each ManageShow.
	/// </summary>
	private double industryTagTime;
	
	private C_MainBoat_Manager manager_C;
	private C_MainBoat_Buy industryBuy_C;
	private C_Tip_ask_page tip_ask_page_C;
	private C_BoatPlunder boat_plunder_C;
	
	private Transform SkyBg;
	private DateTime dNow;
	private int timeNow;
	private Animation cloudAin;
	private Animation cloudTipAin;
	
	[NonSerialized] public static bool IsManagerTask = false;
		
	/// <summary>
	/// Seconds counted by timeDonw; it restarts after reaching 299.
	/// </summary>
	private int downNum=0;
	public virtual void Start()
	{
		init();
		
	}
	
	private void init()
	{
		// Observers are registered before CreatePerfabDone is posted, so handlers already exist
		// when any reply to it arrives.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBlackShopIndustry");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxManagementChoosed");
		
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxIndustryShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBlackShopTipShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGoldSalesShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBlackShopShowClose");
		Msger.AddObserver(this, "on_HxBlackShopMoveBack");
		Msger.AddObserver(this, "on_BoatPlunder_Btn_Created");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
		
		add_btn_event();
		// Industry controllers are built first so later payloads can be routed to them by
		// location.
		industry_c_control();
		init_Control();
		init_btn_set();
		init_bg();
		init_model_animation();
	}
	//当出海页启动时发生
	private void on_BoatPlunder_Btn_Created(Notification e){
		var data = e.data as string;
		StartCoroutine(Msger.AsynPostNotification(this,"set_Btn_status",data));
		if (data == "btn1"){
			boat_plunder_C.Request_SeaData();
		}else if(data == "btn2"){
			boat_plunder_C.Request_GripData();
		}
		boat_plunder_C.SetViewerActive(true);//开启控件
	}
	//从boatplunder回退出来
	private void on_HxBlackShopMoveBack(Notification e){
		Viewer.gameObject.SetActive(true);
		boat_plunder_C.Destroy();
	}
	//主页面事件关闭通知
	public virtual void on_HxBlackShopShowClose(Notification e){
		string _l_data = Reflect.field(e.data, "EventThingsName") as string;
		
		if(_l_data == "Show")
		{
			return ;
		}
		if(_l_data == "Hide")
		{
			//关闭当前控制器
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_mainboat");
		}
	}
	/// <summary>
	/// Builds four animations, for i = 1 to 4, from the viewer models returned by
	/// get_model_animation_transform.
	/// </summary>
	private void init_model_animation(){
		ModelArrayList = new ArrayList();
		for (int i = 1; i < 5; i++) {
			C_MainBoatModelAnimation _l_aniamtion = new C_MainBoatModelAnimation();
			_l_aniamtion.Build(Msger,get_model_animation_transform(i),transform);
			ModelArrayList.Add(_l_aniamtion);
		}
	}
	
	private void init_bg(){
		SkyBg = Viewer.HashMap["SkyBg"].GameObj.transform;
		timeNow = DateTime.Now.Hour;
		// Sky switches every 60 seconds, the cloud counter ticks every second and the cloud show
		// replays every 300 seconds, all starting at once.
		InvokeRepeating("bg_change_set",0,60);
		cloudAin = Viewer.Cloud_animate.gameObject.GetComponent(typeof(Animation)) as Animation;
		cloudTipAin = Viewer.CloundTip_animate.gameObject.GetComponent(typeof(Animation)) as Animation;
		cloudTipAin.Play("CloudTextShow");
		InvokeRepeating("timeDonw",0,1);
		InvokeRepeating("clound_change_set",0,300);
	}
	/// <summary>
	/// Maps the stored hour to a sprite column: 6 to 16 gives 434, 17 to 19 gives 473, and any
	/// other hour gives 511; for example, hour 18 selects 473.
	/// </summary>
	private void bg_change_set(){
		int _l_num;
		if(6<=timeNow && timeNow <17){
			_l_num = 0;
		}else if(17<=timeNow && timeNow <20){
			_l_num = 1;
		}else{
			_l_num = 2;
		}
		int _l_sprite_x;
		
		switch(_l_num){
		case 0:
			_l_sprite_x = 434;
			break;
		case 1:
			_l_sprite_x =473;
			break;
		case 2:
			_l_sprite_x=511;
			break;
		default:
			_l_sprite_x=434;
			break;
		}
		The_2D_Tile_Sprite_MeshUV _l_mesh_uv = SkyBg.GetComponent("The_2D_Tile_Sprite_MeshUV") as The_2D_Tile_Sprite_MeshUV;
		_l_mesh_uv.SpriteX=_l_sprite_x;
		_l_mesh_uv.set_mesh_uv();
	}
	/// <summary>
	/// With the one-second repeat, the 12th call plays CloudHide; the count then restarts after
	/// 299, so the hide comes again about every 300 seconds, close to the 300-second CloudShow
	/// repeat.
	/// </summary>
	private void timeDonw(){
		downNum++;
		if(downNum==12){
			cloudAin.Play("CloudHide");
		}
		if(downNum==299){
			downNum = 0;
		}
	}
	private void clound_change_set(){
		cloudAin.Play("CloudShow");
		cloudTipAin.Play("CloudTextShow");
	}
	
	/// <summary>
	/// Unlocked buttons sit at the origin and their covers are moved off screen; locked ones are
	/// swapped the other way. A level-30 user gets the HangUp button and the MiShi cover.
	/// </summary>
	private void init_btn_set(){
		Transform _l_HangUpCoverBg = Viewer.HashMap["HangUpCoverBg"].GameObj.transform;
		Transform _l_HangUpBtn = Viewer.HashMap["HangUpBtn"].GameObj.transform;
		
		Transform _l_MiShiCoverBg = Viewer.HashMap["MiShiCoverBg"].GameObj.transform;
		Transform _l_MiShiBtn  = Viewer.HashMap["MiShiBtn"].GameObj.transform;
		
		int _l_UserLevel = UtilTools.GetUserLevel();
		if(_l_UserLevel >= 25){
			_l_HangUpBtn.localPosition = new Vector3(0,0,0);
			_l_HangUpCoverBg.localPosition = new Vector3(-20000,-20000,-20000);
		}else{
			_l_HangUpBtn.localPosition = new Vector3(-20000,-20000,-20000);//让按钮看不到
			_l_HangUpCoverBg.localPosition = new Vector3(0,0,0);
		}
		
		if(_l_UserLevel>=70){
			_l_MiShiBtn.localPosition = new Vector3(0,0,0);
			_l_MiShiCoverBg.localPosition = new Vector3(-20000,-20000,-20000);
		}else{
			_l_MiShiCoverBg.localPosition = new Vector3(0,0,0);
			_l_MiShiBtn.localPosition = new Vector3(-20000,-20000,-20000);
		}
	}
	
	private void add_btn_event()
	{
		//事件订阅
		Viewer.HashMap["PlunderBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["GoSeaBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["MiShiBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HangUpBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["GripBtn"].Button.AddObserver(this, "on_release");
	}
	
	//其他动态组件控制器生成
	private void init_Control()
	{
		//生成买入界面控制器
		if(industryBuy_C == null)
		{
			industryBuy_C =new C_MainBoat_Buy();
			industryBuy_C.Build(Msger, transform, "MainBoat_Buy");
		}
		//生成tip界面控制器
		if(tip_ask_page_C == null)
		{
			tip_ask_page_C =new C_Tip_ask_page();
			tip_ask_page_C.Build(Msger, transform, "MainBoat_Ask_page");
		}
		
		//生成managge控制器控制器
		if(manager_C == null)
		{
			manager_C = new C_MainBoat_Manager();
			manager_C.Build(Msger, transform,"MainBoat_Manager");
		}
	}
	
	private void industry_c_control()
	{
		IndustryArrayList = new ArrayList();
		for (int i = 1; i < 6; i++) {
			C_MainBoat_Industry _l_industry = new C_MainBoat_Industry();
			_l_industry.Build(Msger,Viewer.HashMap[get_industry_building_name(i)].GameObj,transform,get_industry_building_name(i));
			IndustryArrayList.Add(_l_industry);
		}
	}
	//添加控制器销毁
	public virtual void M_Destroy()
	{
		
		for(int i = 1;i < 6;i++)
		{
			(IndustryArrayList[i-1] as C_MainBoat_Industry).Destroy();
		}
		for (int i = 1; i < 5; i++) {
			(ModelArrayList[i-1] as C_MainBoatModelAnimation).Destroy();
		}
		IndustryArrayList.Clear();
		ModelArrayList.Clear();
		
		industryBuy_C.Destroy();
		manager_C.Destroy();
		tip_ask_page_C.Destroy();
		
	}
	
	public virtual void on_HxBlackShopTipShowClose(Notification e){
		string EventThingsName = Reflect.field(e.data, "EventThingsName") as string;
		// The tip page is given click layer 3 before it is shown.
		ClickLayer.NowClickLayer = 3;
		// Appending string.Empty turns a null or non-string EventParam into text.
		string _l_eventParam = Reflect.field(e.data, "EventParam")+string.Empty;
		
		switch(EventThingsName)//简单分析返回类型
		{
		case "UpSpeedTip":
			
			tip_ask_page_C.SetTip(false,0 ,_l_eventParam , "UpSpeed", "UIBlackShopTip");
			break;
		case "GoldRefreshTip":
			tip_ask_page_C.SetTip(true,2 ,_l_eventParam , "GoldRefresh", "UIBlackShopTip");
			break;
		default:
			break;
		}	
	}
	
	public virtual void on_HxGoldSalesShowClose(Notification e)
	{
		ClickLayer.NowClickLayer = 3;
		string _l_eventParam = Reflect.field(e.data, "EventParam")+string.Empty;
		tip_ask_page_C.SetTip(true,2,_l_eventParam ,"SureManage","UIGoldSales");
	}
	
	/// <summary>
	/// Returns the viewer key for industries 1 to 5 and null for any other number.
	/// </summary>
	private string get_industry_building_name(int _num){
		string _l_str = null;
		switch(_num){
		case 1:
			_l_str="Service";
			break;
		case 2:
			_l_str="Copper";
			break;
		case 3:
			_l_str="Stone";
			break;
		case 4:
			_l_str="Manua";
			break;
		case 5:
			_l_str = "Exp";
			break;
		}
		return _l_str;
	}
	
	private GameObject get_model_animation_transform(int num){
		GameObject _l_obj = null;
		switch(num){
		case 1:
			_l_obj=Viewer.Wusuopu;
			break;
		case 2:
			_l_obj=Viewer.Namei;
			break;
		case 3:
			_l_obj=Viewer.Qiaoba;
			break;
		case 4:
			_l_obj=Viewer.Fulangqi;
			break;
		}
		return _l_obj;
	}
	public virtual void on_release(Notification e){
		// Taps are dropped while the viewer's slip reports it is sliding back.
		if(Viewer.Slip_t.back_is_sliping()){
			return;
		}
		string _l_btn_name = (e.data as GameObject).name;
		if(_l_btn_name=="MainBoatPage_Boat_Lueduo"){//勒渡
			gotoPlunder("btn1");
		}else if(_l_btn_name=="Game_menu_HangUp"){//挂机
			send_event_data("UIMenuHangUp");
		}else if(_l_btn_name=="Game_menu_down2_PointHero"){//点将台
			send_event_data("UIPointHero");
		}else if(_l_btn_name=="SeaMapBtn"){//关卡
			send_event_data("UIGameLevels");
		}else if(_l_btn_name=="MainBoatPage_Boat_Gang_Lao3"){//港老
			gotoPlunder("btn2");
		}
	}
	/// <summary>
	/// Hides the main viewer, asks for the main core to be hidden asynchronously, sets click layer
	/// 1, and builds a new plunder controller for the chosen button.
	/// </summary>
	private void gotoPlunder(string btnStr){
		Viewer.gameObject.SetActive(false);
		StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this, "show_hide_maincore",false));
		ClickLayer.NowClickLayer = 1;
		boat_plunder_C = new C_BoatPlunder();
		boat_plunder_C.Build(Msger,btnStr);
	}
	private void send_init_grip_page_message(){
		haxe.lang.DynamicObject _l_dynamic_object = new haxe.lang.DynamicObject();
		Reflect.setField(_l_dynamic_object, "EventType", "click");
		Reflect.setField(_l_dynamic_object, "EventNode", "GripServant");
		Reflect.setField(_l_dynamic_object, "EventThingsName", "Init");
		Reflect.setField(_l_dynamic_object, "EventParam", null);
		Reflect.setField(_l_dynamic_object, "EventFrom", "UIGripServant");
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",_l_dynamic_object);
	}
	
	private void send_event_data(string EventFrom){
		haxe.lang.DynamicObject _l_dynamic_object = new haxe.lang.DynamicObject();
		Reflect.setField(_l_dynamic_object, "EventType", "click");
		Reflect.setField(_l_dynamic_object, "EventNode", "Menu");
		Reflect.setField(_l_dynamic_object, "EventFrom", EventFrom);
		Reflect.setField(_l_dynamic_object, "EventThingsName", "Show");
		Reflect.setField(_l_dynamic_object, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",_l_dynamic_object);
	}
	/*买军衔状态点击处理*/
	private void on_HxBlackShopIndustry(Notification e)
	{
		object _l_data = e.data;
		string eventThingsName = Reflect.field(_l_data, "EventThingsName") as string;
		switch(eventThingsName)
		{
			case "onBlackShopIndustry"://切换到黑市时
				// Only the first switch sets the timestamp; later switches keep it until a
				// ManageShow resets it.
				if(industryTagTime==0)
				{
					industryTagTime = HxDate.timestamp_utc;
				}
				set_industrys_statu(e);
				break;
			case "Open":
				Msger.PostNotification(this,"on_HxIndustryTipShowClose",e.data);
				break;
			case "ManageShow":
				industryTagTime = HxDate.timestamp_utc;
				Msger.PostNotification(this,"on_HxManagementInit",e.data);
				break;
			case "UpSpeed"://加快
				set_industry_statu(e);
				break;
			case "Gain"://领取
				set_industry_statu(e);
				break;
		}
	}
	private void on_HxManagementChoosed(Notification e)
	{
		if((Reflect.field(e.data, "EventThingsName") as string) == "Choose")
		{
			set_industry_statu(e);
			Msger.PostNotification(this,"on_HxManagementHide",null);//订货界面关闭
		}
	}
	//军衔界面点击处理
	private void on_HxIndustryShowClose(Notification e){
		if((Reflect.field(e.data, "EventThingsName") as string) == "SureBuy"){
			set_industry_statu(e);
		}
		Msger.PostNotification(this,"on_HxIndustryTipShowClose",e.data);
	}

	
	
	private void set_industry_statu(Notification e)
	{
		object _l_data = e.data;
		common_set_funciton(Reflect.field(_l_data, "EventParam") as haxe.lang.DynamicObject);
	}
	
	/// <summary>
	/// EventParam.data must hold at least five industry entries. It is stored in
	/// CreatePerfab.OpenManagerData first.
	/// </summary>
	private void set_industrys_statu(Notification e)
	{
		object _l_data = Reflect.field(e.data, "EventParam");
		object _l_pushData = Reflect.field(_l_data, "data");
		bool flag = true;
		CreatePerfab.OpenManagerData = _l_pushData;
		// While CreatePerfab.IsopenManager is set, the first entry with state 1 gets a ManageShow
		// event carrying its 1-based position; if entry 2 is the first, EventParam is 3. The flag
		// is then cleared, so this happens once.
		if (CreatePerfab.IsopenManager == flag){
			for(int i = 0; i < 5; i++){
				object _l_data_one = HxArray.getChildByIndex(_l_pushData as global::Array, i);
				int _l_statu = Convert.ToInt32(Reflect.field(_l_data_one, "state"));
				if(_l_statu == 1){
					haxe.lang.DynamicObject _l_test_data = new haxe.lang.DynamicObject();
					Reflect.setField(_l_test_data, "EventType", "click");
					Reflect.setField(_l_test_data, "EventNode", "BlackShop");
					Reflect.setField(_l_test_data, "EventFrom", "UIBlackShopIndustry");
					Reflect.setField(_l_test_data, "EventThingsName", "ManageShow");
					Reflect.setField(_l_test_data, "EventParam", i+1);
					NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",_l_test_data);
					break;
				}
			}
		}
		CreatePerfab.IsopenManager = false;
		
		
		for(int i =0;i<5;i++){
			haxe.lang.DynamicObject _l_data_one = HxArray.getChildByIndex(_l_pushData as global::Array, i) as haxe.lang.DynamicObject;
			common_set_funciton(_l_data_one);
			
		}
	}
	
	/// <summary>
	/// Builds the display data for one industry and hands it to the controller at location - 1, so
	/// location must be 1 to 5.
	/// </summary>
	private void common_set_funciton(haxe.lang.DynamicObject industryData){
		string _l_itemString = Reflect.field(industryData, "data") as string;
		int _l_state = Convert.ToInt32(Reflect.field(industryData, "state"));
		int _l_location = Convert.ToInt32(Reflect.field(industryData, "location"));
		double _power = Convert.ToDouble(Reflect.field(industryData, "time"));
		
		haxe.lang.DynamicObject _l_push_data = new haxe.lang.DynamicObject();
		// States 2 and 3 copy icon and color, state 0 copies isGray, and state 3 also copies
		// robCount; other states send only the common fields.
		if(_l_state == 2 || _l_state == 3)//已开启登录数据
		{
			Reflect.setField(_l_push_data, "icon", Reflect.field(industryData, "icon"));
			Reflect.setField(_l_push_data, "color", Reflect.field(industryData, "color"));
		}else if(_l_state == 0)//未解锁登录数据
		{
			Reflect.setField(_l_push_data, "isGray", Reflect.field(industryData, "isGray"));
		}
		
		if(_l_state == 3)
		{
			Reflect.setField(_l_push_data, "robCount", Reflect.field(industryData, "robCount"));
		}
		
		Reflect.setField(_l_push_data, "contents", _l_itemString);
		Reflect.setField(_l_push_data, "state", _l_state);
		Reflect.setField(_l_push_data, "location", _l_location);
		Reflect.setField(_l_push_data, "downtime", _power);
		Reflect.setField(_l_push_data, "tagTime", industryTagTime);
		(IndustryArrayList[_l_location-1] as C_MainBoat_Industry).BuildSetData(Viewer.Slip_t,_l_push_data);
	}
	
}
