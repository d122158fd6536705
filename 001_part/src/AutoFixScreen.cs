/*
 * Pins this object's world position to one of nine screen anchors as seen through a chosen camera.
 * The camera is resolved from cam, then from a GameObject named camName, then from Camera.main.
 * The anchor's pixel point is converted back into world space at the object's own depth.
 * Positioning runs at Start and again through onAutoFixCamera, which Awake registers with the
 * default NotificationCenter.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using Reflect = Reflect_ComponentLib_;
using UnityScript.Lang;

[Serializable]
public class AutoFixScreen : MonoBehaviour {

	public Camera cam;

	public string camName;

	/// <summary>
	/// When false, set_location does nothing, and only set_location_autoIsFalse moves the object.
	/// </summary>
	public bool isAutoLocation;

	public Locations ScreenLocation;

	public AutoFixScreen() {
		this.isAutoLocation = true;
		this.ScreenLocation = Locations.LeftTop;
	}

	public virtual void Awake() {
		NotificationCenter.DefaultCenter().AddObserver( (object)(this), ("onAutoFixCamera") );
	}

	public virtual void Start() {
		// Null is passed because the handler never reads its notification argument.
		this.onAutoFixCamera( null );
	}

	public virtual void onAutoFixCamera( Notification e ) {
		// A cam that is already assigned is kept. A camName that finds no object falls back to
		// Camera.main, as an empty camName does.
		if (cam == null) {
			if (this.camName != string.Empty) {
				GameObject find_cam_obj = GameObject.Find( this.camName );
				if (find_cam_obj == null) {
					this.cam = Camera.main;
				}
				else {
					this.cam = find_cam_obj.GetComponent( typeof(Camera) ) as Camera;
				}
			}
			else {
				this.cam = Camera.main;
			}
		}
		this.set_location();
	}

	public virtual void set_location() {
		if (this.isAutoLocation) {
			switch (this.ScreenLocation){
				case Locations.LeftTop:
					this.change_obj_location( new Vector2( 0 , Screen.height ) );
					break;
				case Locations.CenterTop:
					// Screen.width and Screen.height are ints, so halves are floored: a 1025-pixel
					// width gives a centre x of 512.
					this.change_obj_location( new Vector2( Screen.width / 2 , Screen.height ) );
					break;
				case Locations.RightTop:
					this.change_obj_location( new Vector2( Screen.width , Screen.height ) );
					break;
				case Locations.LeftCenter:
					this.change_obj_location( new Vector2( 0 , Screen.height / 2 ) );
					break;
				case Locations.Center:
					this.change_obj_location( new Vector2( Screen.width / 2 , Screen.height / 2 ) );
					break;
				case Locations.RightCenter:
					this.change_obj_location( new Vector2( Screen.width , Screen.height / 2 ) );
					break;
				case Locations.LeftBottom:
					this.change_obj_location( new Vector2( 0 , 0 ) );
					break;
				case Locations.CenterBottom:
					this.change_obj_location( new Vector2( Screen.width / 2 , 0 ) );
					break;
				case Locations.RightBottom:
					this.change_obj_location( new Vector2( Screen.width , 0 ) );
					break;
			}
		}
	}

	/// <summary>
	/// Uses the same anchor table as set_location, whatever isAutoLocation holds.
	/// </summary>
	public virtual void set_location_autoIsFalse() {
		switch (this.ScreenLocation){
			case Locations.LeftTop:
				this.change_obj_location( new Vector2( 0 , Screen.height ) );
				break;
			case Locations.CenterTop:
				this.change_obj_location( new Vector2( Screen.width / 2 , Screen.height ) );
				break;
			case Locations.RightTop:
				this.change_obj_location( new Vector2( Screen.width , Screen.height ) );
				break;
			case Locations.LeftCenter:
				this.change_obj_location( new Vector2( 0 , Screen.height / 2 ) );
				break;
			case Locations.Center:
				this.change_obj_location( new Vector2( Screen.width / 2 , Screen.height / 2 ) );
				break;
			case Locations.RightCenter:
				this.change_obj_location( new Vector2( Screen.width , Screen.height / 2 ) );
				break;
			case Locations.LeftBottom:
				this.change_obj_location( new Vector2( 0 , 0 ) );
				break;
			case Locations.CenterBottom:
				this.change_obj_location( new Vector2( Screen.width / 2 , 0 ) );
				break;
			case Locations.RightBottom:
				this.change_obj_location( new Vector2( Screen.width , 0 ) );
				break;
		}
	}

	private void change_obj_location( Vector2 _scr_loc ) {
		// Falls back here as well, because set_location_autoIsFalse can be called before any
		// camera was resolved.
		if (this.cam == null) {
			this.cam = Camera.main;
		}
		// The object's z offset from the camera is used as the view depth, so it keeps its depth
		// when the camera looks along world z.
		Vector3 position = this.cam.ScreenToWorldPoint( new Vector3( _scr_loc.x , _scr_loc.y , this.transform.position.z - this.cam.transform.position.z ) );
		this.transform.position = position;
	}

	public virtual void Main() {
	}

}
