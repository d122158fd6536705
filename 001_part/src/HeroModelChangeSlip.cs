/*
 * Turns a horizontal mouse drag that starts on this object into one notification per press,
 * slipSetClickedId, posted on itself with _direct true for a rightward move. Input is read only
 * while ClickLayer.NowClickLayer equals MyClickLayer. A press must raycast onto this object's own
 * collider on layer GUI2D within 300 units. After that, the first frame whose horizontal mouse
 * delta reaches SlipSpeed pixels sends the message, and releasing the button re-arms the gesture.
 */
using UnityEngine;

[System.Serializable]
public class HeroModelChangeSlip : NotificationCenter
{
	public float SlipSpeed;
	public GameObject Role_Obj;
	public int MyClickLayer;
	public int GUI2D;
	Vector3 LastPositionWindows;
	Vector3 HitNotHitPoint;
	bool HaveSendMsg;

	bool SlipStart;

	public HeroModelChangeSlip()
	{
		SlipSpeed = 8f;
		MyClickLayer = 1;
		GUI2D = 9;
		// Returned by get_hit_point on a miss; a press counts only when the hit point differs from
		// this value.
		HitNotHitPoint = new Vector3( - 100000f, - 100.001f, - 100.01f );
		return;
	}

	public virtual void Update()
	{
		var slip_op = this;

		if (ClickLayer.NowClickLayer == MyClickLayer)
		{

			Vector3 position_windows = Input.mousePosition;
			Vector3 hit_pos;
			Vector3 slip;
			if (!SlipStart)
			{
				if (Input.GetMouseButtonDown(0))
				{
					hit_pos = slip_op.get_hit_point(position_windows);
					if (hit_pos != HitNotHitPoint)
					{
						SlipStart = true;
						this.LastPositionWindows = position_windows;
					}
				}
			}
			else
			{
				if (!HaveSendMsg)
				{
					slip = (position_windows - LastPositionWindows);
					this.LastPositionWindows = position_windows;
					bool _direct = false;
					if (Mathf.Abs(slip.x) >= SlipSpeed)
					{
						if (slip.x > 0)
						{
							_direct = true;
						}
						slip_op.send_head_map_clicked(_direct);
						HaveSendMsg = true;
					}
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				SlipStart = false;
				HaveSendMsg = false;
			}
		}
	}

	void send_head_map_clicked(bool _direct)
	{
		PostNotification(this, "slipSetClickedId", _direct);
	}

	Vector3 get_hit_point(Vector3 pos)
	{
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hitInfo;
		return Physics.Raycast(ray, out hitInfo, 300f, 1 << GUI2D) && hitInfo.transform == this.transform ? hitInfo.point : HitNotHitPoint;
	}
}
