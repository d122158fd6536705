/*
 * Spins this object around center_point while the mouse is held after on_press, keeping it at
 * initPoint. While the press lasts, every Slip in slip_trans has MyClickLayer set to 0. The values
 * recorded in Awake are restored on release.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using Reflect = Reflect_ComponentLib_;
using UnityScript.Lang;

[Serializable]
public class Wing_Look : MonoBehaviour {

	public float m_totalTime;

	public Transform center_point;

	public Transform[] slip_trans;

	private float m_nowTime;

	private bool is_Press;

	public Vector3 initPoint;

	private int[] slipClickLayer;

	private Slip slip;

	public Wing_Look() {
		this.m_totalTime = 0.06f;
		this.initPoint = new Vector3(((float)(1.5)), ((float)(4)), ((float)(5)));
	}

	public virtual void Awake() {
		this.slipClickLayer = new int[(int)Extensions.get_length(((System.Array)(this.slip_trans)))];
		for (int i = 0; i < Extensions.get_length(((System.Array)(this.slip_trans))); i++) {
			this.slip = (Slip)this.slip_trans[i].GetComponent( "Slip" );
			this.slipClickLayer[i] = this.slip.MyClickLayer;
		}
		NotificationCenter.DefaultCenter().AddObserver( (object)(this), ("Wing_look_initPoint") );
	}

	private void Wing_look_initPoint( Notification e ) {
		// The notification data must be a Vector3, or the unboxing cast throws.
		this.initPoint = (Vector3)(e.data);
	}

	public virtual void on_press() {
		this.is_Press = true;
		this.m_nowTime = 0f;
	}

	public virtual void Update() {
		if (this.is_Press) {
			this.setOthersUnenabled( false );
			if (Input.GetMouseButton( 0 )) {
				this.m_nowTime += Time.deltaTime;
				// Rotation starts only once the hold exceeds m_totalTime, 0.06 s by default, so a
				// brief click does not turn the object.
				if (!(this.m_nowTime <= this.m_totalTime)) {
					this.set_hero_position_y();
				}
			}
			if (Input.GetMouseButtonUp( 0 )) {
				this.is_Press = false;
				this.setOthersUnenabled( true );
			}
		}
	}

	public virtual void set_hero_position_y() {
		this.transform.RotateAround( this.center_point.transform.position , Vector3.up , Input.GetAxis( "Mouse X" ) * 6 );
		// RotateAround both moves and turns the object. Resetting the position to initPoint keeps
		// only the turn of Mouse X times 6 degrees per frame.
		this.transform.position = this.initPoint;
	}

	public virtual void setOthersUnenabled( bool boo ) {
		for (int i = 0; i < Extensions.get_length(((System.Array)(this.slip_trans))); i++) {
			this.slip = (Slip)this.slip_trans[i].GetComponent( "Slip" );
			if (!boo) {
				this.slip.MyClickLayer = 0;
			}
			else {
				this.slip.MyClickLayer = this.slipClickLayer[i];
			}
		}
	}

	public virtual void Main() {
	}

}
