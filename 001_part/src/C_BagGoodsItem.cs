/*
 * Sets up one bag goods item around a view object the caller passes in. Build adds a model object
 * under the parent and hands the model the view's V_BagGoodsItem component plus a messenger
 * derived from the passed one. The remaining methods only forward to M_BagGoodsItem, so they need
 * Build to have run first. GetItemIndex returns whatever the model reports.
 */
using UnityEngine;
using haxe.lang;

public class C_BagGoodsItem : ControlBase
{
	M_BagGoodsItem _model;
	
	public  C_BagGoodsItem():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj)
	{
		viewer = _viewer;
		name = "M_BagGoodsItem";
		modeler = BuildModelChild("M_BagGoodsItem", _parentObj);
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BagGoodsItem>();
		_model.Viewer = viewer.GetComponent<V_BagGoodsItem>();		
		_model.Msger = msger;
	}
	
	
	/// <summary>
	/// The GameObject name is fixed, while the component type comes from _ModelName. Build passes
	/// the same text for both.
	/// </summary>
	GameObject  BuildModelChild (string _ModelName, Transform _parentObj)
	{
		var _model = new GameObject ("M_BagGoodsItem");
		_model.AddComponent (_ModelName);
		_model.transform.parent = _parentObj;
		return _model;
	}
    public virtual void  SetDragBack (GameObject _dragBack)
    {
        _model.SetDragBack(_dragBack);
    }
	
 	public virtual void  SetALLGoods (int num, DynamicObject _v, DynamicObject null_v, bool flag, bool IsUnLock)
	{
		_model.SetALLGoods(num, _v, null_v, flag, IsUnLock);
	}
	
 	public virtual void  SetALLGoodsSell (int num, string name_s, bool flag, string name_p)
	{
		_model.SetALLGoodsSell(num,name_s,flag,name_p);
	}
	
 	public virtual void  setClickEnable (bool _flag)
	{
		_model.setClickEnable(_flag);
	}
	
 	public virtual int  GetItemIndex ()
	{
		return _model.GetItemIndex();
	}
	
 	public virtual void  SetBagItemCanDragobj (GameObject _dragObj, The_2D_Tile_Sprite_MeshUV _spriteMeshUV)
	{
		_model.SetBagItemCanDragobj(_dragObj, _spriteMeshUV);
	}
}
