/*
 * Builds a scrollable list of skill items once, from the array in an event. Items are stacked
 * upward from a start point, and the slip and scroll bar are sized to fit. Later calls, SetHide
 * and the button only move the viewer on or off screen.
 */
using System;
using haxe.lang;

using Boo.Lang;
using UnityEngine;


[System.Serializable]
public class M_GatherSkillExplain : MonoBehaviour
{
	
	public V_GatherSkillExplain Viewer;
	public NotificationCenter Msger;
	
	private Slip _slip; // 滚动条信息	
	
	private Transform StartPoint;
	
	private Transform SlipEndtPoint;
	
	private GameObject SlipScrollBar;
	
	/// <summary>
	/// Vertical gap between stacked items; it is added to a world position.
	/// </summary>
	private float EachTipDis = 0.8f;
	
	private System.Collections.ArrayList SkillArr = new System.Collections.ArrayList();
	private bool HasInit;
	
	#region 初始化的东西 ==> init()
	private void init()
	{
		// Runs only once, guarded by HasInit in Deal_Explain_info.
		_slip = (Slip)Viewer.GatherHero_SkillExplain_Slip_Bg.GetComponent(typeof(Slip));
		SlipScrollBar = Viewer.SlipScrollBar.gameObject;
		StartPoint = Viewer.GatherHero_SkillExplain_StartPoint;
		SlipEndtPoint = Viewer.GatherHero_SkillExplain_EndPoint;
		Viewer.HashMap["Btn"].Button.AddObserver(this, "on_release");
	}
	
	/// <summary>
	/// 注销
	/// </summary>
	public virtual void M_Destroy()
	{
		// Destroys every item that Deal_Explain_info built and empties the list.
		for (int i = 0; i < this.SkillArr.Count; i++)
		{
			C_GatherSkillItem gatherSkillItem = (this.SkillArr[i] as C_GatherSkillItem);
			gatherSkillItem.Destroy();
		}
		this.SkillArr.Clear();
	}
	
	#endregion

	#region 隐藏事件 ==>  SetHide

	public virtual void SetHide(bool isHide)
	{
		if (isHide)
		{
			Viewer.transform.localPosition = new Vector3(-1000, -1000, -1000);
		}
		else
		{
			Viewer.transform.localPosition = new Vector3(0, 0, 0);
		}
	}
	#endregion
	
	#region 技能面板的数据处理 ==>  Deal_Explain_info	
	
	public virtual void Deal_Explain_info(Notification _data)
	{
		// After the first build, later calls only show the panel again; the list is not rebuilt.
		if (this.HasInit)
		{
			Viewer.transform.localPosition = new Vector3(0, 0, 0);
			return ;
		}
		this.init();
		this.HasInit = true;
		object obj = Reflect.field(_data.data, "EventParam");
		object arr = obj;
		
		if(!(obj is Array)){
			arr = Boo.Lang.Runtime.RuntimeServices.Coerce(arr, typeof(Array));
		}
		int displayNum = HxArray.getLength((Array)arr);
		_slip.reset_page_pos();
		float UpCount = 0;
		Vector3 NormalV3Info = StartPoint.transform.position;
		for (int i = 0; i < displayNum; i++)
		{
			object dataobj = HxArray.getChildByIndex((Array)arr, i);

			if(!(dataobj is DynamicObject)){
				dataobj = Boo.Lang.Runtime.RuntimeServices.Coerce(dataobj, typeof(DynamicObject));
			}
			
			DynamicObject data = (DynamicObject) dataobj;
			
			C_GatherSkillItem gatherSkillItem = new C_GatherSkillItem();
			
			gatherSkillItem.Build(this.Msger, Viewer.GatherHero_SkillExplain_Slip_Obj);
			gatherSkillItem.Set_Item_Info(NormalV3Info, data);
			// For example, 3 skills sit at y offsets 0, 0.8 and 1.6, giving UpCount 2.4.
			NormalV3Info.y += this.EachTipDis;
			UpCount += this.EachTipDis;
			this.SkillArr.Add(gatherSkillItem);
		}
		// The end edge is the stack height plus 0.4, which is 2.8 for three items.
		_slip.set_end_edge_pos_dis(new Vector3(0, UpCount + 0.4f, 0));
		object[] initInfo = new object[3];
		initInfo[0] = UpCount;
		// The visible height is the distance between the start and end points.
		initInfo[1] = Mathf.Abs(SlipEndtPoint.transform.position.y - StartPoint.transform.position.y);
		initInfo[2] = 1;
		SlipScrollBar.SendMessage("scroll_bar_init", initInfo);
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "GatherHero_SkillExplain_List_Show_Area");
	}
	#endregion

	private void on_release(Notification e)
	{
		// Hides the panel the same way SetHide(true) does; the items are kept.
		Viewer.transform.localPosition = new Vector3(-1000, -1000, -1000);
	}
}
