using System;
using System.Collections;
using UnityEngine;
using haxe.lang;

/// <summary>
/// The wing list page of the wing screen (the view on M_Wing's "wing_wing": WingItem, the entry
/// copied for each wing; WingList, where the entries go; WingSlip, the list's Slip; wing_stars, the
/// upgrade stars). It takes the logic's wings (on_HxWing_wing_disp Init, {zhujueType, module,
/// Wings: [{Id, Name, Point{X,Y}, Level, Conditions, State, module, CurrentAttr, NextAttr, Exp,
/// NextExp}]}), passes the hero model on to M_Wing, fills one entry per wing and selects the one
/// selected before (else the first); a selected wing (set_selectId from an entry, or
/// send_info_to_Upgrade from the upgrade page) goes to the upgrade page and its stars.
/// </summary>
[Serializable]
public class M_WingWing : MonoBehaviour
{
	public V_Wing Viewer;
	public NotificationCenter Msger;

	/// <summary>
	/// The distance between two entries, downward.
	/// </summary>
	private float ItemStep = 1.2f;

	private ArrayList items = new ArrayList();
	private ArrayList itemViews = new ArrayList();
	private object wings;
	private string selectedId;
	private C_WingUpgradeStars c_stars;

	public virtual void Start()
	{
		Viewer.HashMap["WingItem"].GameObj.SetActive(false);
		c_stars = new C_WingUpgradeStars();
		c_stars.Build(Msger, Viewer.HashMap["wing_stars"].GameObj, transform);
		Msger.AddObserver(this, "set_selectId");
		Msger.AddObserver(this, "send_info_to_Upgrade");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxWing_wing_disp");
	}

	public virtual void on_HxWing_wing_disp(Notification e)
	{
		object param = Reflect.field(e.data, "EventParam");
		if (Msger != NotificationCenter.DefaultCenter())
		{
			Msger.PostNotification(this, "on_HxWing_wing_disp", param);
		}
		wings = Reflect.field(param, "Wings");
		int num = HxArray.getLength((Array)wings);
		GameObject template = Viewer.HashMap["WingItem"].GameObj;
		Slip slip = (Slip)Viewer.HashMap["WingSlip"].GameObj.GetComponent(typeof(Slip));
		for (int i = items.Count; i < num; i++)
		{
			GameObject view = (GameObject)UnityEngine.Object.Instantiate(template);
			view.transform.parent = Viewer.HashMap["WingList"].GameObj.transform;
			view.transform.localPosition = template.transform.localPosition - new Vector3(0f, i * ItemStep, 0f);
			view.name = "WingItem" + i;
			view.SetActive(true);
			C_WingHuaBanItme item = new C_WingHuaBanItme();
			item.Build(Msger, view, transform);
			item.SetSlipBack(slip);
			items.Add(item);
			itemViews.Add(view);
		}
		int selected = 0;
		for (int i = 0; i < items.Count; i++)
		{
			((GameObject)itemViews[i]).SetActive(i < num);
			if (i < num)
			{
				DynamicObject wing = (DynamicObject)HxArray.getChildByIndex((Array)wings, i);
				((C_WingHuaBanItme)items[i]).SetArrObj(wing);
				if (Std.@string(Reflect.field(wing, "Id")) == selectedId)
				{
					selected = i;
				}
			}
		}
		slip.reset_page_pos();
		slip.set_end_edge_pos_dis(new Vector3(0f, num * ItemStep, 0f));
		if (num > 0)
		{
			// One frame on, so that entries made just now listen: the entry then reports its id.
			StartCoroutine(Msger.AsynPostNotification(this, "WingHuaBanItme_Wingselected", itemViews[selected]));
		}
	}

	public virtual void set_selectId(Notification e)
	{
		selectedId = Std.@string(e.data);
		show_wing(selectedId);
	}

	public virtual void send_info_to_Upgrade(Notification e)
	{
		show_wing(Std.@string(e.data));
	}

	private void show_wing(string _id)
	{
		int num = wings == null ? 0 : HxArray.getLength((Array)wings);
		for (int i = 0; i < num; i++)
		{
			object wing = HxArray.getChildByIndex((Array)wings, i);
			if (Std.@string(Reflect.field(wing, "Id")) == _id)
			{
				Msger.PostNotification(this, "receice_info_from_wingWing", wing);
				Msger.PostNotification(this, "set_currentRate", wing);
				return;
			}
		}
	}
}
