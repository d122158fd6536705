/*
 * Forwards the page number string from a drag-over event, unchanged, as a
 * setting_page_set_server_btn_list_page_num notification.
 */
using System;
using UnityEngine;

[Serializable]
public class Setting_Page_On_Page_Change : MonoBehaviour
{
	public Setting_Page_On_Page_Change()
	{
	}
	
	public virtual void on_drag_over_page_change(string PageNum)
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "setting_page_set_server_btn_list_page_num", PageNum);
	}
	
	public virtual void Main()
	{
	}
}
