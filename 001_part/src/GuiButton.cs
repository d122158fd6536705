using UnityEngine;
using System;

/// <summary>
/// A 2D button without observers: it sends on_press, then on_release (let go over it) or
/// on_release_outside (let go elsewhere), with no argument, to the scripts on its own GameObject.
/// The touch dispatcher presses it when its ray on layer GUI2D hits it; it reacts only while
/// ClickLayer.NowClickLayer equals MyClickLayer and IsCanClick is set.
/// </summary>
[Serializable]
public class GuiButton : MonoBehaviour
{
	/// <summary>
	/// The physics layer this button is hit on, the same as its object's layer: 8, or 9 for what
	/// lies over it.
	/// </summary>
	public int GUI2D = 8;

	public int MyClickLayer = 0;

	public bool IsCanClick = true;

	/// <summary>
	/// Drag scripts on the button, and buttons dragged over a page, turn this off while they
	/// judge or drag.
	/// </summary>
	public bool IsCanDrag = true;

	private bool IsPressed = false;

	/// <summary>
	/// Set on a button that a drag script carries (ButtonMove, BattleArrayHeadButtonMove): while it
	/// may be dragged it follows the pointer, and the script puts it back on release.
	/// </summary>
	public bool MoveOnDrag = false;

	private Vector3 pointer;

	public virtual void Update() {
		Camera camera = Camera.main;
		if (this.MoveOnDrag && this.is_can_drag() && camera != null) {
			this.transform.position += camera.ScreenToWorldPoint( Input.mousePosition ) - camera.ScreenToWorldPoint( this.pointer );
		}
		this.pointer = Input.mousePosition;
	}

	public virtual void Awake() {
		// The touch dispatcher lives on the default hub's object.
		NotificationCenter.DefaultCenter();
	}

	/// <summary>
	/// True while the button is held down and dragging is allowed.
	/// </summary>
	public virtual bool is_can_drag() {
		return this.IsCanDrag && this.IsPressed;
	}

	public virtual void touch_press( int _layer ) {
		if (_layer != this.GUI2D || !this.can_click()) {
			return;
		}
		this.IsPressed = true;
		this.SendMessage( "on_press" , null , SendMessageOptions.DontRequireReceiver );
	}

	/// <summary>
	/// A release counts only after this button's own press.
	/// </summary>
	public virtual void touch_release( bool _over ) {
		bool wasPressed = this.IsPressed;
		this.IsPressed = false;
		if (wasPressed && this.can_click()) {
			this.SendMessage( _over ? "on_release" : "on_release_outside" , null , SendMessageOptions.DontRequireReceiver );
		}
	}

	private bool can_click() {
		return ClickLayer.NowClickLayer == this.MyClickLayer && this.IsCanClick;
	}

}
