/*
 * Wraps an existing chat item view. Build takes the view object, builds a model and gives it the
 * view's V_ChatPage_Item component and a messenger.
 */
using UnityEngine;
using haxe.lang;

public class C_ChatPage_Item : ControlBase
{
	public  C_ChatPage_Item():base(){
		
	}
	
	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer)
	{
		name = "M_ChatPage_Item";
		viewer = _viewer;
		modeler = BuildModel("M_ChatPage_Item");
		var msger = BuildMsger(_perDefinedMsger);		
		var model = modeler.GetComponent<M_ChatPage_Item>();
		model.Viewer = viewer.GetComponent<V_ChatPage_Item>();
		model.Msger = msger;
	}
}
