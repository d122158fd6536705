/*
 * Wraps one discount store entry: the view object comes from the caller, while the model is
 * created here as a child of the given transform and filled with the entry's index and data.
 * Destroy removes both objects, including the view the caller passed in.
 */
using System;
using haxe.lang;

[System.Serializable]
public class C_DiscountStoreItem : ControlBase
{
	private M_DiscountStoreItem _model;

	public C_DiscountStoreItem()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _view, UnityEngine.Transform parentObj, int _index, DynamicObject p)
	{
		viewer = _view;
		modeler = BuildModelChild("M_DiscountStoreItem", parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_DiscountStoreItem>();
		// The model is given the V_DiscountStore component found on the supplied view object.
		_model.Viewer = viewer.GetComponent<V_DiscountStore>();
		_model.Msger = msger;
		_model.Set_Item_Data(_index, p);
	}

	public virtual UnityEngine.GameObject BuildModelChild(string _ModelName, UnityEngine.Transform parentObj)
	{
		// The object is always named M_DiscountStoreItem, whatever _ModelName is; only the added
		// component follows _ModelName.
		UnityEngine.GameObject gameObject = new UnityEngine.GameObject("M_DiscountStoreItem");
		gameObject.AddComponent(_ModelName);
		gameObject.transform.parent = parentObj;
		return gameObject;
	}

	public override void Destroy()
	{
		UnityEngine.Object.Destroy(modeler);
		UnityEngine.Object.Destroy(viewer);
	}
}
