/*
 * Builds the boat slaver screen and links its model. It hides the view by moving it far away and
 * shows it by moving it back to its parent's origin, rather than changing whether it is active.
 */
using UnityEngine;

public class C_BoatSlaver : ControlBase
{
	M_BoatSlaver _model;
	
	public  C_BoatSlaver():base(){
		
	}
	
	public override void Build (NotificationCenter _perDefinedMsger)
	{
		//设置名称
		name = "M_BoatSlaver";
		//构建显示，把view构建出来
		viewer = BuildView("V_BoatSlaver",6);
		//把model构建出来
		modeler = BuildModel("M_BoatSlaver");
		//把消息机制构建出来
		var msger = BuildMsger(_perDefinedMsger);
		//把model的Viewier和Msger 赋值
		_model = modeler.GetComponent<M_BoatSlaver>();
		_model.Viewer = viewer.GetComponent<V_BoatSlaver>();
		_model.Msger = msger;
	}
	//该组件遮罩层的隐藏
	public virtual void  SetHideViewer ()
	{
		// The view stays active; only its local position moves to -10000 on every axis.
		viewer.transform.localPosition = new Vector3 (-10000, -10000, -10000);
	}
	
	public virtual void  SetShowViewer ()
	{
		viewer.transform.localPosition = new Vector3 (0, 0, 0);
	}
	
	public override void  Destroy ()
	{
		_model.M_Destroy();
		base.Destroy();
	}
}
