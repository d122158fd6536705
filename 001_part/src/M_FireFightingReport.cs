/*
 * Shows the list of past fights. Init hooks the close button and Report_Refresh on Msger, and
 * Report_Refresh builds one row per array entry. Closing asks the owner through
 * on_DestroyChildModel to destroy the panel, then posts main_on_event with Fight.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_FireFightingReport : MonoBehaviour
{

	public V_FireFightingReport Viewer = null;
	
	public NotificationCenter Msger = null;

	public  void Init (System.Object data)
	{
		Viewer.CloseBtn.AddObserver (this, "on_release");
		Msger.AddObserver (this, "Report_Refresh");
	}

	public  void on_release( Notification e)
	{

		var data = e.data;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (data, Viewer.CloseBtn.gameObject)) {
			Msger.PostNotification (this, "on_DestroyChildModel", "FireFightingReport");
		var info = new DynamicObject ();
		Reflect.setField (info, "EventType", "click");
		Reflect.setField (info, "EventNode", "FireFighting");
		Reflect.setField (info, "EventFrom", "UIFireFighting");
		Reflect.setField (info, "EventParam", null);
		Reflect.setField (info, "EventThingsName", "Fight");
		
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",info);


		}
	}
	
	public  void Report_Refresh( Notification e)
	{
		var data = e.data;
		var arr = (Array)data;
		
		
		var size = HxArray.getLength (arr);
		
		// An empty array reveals the tips text instead of rows.
		if (size == 0) {
			 Viewer.TipsText.SetActive (true);	
		}
		
		for (var i = 0; i < size; i++) {
			var getData = HxArray.getChildByIndex ((Array)data, i);
			
			var item = new C_FireFightingReportItem (); 
			// Rows are 0.7 apart: five entries sit from 0 to 2.8, and the slip end edge becomes
			// 3.5.
			Vector3 initPos = new Vector3 (0, i * 0.7f, 0);
			item.Build (Msger, getData, Viewer.ItemsGroup, gameObject, initPos);
			
		}
		
		Viewer.Slip.end_edge_pos_dis = new Vector3 (0, 0.7f * size, 0);
		NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","FightReport_Show_Area");
	}
}
