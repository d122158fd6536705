/*
 * Widens the attached camera on screens wider than 960 pixels whose width-to-height ratio is below
 * orginScreenWH (1.5), scaling an orthographic size of 2.5 or a field of view of 70 by that
 * shortfall.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using Reflect = Reflect_ComponentLib_;
using UnityScript.Lang;

[Serializable]
public class AutoFixCamera : MonoBehaviour {

	private float orginScreenWH;

	private float orginScreenHW;

	public AutoFixCamera() {
		this.orginScreenWH = 1.5f;
		this.orginScreenHW = 0.6666667f;
	}

	public virtual void Start() {
		if (Screen.width > 960) {
			Camera cam = (Camera)this.GetComponent( typeof(Camera) );
			float cam_size = 2.5f;
			double cur_pre = 1f;
			float now_width = Screen.width;
			float now_height = Screen.height;
			float now_pre = now_width / now_height;
			// At 1024x768 the ratio is 1.333, so cur_pre is 1.125 and the orthographic size
			// becomes 2.8125.
			if (!(now_pre >= this.orginScreenWH)) {
				cur_pre = Convert.ToDouble( this.orginScreenWH / now_pre );
			}
			if (cam.orthographic) {
				cam.orthographicSize = (float)(cam_size * cur_pre);
			}
			else {
				cam.fieldOfView = (float)(70 * cur_pre);
			}
		}
	}

	public virtual void Main() {
	}

}
