/*
 * Controls a row of five hero head buttons plus a battle-array button. The selection-init
 * notification fills each slot with a head image or a lock icon and records which slots are
 * locked. A click on an unlocked slot broadcasts people_property_headmap_clicked with its index
 * and highlights it. A click on a locked slot, or on the battle-array button, posts two
 * main_on_event records: one shows the line-up menu and one hides this panel. It then resets the
 * click layer to 0. Exactly one slot's select background is shown after any highlight.
 */
using System;
using haxe.lang;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_PeoplePropertyIconContainer : MonoBehaviour{

	public V_PeoplePropertyIconContainer Viewer;
	public NotificationCenter Msger;
	private TinyUI UI;
	private int clickLayer;
	/// <summary>
	/// One flag per slot. Only on_HxPeoplePropertySelectInit sets flags to true, and none is reset,
	/// so a slot that is locked once stays locked for this component's life.
	/// </summary>
	private bool[] isLocked;
	
	public M_PeoplePropertyIconContainer() {
		
		UI = TinyUI.Instance();
		// The click layer given to each unlocked head button.
		this.clickLayer = 1;
		this.isLocked = new bool[5];
		
	}
	
	public virtual void Init() {
		 
		// All six buttons share one handler, which tells them apart by comparing the notification
		// data with each button's gameObject.
		Viewer.HeroButton[0].Btn.AddObserver(this,"on_release");
		Viewer.HeroButton[1].Btn.AddObserver(this,"on_release");
		Viewer.HeroButton[2].Btn.AddObserver(this,"on_release");
		Viewer.HeroButton[3].Btn.AddObserver(this,"on_release");
		Viewer.HeroButton[4].Btn.AddObserver(this,"on_release");
		
		Viewer.BattleArrayBtn.AddObserver(this,"on_release");
			
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxPeoplePropertySelectInit");
		
		Msger.AddObserver(this,"on_IconButtonSelect");
		
	}
	
	/// <summary>
	/// Finds the clicked button by gameObject. Example: data equal to HeroButton[2]'s object with
	/// isLocked[2] false posts index 2 and highlights slot 2. If isLocked[2] is true, it goes to
	/// the line-up menu instead. Data matching no button does nothing.
	/// </summary>
	public virtual void on_release(Notification e) {
		
		var d = e.data;
		
		
		if(RuntimeServices.EqualityOperator(d,Viewer.HeroButton[0].Btn.gameObject)) {
			
			if(this.isLocked[0]) this.BattleArrayBtn();
			else {
				NotificationCenter.DefaultCenter().PostNotification(this,"people_property_headmap_clicked",0);
		 		this.IconButtonClick(0);
			}
		}
		else  	if(RuntimeServices.EqualityOperator(d,Viewer.HeroButton[1].Btn.gameObject)) {
			if(this.isLocked[1]) this.BattleArrayBtn();
			else {
				NotificationCenter.DefaultCenter().PostNotification(this,"people_property_headmap_clicked",1);
		 		this.IconButtonClick(1);
			}
		}
		else 	if(RuntimeServices.EqualityOperator(d,Viewer.HeroButton[2].Btn.gameObject)) {
			if(this.isLocked[2]) this.BattleArrayBtn();
			else {
				NotificationCenter.DefaultCenter().PostNotification(this,"people_property_headmap_clicked",2);
		 		this.IconButtonClick(2);
			}
		}
		else 	if(RuntimeServices.EqualityOperator(d,Viewer.HeroButton[3].Btn.gameObject)) {
			if(this.isLocked[3]) this.BattleArrayBtn();
			else {
				NotificationCenter.DefaultCenter().PostNotification(this,"people_property_headmap_clicked",3);
				this.IconButtonClick(3);
			}
		}
		else 	if(RuntimeServices.EqualityOperator(d,Viewer.HeroButton[4].Btn.gameObject)) {
			if(this.isLocked[4]) this.BattleArrayBtn();
			else {
				NotificationCenter.DefaultCenter().PostNotification(this,"people_property_headmap_clicked",4);
				this.IconButtonClick(4);
			}
		}
		else if(RuntimeServices.EqualityOperator(d,Viewer.BattleArrayBtn.gameObject)) {
			this.BattleArrayBtn();
		}

	}
	
	/// <summary>
	/// Reads EventParam.Info, one entry per slot, and EventParam.SelectedIndex. Info may hold at
	/// most as many entries as HeroButton, because entry i drives button i.
	/// </summary>
	public virtual void on_HxPeoplePropertySelectInit(Notification e) {
		var d = e.data;
		var eventParam = Reflect.@field(d,"EventParam");
		var Info = Reflect.@field(eventParam,"Info"); //info
		var SelectedIndex = RuntimeServices.UnboxInt32(Reflect.@field(eventParam,"SelectedIndex"));
		var Len = HxArray.getLength(RuntimeServices.Coerce(Info, typeof(Array)) as Array);
		
		for(int i = 0; i < Len; i ++) {
			var TInfo = RuntimeServices.Coerce(Info, typeof(Array)) as Array;
			var Item = HxArray.getChildByIndex(TInfo,i);
			
			var IsBlank = Reflect.@field(Item,"IsBlank");
			
			
			if(!RuntimeServices.ToBool(IsBlank)) {
			
				var HeadMapX = Reflect.@field(Item,"HeadMapX");
		
				var HeadMapY = Reflect.@field(Item,"HeadMapY");
		
				// Non-blank slots get the head image at HeadMapX and HeadMapY, the panel's click
				// layer, and a hidden lock icon.
				this.UI.SetObjMesh(Viewer.HeroButton[i].HeadBmpObj,
						RuntimeServices.UnboxInt32(HeadMapX),
						RuntimeServices.UnboxInt32(HeadMapY)
				);
				
				Viewer.HeroButton[i].Btn.MyClickLayer = this.clickLayer;
				
				Viewer.HeroButton[i].LockBmpObj.renderer.enabled = false;
			} else {
				Viewer.HeroButton[i].HeadBmpObj.renderer.enabled = false;
				Viewer.HeroButton[i].LockBmpObj.renderer.enabled = true;
				isLocked[i] = true;
			}
		}
		// SelectedIndex counts from 1, so SelectedIndex 1 posts and highlights slot 0. This
		// happens whether or not that slot is locked.
		NotificationCenter.DefaultCenter().PostNotification(this,"people_property_headmap_clicked",SelectedIndex - 1);
		this.IconButtonClick(SelectedIndex - 1);
		
	}
	
	/// <summary>
	/// Turns off all five select backgrounds, then turns on the one at num. num must be 0 to 4.
	/// </summary>
	private void IconButtonClick(int num) {
				
		for(int i = 0 ; i < 5; i ++)
			Viewer.HeroButton[i].SelectBgObj.renderer.enabled = false;
		
		Viewer.HeroButton[num].SelectBgObj.renderer.enabled = true;
		
	}
	
	/// <summary>
	/// Lets other components set the highlight by posting a plain slot index on Msger.
	/// </summary>
	public virtual void on_IconButtonSelect(Notification e) {
        var num = RuntimeServices.UnboxInt32(e.data);
		this.IconButtonClick(num);
		
	}
	
	/// <summary>
	/// Posts two event records on the default center: the first shows the Menu node from
	/// UIMenuLineUp, the second hides the PeopleProperty node.
	/// </summary>
	public virtual void BattleArrayBtn() {
		var sendNotifyMain = new DynamicObject();
		Reflect.setField(sendNotifyMain,"EventType","click");
		Reflect.setField(sendNotifyMain,"EventNode","Menu");
		Reflect.setField(sendNotifyMain,"EventThingsName","Show");
		Reflect.setField(sendNotifyMain,"EventParam",null);
		Reflect.setField(sendNotifyMain,"EventFrom","UIMenuLineUp");
		
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",sendNotifyMain);
		
		var sendNotifyPeople = new DynamicObject();
		Reflect.setField(sendNotifyPeople,"EventType","click");
		Reflect.setField(sendNotifyPeople,"EventNode","PeopleProperty");
		Reflect.setField(sendNotifyPeople,"EventFrom","UIPeoplePropertyHide");
		Reflect.setField(sendNotifyPeople,"EventThingsName","Hide");
		Reflect.setField(sendNotifyPeople,"EventParam",null);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",sendNotifyPeople);
		
		// Sets the global click layer to 0 after leaving the panel.
		ClickLayer.NowClickLayer = 0;
		
	}
}
