using UnityEngine;

/// <summary>
/// Drag-to-scroll background: Slip_Auto without the snap to slots, for lists whose rows differ in
/// height. Drag, momentum, edge clamp and the tap test are Slip_Auto's.
/// </summary>
[System.Serializable]
public class Slip : Slip_Auto
{
	/// <summary>
	/// The length of the content, the same as set_end_edge_pos_dis.
	/// </summary>
	public Vector3 end_edge_pos_dis
	{
		get { return SEDis; }
		set { SEDis = value; }
	}

	/// <summary>
	/// Moves the two edges, in local space, after the view was laid out anew; Slip_Auto's Awake
	/// caches them again (what else it sets is unchanged outside a drag).
	/// </summary>
	public virtual void setStartEndPos(Vector3 _start, Vector3 _end)
	{
		StartEdgePosObj.transform.localPosition = _start;
		EndEdgePosObj.transform.localPosition = _end;
		Awake();
	}

	public override void reset_page_pos_after_drag()
	{
	}

	public override int BroadcastNowIndex()
	{
		return 0;
	}
}
