using UnityEngine;
using System;

/// <summary>
/// A 2D button that tells its observers, each time with its own GameObject as data: "on_press",
/// then "on_release" when let go over it or "on_release_outside" when let go elsewhere. The touch
/// dispatcher presses it; it reacts only while ClickLayer.NowClickLayer equals MyClickLayer,
/// IsCanClick is set and nothing is loading.
/// </summary>
[Serializable]
public class GuiButtonWithEvent : NotificationCenter
{
	/// <summary>
	/// Switches every such button off, e.g. while a draw animation plays.
	/// </summary>
	public static bool IsLoading = false;

	public int MyClickLayer = 0;

	public bool IsCanClick = true;

	/// <summary>
	/// Drag scripts on the button turn this off until they have judged a press.
	/// </summary>
	public bool IsCanDrag = true;

	private bool IsPressed = false;

	/// <summary>
	/// Set on a button that a drag script carries (ButtonMove, BattleArrayHeadButtonMove): while it
	/// may be dragged it follows the pointer, and the script puts it back on release.
	/// </summary>
	public bool MoveOnDrag = false;

	private Vector3 pointer;

	public override void Update() {
		Camera camera = Camera.main;
		if (this.MoveOnDrag && this.is_can_drag() && camera != null) {
			this.transform.position += camera.ScreenToWorldPoint( Input.mousePosition ) - camera.ScreenToWorldPoint( this.pointer );
		}
		this.pointer = Input.mousePosition;
	}

	public override void Awake() {
		// The touch dispatcher lives on the default hub's object.
		NotificationCenter.DefaultCenter();
	}

	/// <summary>
	/// True while the button is held down and dragging is allowed.
	/// </summary>
	public virtual bool is_can_drag() {
		return this.IsCanDrag && this.IsPressed;
	}

	public virtual void touch_press() {
		if (!this.can_click()) {
			return;
		}
		this.IsPressed = true;
		this.PostNotification( this , "on_press" , this.gameObject );
	}

	/// <summary>
	/// A release counts only after this button's own press.
	/// </summary>
	public virtual void touch_release( bool _over ) {
		bool wasPressed = this.IsPressed;
		this.IsPressed = false;
		if (wasPressed && this.can_click()) {
			this.PostNotification( this , _over ? "on_release" : "on_release_outside" , this.gameObject );
		}
	}

	private bool can_click() {
		return ClickLayer.NowClickLayer == this.MyClickLayer && this.IsCanClick && !IsLoading;
	}

}
