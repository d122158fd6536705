/*
 * Makes one parent icon button fold and unfold a child menu. on_release plays a hide or show
 * animation on MenuParentObj, swaps the plus and arrow icons, and updates the shown flag only
 * after the clip ends. Notification handlers drive the same toggle, but only for buttons with
 * specific transform names. The ExpandSystem button remembers when line two hid it, so
 * menu_down_line2_show reopens only a menu that was closed that way. set_menu_parent_obj must run
 * before any toggle, because on_release animates MenuParentObj.
 */
#pragma warning disable 1591
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OnFatherIconButtonClicked : MonoBehaviour {
	private GameObject MenuParentObj;
	private bool MenuShow = true;
	/// <summary>
	/// Cleared when a toggle starts and set again after its animation finishes.
	/// </summary>
	private bool IsCanClick = true;
	
	private Renderer PlusIcon;
	private Renderer ArrawIcon;
	

	
	/// <summary>
	/// Read when the menu collapses; the shine turns on only if this is positive.
	/// </summary>
	private int ShineNum;
	private GameObject ShineObj;
	
	/// <summary>
	/// Set only when line two hides the ExpandSystem menu, and it limits menu_down_line2_show to
	/// undoing that hide.
	/// </summary>
	private bool WillShowAgain = false;
	
	public virtual void Awake (){
				
		ShineObj=this.transform.Find("ShineObj").gameObject;
		// The shine starts hidden, and menu_shine later controls it only for the
		// ExcitingActivities button.
		ShineObj.renderer.enabled=false;
		
		this.PlusIcon=(UnityEngine.MeshRenderer)this.transform.Find("PlusIcon").GetComponentInChildren(typeof(UnityEngine.MeshRenderer));
		this.ArrawIcon=(UnityEngine.MeshRenderer)this.transform.Find("ArrawIcon").GetComponentInChildren(typeof(UnityEngine.MeshRenderer));
	
		
		NotificationCenter.DefaultCenter().AddObserver (this, "exciting_activities_show_child");
		NotificationCenter.DefaultCenter().AddObserver (this, "expand_system_show_child");
		NotificationCenter.DefaultCenter().AddObserver (this, "menu_down_line2_hide");
		NotificationCenter.DefaultCenter().AddObserver (this, "menu_down_line2_show");
	}
	
	/// <summary>
	/// Toggles from the current MenuShow. When shown, it plays ChildMenuHide, hides the arrow,
	/// waits the clip length, then marks the menu hidden and shows the plus icon. When hidden, it
	/// does the reverse and turns the shine off.
	/// </summary>
	public virtual IEnumerator on_release (){
		
		IsCanClick=false;
		if(MenuShow){
			MenuParentObj.animation.Play("ChildMenuHide");
			ArrawIcon.renderer.enabled=false;
			// MenuShow changes only after the wait, so handlers that fire during the animation
			// still see the old state.
			yield return new WaitForSeconds(MenuParentObj.animation.GetClip("ChildMenuHide").length);
			MenuShow=false;
			IsCanClick=true;
			PlusIcon.renderer.enabled=true;
			if(ShineNum>0){
				menu_shine(true);
			}
		}else{
			MenuParentObj.animation.Play("ChildMenuShow");
			PlusIcon.renderer.enabled=false;
			yield return new WaitForSeconds(MenuParentObj.animation.GetClip("ChildMenuShow").length);
			MenuShow=true;
			IsCanClick=true;
			ArrawIcon.renderer.enabled=true;
			menu_shine(false);
		}
	}
	
	public virtual void  set_menu_parent_obj ( GameObject menuParentObj  ){
		MenuParentObj=menuParentObj; 
		// Assumes the child menu is visible when the parent is assigned.
		MenuShow=true;
	}
	public virtual void  exciting_activities_show_child (){
		if(this.transform.name=="Game_menu_up_ExcitingActivities"  && !MenuShow){
			StartCoroutine(on_release());
		}
	}
	
	public virtual void  expand_system_show_child (){
		if(this.transform.name=="Game_menu_h_ExpandSystem" && !MenuShow){
			StartCoroutine(on_release());
		}
	}
	
	
	private void menu_shine (bool _shine){
		// Only the ExcitingActivities button has a visible shine; for other buttons the call does
		// nothing.
		if(this.transform.name=="Game_menu_up_ExcitingActivities" ){
			ShineObj.renderer.enabled=_shine;
		}
	}
	
	public virtual void  menu_down_line2_hide (){
		if(this.transform.name=="Game_menu_h_ExpandSystem" && MenuShow){
			WillShowAgain=true;
			StartCoroutine(on_release());
		}
	}
	public virtual void  menu_down_line2_show (){
		// All three conditions must hold. If the user reopened the menu after line two hid it,
		// MenuShow is true and nothing happens, and WillShowAgain stays set.
		if(this.transform.name=="Game_menu_h_ExpandSystem" && WillShowAgain && !MenuShow){
			WillShowAgain=false;
			StartCoroutine(on_release());
		}
	}

	public virtual void  Main (){
	}
}
#pragma warning restore 1591
