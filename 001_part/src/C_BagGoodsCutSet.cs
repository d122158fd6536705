/*
 * Wraps M_BagGoodsCutSet around a view object the caller already holds. Build takes that view,
 * creates a model object under _parentObj, and gives the model the view's V_BagGoodsCutSet
 * component and a messenger built from the passed one. Every other public method forwards straight
 * to _model, so Build must run before any of them. Destroy and SetViewerActive call the model
 * first and then the base class.
 */
using UnityEngine;
using haxe.lang;

public class C_BagGoodsCutSet : ControlBase
{
	M_BagGoodsCutSet _model;
	
	public  C_BagGoodsCutSet():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj)
	{
		viewer = _viewer;
		name = "M_BagGoodsCutSet";
		modeler = BuildModelChild("M_BagGoodsCutSet", _parentObj);
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BagGoodsCutSet>();
		_model.Viewer = viewer.GetComponent<V_BagGoodsCutSet>();
		_model.Msger = msger;
	}
	
	/// <summary>
	/// The GameObject gets a fixed name, but the component is added by the type name in _ModelName,
	/// so the two match only while Build passes "M_BagGoodsCutSet". The new object is parented to
	/// _parentObj.
	/// </summary>
	GameObject  BuildModelChild (string _ModelName, Transform _parentObj)
	{
		var _model = new GameObject ("M_BagGoodsCutSet");
		_model.AddComponent (_ModelName);
		_model.transform.parent = _parentObj;
		return _model;
	}

 	public virtual void  SetSellNUmCan (int _num)
	{
		_model.SetSellNUmCan(_num);
	}
	
 	public virtual int  GetSellNUmCan ()
	{
		return _model.GetSellNUmCan();
	}
	
 	public virtual void  SetPageNum ()
	{
		_model.SetPageNum();
	}
	
 	public virtual void  SetALLGoodsSell (int num, string name_s, bool flag, string name_p)
	{
		_model.SetALLGoodsSell(num,name_s,flag,name_p);
	}
	
 	public virtual void  SetALLGoods (int num, DynamicObject _v, DynamicObject null_v, bool flag, bool IsUnLock)
	{
		_model.SetALLGoods(num, _v, null_v, flag, IsUnLock);
	}
	
 	public virtual void  BagFrameAcceptALLGoodsSell (int start_pos, string name_s, bool flag, string name_p)
	{
		_model.BagFrameAcceptALLGoodsSell(start_pos, name_s, flag, name_p);
	}
	
 	public virtual void  SetOnSell (bool _flag)
	{
		_model.SetOnSell(_flag);
	}
	
 	public virtual void  BagFrameAcceptSelect (DynamicObject _v)
	{
		_model.BagFrameAcceptSelect(_v);
	}
	
	public override void  Destroy ()
	{
		_model.Destroy();
		base.Destroy();
	}
	
	public override void  SetViewerActive (bool _active)
	{
		_model.SetViewerActive(_active);
		base.SetViewerActive(_active);
	}
}
