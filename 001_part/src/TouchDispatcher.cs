using UnityEngine;
using System;

/// <summary>
/// Reads the pointer for the 2D interface. On a press it casts the main camera's ray on each GUI
/// layer and presses the object hit there; on the release it lets go of it, over the object if the
/// ray still hits it, else outside. A GuiButton or GuiButtonWithEvent on the object passes the
/// press on as its rules say; an object with neither gets on_press, on_release and
/// on_release_outside itself. It lives on NotificationCenter.DefaultCenter()'s object.
/// </summary>
[Serializable]
public class TouchDispatcher : MonoBehaviour
{
	/// <summary>
	/// The GUI2D layers: 8, and 9 for what lies over it.
	/// </summary>
	private static readonly int[] GuiLayers = new int[] { 8 , 9 };

	private GameObject[] pressed = new GameObject[2];

	public virtual void Update() {
		if (Input.GetMouseButtonDown( 0 )) {
			for (int i = 0; i < GuiLayers.Length; i++) {
				this.pressed[i] = this.hit_object( GuiLayers[i] );
				if (this.pressed[i] != null) {
					this.press( this.pressed[i] , GuiLayers[i] );
				}
			}
		}
		if (Input.GetMouseButtonUp( 0 )) {
			for (int i = 0; i < GuiLayers.Length; i++) {
				// An object destroyed while held tests null and gets nothing.
				if (this.pressed[i] != null) {
					this.release( this.pressed[i] , this.hit_object( GuiLayers[i] ) == this.pressed[i] );
				}
				this.pressed[i] = null;
			}
		}
	}

	private GameObject hit_object( int _layer ) {
		Camera camera = Camera.main;
		RaycastHit hit;
		if (camera != null && Physics.Raycast( camera.ScreenPointToRay( Input.mousePosition ) , out hit , 300 , 1 << _layer )) {
			return hit.transform.gameObject;
		}
		return null;
	}

	private void press( GameObject _obj , int _layer ) {
		GuiButton button = (GuiButton)_obj.GetComponent( typeof(GuiButton) );
		GuiButtonWithEvent eventButton = (GuiButtonWithEvent)_obj.GetComponent( typeof(GuiButtonWithEvent) );
		if (button != null) {
			button.touch_press( _layer );
		}
		if (eventButton != null) {
			eventButton.touch_press();
		}
		if (button == null && eventButton == null) {
			_obj.SendMessage( "on_press" , null , SendMessageOptions.DontRequireReceiver );
		}
	}

	private void release( GameObject _obj , bool _over ) {
		GuiButton button = (GuiButton)_obj.GetComponent( typeof(GuiButton) );
		GuiButtonWithEvent eventButton = (GuiButtonWithEvent)_obj.GetComponent( typeof(GuiButtonWithEvent) );
		if (button != null) {
			button.touch_release( _over );
		}
		if (eventButton != null) {
			eventButton.touch_release( _over );
		}
		if (button == null && eventButton == null) {
			_obj.SendMessage( _over ? "on_release" : "on_release_outside" , null , SendMessageOptions.DontRequireReceiver );
		}
	}

}
