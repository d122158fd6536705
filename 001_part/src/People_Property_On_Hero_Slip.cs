/*
 * Detects a horizontal drag that starts on this object and sends one slip_set_clicked_id message
 * per press to Role_Obj, which Role_Operation handles. It works only while
 * ClickLayer.NowClickLayer equals MyClickLayer, and the press must raycast onto this object's own
 * collider on layer GUI2D. The gesture logic matches HeroModelChangeSlip, except that _direct is
 * true for a leftward move.
 */
using UnityEngine;

[System.Serializable]
public class People_Property_On_Hero_Slip : MonoBehaviour
{
	public float SlipSpeed;
	public GameObject Role_Obj;
	public int MyClickLayer;
	public int GUI2D;
	Vector3 LastPositionWindows;
	Vector3 HitNotHitPoint;
	bool HaveSendMsg;

	bool SlipStart;

	public People_Property_On_Hero_Slip()
	{
		SlipSpeed = 8f;
		MyClickLayer = 1;
		GUI2D = 9;
		HitNotHitPoint = new Vector3( - 100000, - 100.001f, - 100.01f );
		return;
	}

	public virtual void Update()
	{
		if (ClickLayer.NowClickLayer == this.MyClickLayer)
		{

			Vector3 position_windows = Input.mousePosition;
			Vector3 hit_pos;
			Vector3 slip;
			if (!SlipStart)
			{
				if (Input.GetMouseButtonDown(0))
				{
					hit_pos = get_hit_point(position_windows);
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
					// The delta is measured per frame, not since the press, because
					// LastPositionWindows is updated every frame. With SlipSpeed 8, a drag of 5
					// pixels per frame never sends anything.
					slip = (position_windows - LastPositionWindows);
					this.LastPositionWindows = position_windows;
					bool _direct = false;
					if (Mathf.Abs(slip.x) >= SlipSpeed)
					{
						if (!(slip.x > 0))
						{
							_direct = true;
						}
						send_head_map_clicked(_direct);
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

	public virtual void send_head_map_clicked(bool _direct)
	{
		Role_Obj.SendMessage("slip_set_clicked_id", _direct);

	}

	public virtual Vector3 get_hit_point(Vector3 pos)
	{
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hitInfo;
		return Physics.Raycast(ray, out hitInfo, 300f, 1 << GUI2D) && hitInfo.transform == this.transform ? hitInfo.point : HitNotHitPoint;
	}
}
