/*
 * Places a 2D panel over a doll shown in 3D. A point just above PanelPoint is projected to the
 * screen through the 3D camera, then back into the world through the 2D camera. Init needs both
 * cameras and also subscribes to the VB release event.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;


[Serializable]
public class M_Puppet : M_PeopleDoll
{
	

	public M_Puppet()
	{
	}
	public virtual void Init(Camera _cam2d, Camera _cam3d)
	{
		Set2DPanelPostion(_cam2d, _cam3d);
		Viewer.VB.AddObserver(this, "on_release");
	}
	public virtual void Set2DPanelPostion(Camera _cam2d, Camera _cam3d)
	{
		Camera cam3d = _cam3d;
		Camera cam2d = _cam2d;
		float _x = Viewer.PanelPoint.position.x;
		// Raises the anchor 0.814273 world units above PanelPoint before projecting.
		float _y = (Viewer.PanelPoint.position.y) + 0.814273f;
		Vector3 pos3d;

		Vector3 panelPos = Viewer.PanelPoint.position;
		pos3d = new Vector3(_x, _y, panelPos.z);
		Vector3 pos2d = cam3d.WorldToScreenPoint(pos3d);
		// The depth of 50 is only used to unproject the screen point; the z result is then
		// dropped.
		Vector3 v = cam2d.ScreenToWorldPoint(new Vector3(pos2d.x, pos2d.y, 50));


		Viewer.Panel2D.position = new Vector3(v.x, v.y, 0);
		int _float = 0;
		Vector3 _vec3 = Viewer.Panel2D.localPosition;
		float _z;
		// Resets the panel's local z to 0 after the world position is set, which keeps it flat
		// within its parent.
		_vec3.z = _z = _float;
		Vector3 _vec32;
		Viewer.Panel2D.localPosition = _vec32 = _vec3;
	}
}
