/*
 * Answers on_data_out events whose EventNode is "Sql_Read_Write". It reads them through
 * Sql_SH_read and reposts the result as main_data_event, which CoreMain passes to main.data_in.
 */
using UnityEngine;
using System;
using haxe.lang;

[System.Serializable]
public class DataOut : MonoBehaviour {
		
	public void Awake(){
		NotificationCenter.DefaultCenter().AddObserver(this , "on_data_out");
	}
	
	public void on_data_out(Notification e){
		DynamicObject _eData = (DynamicObject)e.data;
		
		
		if(object.Equals(Reflect.field(_eData , "EventNode") , "Sql_Read_Write")){
			DynamicObject _data = Sql_SH_Read_Write.Sql_SH_read(_eData);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_data_event" , _data);
		}
	}
	
	public void OnApplicationQuit(){
		NotificationCenter.DefaultCenter().AddObserver(this, "dis_connect_server");
	}	
}
