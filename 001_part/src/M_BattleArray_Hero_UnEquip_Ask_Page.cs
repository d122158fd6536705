/*
 * Runs the unequip confirmation popup. Init stores the request record and routes all three buttons
 * to on_release, which tells them apart by the sending GameObject. The tick box only flips
 * isChecked. Cancel and Confirm post on_EquipTips to Msger carrying the original record. For
 * Confirm, the reply Type is the record's Type prefixed with "NeverTips" when the box is ticked
 * and "Once" when it is not; with Type "X", that gives "NeverTipsX" or "OnceX".
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class M_BattleArray_Hero_UnEquip_Ask_Page : MonoBehaviour
{
	public V_BattleArray_Hero_UnEquip_Ask_Page Viewer;
	public NotificationCenter Msger;
	private bool isChecked;
	private DynamicObject data;
	
	public M_BattleArray_Hero_UnEquip_Ask_Page() 
		: base()
	{
		// Starts ticked, so the viewer's Ticker object should start visible.
		this.isChecked = true;
	}
	
	public virtual void Init(DynamicObject _ev)
	{
		this.Viewer.TickerBtn.AddObserver(this, "on_release");
		this.Viewer.CancelBtn.AddObserver(this, "on_release");
		this.Viewer.ConfirmBtn.AddObserver(this, "on_release");
		this.data = _ev;
	}
	
	public virtual void on_release(Notification e)
	{
		object src = e.data;
		DynamicObject apart = new DynamicObject();
		if (RuntimeServices.EqualityOperator(src, this.Viewer.TickerBtn.gameObject)) {
			this.TickerCheck();
		}
		else {
			if (RuntimeServices.EqualityOperator(src, this.Viewer.CancelBtn.gameObject)) {
				Reflect.setField(apart, "Type", "Close");
			}
			else {
				if (RuntimeServices.EqualityOperator(src, this.Viewer.ConfirmBtn.gameObject)) {
					object typeObj = Reflect.field(this.data, "Type");
					if (!(typeObj is string)) {
						typeObj = RuntimeServices.Coerce(typeObj, typeof(string));
					}
					string type = (string)typeObj;
					if (this.isChecked) {
						Reflect.setField(apart, "Type", "NeverTips" + type);
					}
					else {
						Reflect.setField(apart, "Type", "Once" + type);
					}
				}
			}
			Reflect.setField(apart, "Data", this.data);
			this.Msger.PostNotification(this, "on_EquipTips", apart);
		}
	}
	
	public virtual void TickerCheck()
	{
		// The new visibility is the negation of the old flag, so after each toggle Ticker is shown
		// exactly when isChecked is true.
		this.Viewer.Ticker.SetActive(!this.isChecked);
		this.isChecked = !this.isChecked;
	}
}
