/*
 * Hosts the HxMain core and connects it to the notification system. Awake registers four
 * observers. Once a "main_internal_event" sets the access slot, main_init creates HxMain, logs in,
 * initialises it, waits a second and then posts camera fixing and a random scene track. Incoming
 * event, data and php notifications go into main. Its output leaves through event_out, data_out
 * and the php methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using haxe.lang;

[System.Serializable]
public class CoreMain : MonoBehaviour {
	
	private HxMain main;
	
	/// <summary>
	/// Readiness flags; main_check_length sums the single slot and reports ready when the total is
	/// exactly 1.
	/// </summary>
	public int[] main_acess = new int[1];
	
	public Acess acc;
	
	private bool IsStartYeild = false;
	
	public void main_set_acess(int _num , int flag){
		main_acess[_num] = flag;
	}
	
	private bool main_check_length(){
		int _num = 0;
		
		for(int i=0;i<1;i+=1){
			_num += main_acess[i];
		}
		
		return _num == 1 ? true:false;
	}
	
	
	public void Awake(){
		ClickLayer.NowClickLayer = 0;
		
		Und3WindowId.SetId(0 , 1);
		//赋值app程序窗口id号
		
		NotificationCenter .DefaultCenter().AddObserver(this, "main_on_event");
		NotificationCenter .DefaultCenter().AddObserver(this, "main_data_event");
		NotificationCenter .DefaultCenter().AddObserver(this, "main_internal_event");
		NotificationCenter .DefaultCenter().AddObserver(this, "main_php_in");
	}
	
	public IEnumerator main_init(){
		UnityScript.Lang.Array soundArray = new UnityScript.Lang.Array(new object[] {ESoundAndMusic.Scence_1, ESoundAndMusic.Scence_2 , ESoundAndMusic.Scence_3});
		// Random.value lies in [0,1], so truncating value*2.9 gives 0, 1 or 2. E.g. 0.7 gives
		// 2.03, so 2 (Scence_3), and even 1.0 gives 2.9, so 2, staying inside the three-item
		// array.
		int random = (int)(UnityEngine.Random.value*2.9);
		
		main = new HxMain();
		main.MainMc = this;//传递程序中心处理
		// Login_in calls main.Login_in, so it must come after main is created.
		Login_in();
		main.init();
		
		yield return new WaitForSeconds(1);
		NotificationCenter .DefaultCenter().PostNotification (this , "onAutoFixCamera" , null);
		NotificationCenter .DefaultCenter().PostNotification (this , "on_audio_play" , soundArray[random]);
		
		// From here on, event_out_asyn posts through a coroutine instead of immediately.
		IsStartYeild = true;
	}
	
	public void Update(){
		// main stays null until main_init runs, so frames before then do nothing.
		if(main != null)
			main.every_frame();
	}
	
	//事件流
	public void main_on_event(Notification e){
		main.event_in(e.data);
	}
	
	public void main_data_event(Notification e){
		main.data_in(e.data);
	}
	
	public void main_internal_event(Notification e){
		// e.data is the slot index, so it must be within main_acess.
		main_set_acess((int)e.data , 1);
		
		if(main_check_length())
			StartCoroutine(main_init());
	}

	public void event_out(DynamicObject _v){
		NotificationCenter.DefaultCenter().PostNotification(this , "on_event_out" , _v);
	}
	
	//异步事件流输出
	public void event_out_asyn(DynamicObject _v){
		if(IsStartYeild)
			StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this , "on_event_out" , _v));
		else
			NotificationCenter.DefaultCenter().PostNotification(this , "on_event_out" , _v);
	}

	public void data_out(DynamicObject _v){
		
		// The read result goes straight back into main in the same call.
		DynamicObject _data = Sql_SH_Read_Write.Sql_SH_read(_v);
		
		//同步数据流
		main.data_in(_data);
	}
	//异步数据流输出
	public void data_out_asyn(DynamicObject _v){
		DynamicObject _dt = Sql_SH_Read_Write.Sql_SH_read(_v);
		// Posted as main_data_event, so main_data_event later hands it to main.data_in.
		StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_data_event" , _dt));
	}
	
	public void main_php_in(Notification e){
		main.php_in(e.data);
	}
	
	public void main_php_out(string _v){
		//直接输出方式，异步时代码必须通过php返回，无法保证操作的数据及时完整 
		NotificationCenter.DefaultCenter().PostNotification(this , "send_php" , _v);
	}
	
	public void print_t(string _v){
	}
	
	
	public void main_php_out_www(string _link , DynamicObject _return_msg){
		StartCoroutine(get_php_data_1002(_link , _return_msg));
	}
	
		
	/// <summary>
	/// Polls the request. On error it posts a reconnect tip. Otherwise it parses the JSON and
	/// checks ServerData.code: for 0 it attaches the parsed response as EventParam and posts
	/// main_on_event, which feeds main.event_in; any other code posts the same tip.
	/// </summary>
	IEnumerator get_php_data_1002(string _link , DynamicObject _return_msg){
		
		WWW www = new WWW( _link );
		
		while( !www.isDone && www.error == null ){
			yield return www;
		}
		
		if(www.error != null)
		{
			DynamicObject _send_data1 = new DynamicObject();
			
			Reflect.setField(_send_data1 , "Title" , "您的网络出现异常,请重新进入游戏!");
			Reflect.setField(_send_data1 , "BtnText" , "确定");
			
			NotificationCenter .DefaultCenter() .PostNotification(this , "reconnect_server_show_tip_by_text" , _send_data1);
		}else{
			
			string _result = WWW.UnEscapeURL(www.text);
			
			DynamicObject _data1 = (DynamicObject)haxe.Json.parse(_result);
			
			DynamicObject _server_data = (DynamicObject)Reflect.field(_data1 , "ServerData");

			int _code = System.Convert.ToInt32(Reflect.field(_server_data , "code"));
			
				if(_code == 0){
					DynamicObject _data = (DynamicObject)haxe.Json.parse(_result);
					Reflect.setField(_return_msg , "EventParam" , _data);
					NotificationCenter.DefaultCenter().PostNotification(this , "main_on_event" , _return_msg);
				}else{
					DynamicObject _send_data = new DynamicObject();
			
					Reflect.setField(_send_data , "Title" , "您的网络出现异常,请重新进入游戏!");
					Reflect.setField(_send_data , "BtnText" , "确定");
					
					NotificationCenter .DefaultCenter() .PostNotification(this , "reconnect_server_show_tip_by_text" , _send_data);
				}	
		}
	}
	
	/// <summary>
	/// Waits for the request, parses the body as JSON, attaches it as EventParam and posts
	/// main_on_event.
	/// </summary>
	IEnumerator get_php_data(string _link , DynamicObject _return_msg) {
		
		WWW www = new WWW( _link );
		
		yield return www;
		
		string _result = www.text;
		
		DynamicObject _data = (DynamicObject)haxe.Json.parse(_result);
		Reflect.setField(_return_msg , "EventParam" , _data);
		
		NotificationCenter.DefaultCenter().PostNotification(this , "main_on_event" , _return_msg);
	}
	
	/// <summary>
	/// Login payload: account and userId from SHUserInfo, plus the wing visibility read from
	/// soulchange_wing_showHide.
	/// </summary>
	public void Login_in(){
		
		DynamicObject _data = new DynamicObject();
		Reflect.setField(_data , "account" , SHUserInfo.UserName);
		Reflect.setField(_data , "userId" , SHUserInfo.UserId);
		
		
		Reflect.setField(_data , "showWing" , soulchange_wing_showHide.read_file());
		
		
		main.Login_in(_data);
	}
}
