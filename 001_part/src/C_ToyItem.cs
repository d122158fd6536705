/*
 * Controls one toy slot. Build pairs an existing view with a new model object under a given
 * transform. Every other public method forwards to that model: drag-back, background, slot data,
 * name, sell state and the slot index. All of them need Build to have run first.
 */
using UnityEngine;
using System;

[Serializable]
public class C_ToyItem:ControlBase
{
	/// <summary>
	/// This field is null until Build runs. Each forwarding method dereferences it.
	/// </summary>
	private M_ToyItem model;
	
	public C_ToyItem()
	{
	}
	
	public virtual void SetDragBack(GameObject _dragBack)
	{
		// This reaches the drag control through the model's Viewer, which Build assigns from the
		// view's V_ToyItem component.
		model.Viewer.ButtonMove.set_drag_back(_dragBack);
	}
	
	public virtual void SetItemBg(bool _isLock)
	{
		model.SetItemBg(_isLock);
	}
	
	public virtual void SetItemData(System.Object _point,string _num,int _index,bool _canCompose)
	{
		model.SetItemData(_point,_num,_index,_canCompose);
	}
	
	public virtual void setName(string _name,bool _showSp)
	{
		model.setName(_name,_showSp);
	}
	
	public virtual void setSellBg(bool _bgActive,bool _selectActive)
	{
		model.setSellBg(_bgActive,_selectActive);
	}
	
	public virtual void SetEmptyMap ()
	{
		model.SetEmptyMap();
	}

	/// <summary>
	/// The index is read from the model rather than stored here, so it reflects whatever
	/// SetItemData last gave the model.
	/// </summary>
	public virtual int GetIndex()
	{
		return model.GetIndex();
	}

	public virtual bool getSellState()
	{
		return model.getSellState();
	}
	
	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentModel)
	{
		name = "M_ToyItem";
		viewer = _viewer;
		
		modeler = BuildModelChild("M_ToyItem", _parentModel);
		
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		
		model = modeler.GetComponent<M_ToyItem>();
		
		model.Viewer = viewer.GetComponent<V_ToyItem>();
		
		model.Msger = msger;
	}	
	
	private GameObject BuildModelChild(string _ModelName, Transform _parentObj)
    {

		GameObject modelChildObj = new GameObject("M_ToyItem");

        modelChildObj.AddComponent(_ModelName);

        modelChildObj.transform.parent = _parentObj;

        return modelChildObj;
    }
}
