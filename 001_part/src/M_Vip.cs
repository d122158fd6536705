/*
 * Drives the VIP panel: it registers for On_HxVip, announces CreatePerfabDone and wires ten charge
 * buttons that all post the same Charge click event. On_HxVip dispatches on EventThingsName.
 * "Init" fills the level and diamond texts, the progress bar and the scroll position; "Show" and
 * "Hide" form a pair. Show parks the settings page off screen and saves the click layer, and Hide
 * restores both, so Hide relies on state that Show left behind.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_Vip : MonoBehaviour
{
	public ViewBase Viewer;
	
	private Transform vip_frame = null;
	/// <summary>
	/// X scale of the bar at full progress; set_progess multiplies it by the current/needed ratio.
	/// </summary>
	private double totalNums = 1.82625f;
	/// <summary>
	/// Sprite width at full progress, scaled by the same ratio as totalNums.
	/// </summary>
	private double progessWidth = 287;
	private GameObject bar= null;
	/// <summary>
	/// Saved on Show and restored on Hide; if Hide comes without a Show, the default 0 is restored.
	/// </summary>
	private int m_OldClickLayer = 0;
	private float m_SettingPagePostionY = 0;
	private GameObject m_setPageTranShow = null;
	/// <summary>
	/// PageLength is both the Slip drag limit and the scroll bar length; eachpageDis is passed to
	/// the scroll bar alongside it.
	/// </summary>
	private float PageLength = 21.74619f;
	private float eachpageDis = 2.174619f;
	public NotificationCenter Msger;
	
	public void Start ()
	{
		AddEventListeners();
	}
	
	//添加监听
	public void AddEventListeners ()
	{
		NotificationCenter.DefaultCenter().AddObserver (this,"On_HxVip");
		// Posted only after the observer is registered, so an On_HxVip sent in reply can reach
		// this component.
		NotificationCenter.DefaultCenter().PostNotification (this,"CreatePerfabDone");
		initBtn ();
	}
	
	//按钮的回调函数
	public void on_release (Notification e)
	{
		// The sender is never inspected, so every charge button raises an identical Charge event
		// with a null parameter.
		DynamicObject evt = new DynamicObject ();
		Reflect.setField (evt,"EventType","click");
		Reflect.setField (evt,"EventNode","Vip");
		Reflect.setField (evt,"EventFrom","UIVip");
		Reflect.setField (evt,"EventThingsName","Charge");
		Reflect.setField (evt,"EventParam",null);
		NotificationCenter.DefaultCenter().PostNotification (this,"main_on_event",evt);//触发框架层的点击事件
	}
	
	//从UI处获取数据
	public void On_HxVip (Notification e)
	{
		// The cast throws if EventParam holds anything other than a DynamicObject or null.
		var data = (DynamicObject)Reflect.field (e.data, "EventParam");
		var thingsName = Reflect.field (e.data, "EventThingsName") as string;
		switch (thingsName)
		{
		case "Init":
			// Convert.ToInt32 returns 0 for a missing field, so an absent VipLevel falls to the
			// level-1 scroll position and the progress branch.
			var VIPLevel = Convert.ToInt32(Reflect.field(data, "VipLevel"));
			var CurGoldNum = Convert.ToInt32(Reflect.field(data, "Current"));
			var NeedGoldNum = Convert.ToInt32(Reflect.field(data, "NextLevel"));
			initVIPData (VIPLevel, NeedGoldNum, CurGoldNum);
			break;
		case "Show":
		    // The settings page is moved to y = -100 rather than deactivated, and its y is saved
		    // first so Hide can put it back. When the page is absent, only the click layer
		    // changes.
		    m_setPageTranShow = GameObject.Find ("SettingPage(Clone)");
			if (m_setPageTranShow != null)
			{
				m_SettingPagePostionY = m_setPageTranShow.transform.position.y;
				m_setPageTranShow.transform.position = new Vector3 (m_setPageTranShow.transform.position.x, -100, m_setPageTranShow.transform.position.z);	
			}
			// The previous layer must be captured before it is forced to 1, or Hide would restore
			// 1.
			m_OldClickLayer = ClickLayer.NowClickLayer;
			ClickLayer.NowClickLayer = 1;
			NotificationCenter.DefaultCenter().PostNotification (this, "on_HxFailurePageHide_change", true);
			break;
		case "Hide":
			// This reuses the object found by the last Show; without one it is null and the page
			// step is skipped.
			if (m_setPageTranShow != null)
			{
				m_setPageTranShow.transform.position = new Vector3 (m_setPageTranShow.transform.position.x, m_SettingPagePostionY, m_setPageTranShow.transform.position.z);
			}
			NotificationCenter.DefaultCenter().PostNotification (this,"On_Destory_Control","C_Vip");//关闭组件时发送
			ClickLayer.NowClickLayer = m_OldClickLayer;
			NotificationCenter.DefaultCenter().PostNotification (this, "on_HxFailurePageHide_change", false);
			break;
		}
	}
	
	public void	initVIPData (int VIPNum, int needGoldNum, int nowGoldNum){
		//=============================创建FrameBar框体
		bar = Viewer.HashMap["FrameBar"].GameObj; 
		
		//=========================VIP等级，充值显示
		TextMesh tf1 = (TextMesh)((GameObject)Viewer.HashMap["Gradetext"].GameObj).GetComponent(typeof(TextMesh));
		// Appending string.Empty turns the int into its decimal text.
		string temp1 =  VIPNum + string.Empty;
		tf1.text = temp1;
		
		TextMesh tf2 = (TextMesh)((GameObject)Viewer.HashMap["Goldtext"].GameObj).GetComponent(typeof(TextMesh));
		string temp2 =  nowGoldNum + "钻石";
		tf2.text = temp2;
		
		initItemPosition (VIPNum);
		// Levels below 10 show progress toward the next level, and 10 or higher is treated as the
		// maximum.
		if (VIPNum < 10)
		{
			//==============================下银币文字
			TextMesh tf3 = (TextMesh)((GameObject)Viewer.HashMap["FrameText"].GameObj).GetComponent(typeof(TextMesh));  //还需充值的金币数
			// With nowGoldNum 300 and needGoldNum 500, this shows "300/500", the remaining text
			// "200" and next level VIPNum + 1.
			string temp3 =  nowGoldNum + "/"+needGoldNum;
			tf3.text = temp3;
			
			TextMesh tf4 = (TextMesh)((GameObject)Viewer.HashMap["GoldText2"].GameObj).GetComponent(typeof(TextMesh));   //还需充值
			// This goes negative if the current amount already exceeds the requirement.
			string temp4 = (needGoldNum - nowGoldNum) + string.Empty;
			tf4.text = temp4;
			
			TextMesh tf6 =(TextMesh)((GameObject)Viewer.HashMap["GoldText4"].GameObj).GetComponent(typeof(TextMesh));   //下个等级
			string temp6 = (VIPNum + 1) +string.Empty;
			tf6.text = temp6;
			
			//==============================驱动须条的长度
			set_progess(nowGoldNum, needGoldNum);
		}
		else
		{
			//==============================下面内容
			TextMesh tf5 = (TextMesh)((GameObject)Viewer.HashMap["FrameText"].GameObj).GetComponent(typeof(TextMesh));   //银币文字
			tf5.text = "- max -";
			
			TextMesh tf6 = (TextMesh)((GameObject)Viewer.HashMap["GoldText1"].GameObj).GetComponent(typeof(TextMesh));
			tf6.text = "已达VIP满级";
			
			((GameObject)Viewer.HashMap["GoldText2"].GameObj).renderer.enabled= false;
			((GameObject)Viewer.HashMap["GoldText3"].GameObj).renderer.enabled = false;
			((GameObject)Viewer.HashMap["GoldText4"].GameObj).renderer.enabled = false;
			((GameObject)Viewer.HashMap["GoldText5"].GameObj).renderer.enabled = false;
			// Equal arguments give a ratio of 1, so the bar is drawn full.
			set_progess (100 , 100);
		}
		//====================================滚动条
		Slip cutbg = (Slip)((GameObject)Viewer.HashMap["CutBg"].GameObj).GetComponent ("Slip");
		Vector3 picy = new Vector3  (0 , PageLength , 0);
		cutbg.set_end_edge_pos_dis(picy);  //设置拖动到的最大位置（区间）
		
		GatherHero_Scroll_Bar cscrollbar = (GatherHero_Scroll_Bar)((GameObject)Viewer.HashMap["ScrollBar"].GameObj).GetComponent ("GatherHero_Scroll_Bar");
		cscrollbar.scroll_bar_init(new object[]{PageLength,eachpageDis,1});
	}
	
	// 驱动进度条
	public void set_progess (double cur_num, double total_num){
		// For 300/500 the ratio is 0.6, which gives a SpriteWidth of 287 × 0.6 = 172.2 and an x
		// scale of 1.82625 × 0.6 ≈ 1.096. A total_num of zero gives infinity or NaN, because this
		// is double division and does not throw.
		double temp = cur_num / total_num;
		
		// bar is assigned at the top of initVIPData, so this relies on being called after that
		// line.
		The_2D_Tile_Sprite_MeshUV mesh = (The_2D_Tile_Sprite_MeshUV)bar.GetComponent ("The_2D_Tile_Sprite_MeshUV");
		mesh.SpriteWidth = (float)(progessWidth * temp);
		mesh.set_mesh_uv ();
		
		Vector3 temp2 = bar.transform.localScale;
		temp2.x = (float)(totalNums * temp);
		bar.transform.localScale = temp2;
	}
	
	//按钮的回调函数，初始化所有的按钮
	public void	initBtn (){
		// Entries charge0 through charge9 must all exist in Viewer.HashMap.
		for(int i=0; i<10; i++) Viewer.HashMap["charge"+i].Button.AddObserver(this,"on_release");
	}
	
	//设置当前滚动内容定位位置
	public void initItemPosition (int level){
		double pic;
		// Each level 1 to 10 maps to a fixed CutBg local y. Any other value, including 0, uses the
		// level-1 position.
		switch (level)
		{
			case 1:
			pic = -2.747685;
			break;
			case 2:
			pic = -3.751104;
			break;
			case 3:
			pic = -6.050908;
			break;
			case 4:
			pic = -8.577765;
			break;
			case 5:
			pic = -10.40882;
			break;
			case 6:
			pic = -12.4596;
			break;
			case 7:
			pic = -14.49573;
			break;
			case 8:
			pic = -16.64173;
			break;
			case 9:
			pic = -18.95618;
			break;
			case 10:
			pic = -21.32595;
			break;
			default:
			pic = -2.747685;
			break;
		}
		double getPIC = pic;
		Vector3 temp = ((GameObject)Viewer.HashMap["CutBg"].GameObj).transform.localPosition;
		// Only y is replaced; x and z keep their current values.
		temp.y = (float)getPIC;
		((GameObject)Viewer.HashMap["CutBg"].GameObj).transform.localPosition = temp;
	}
}
