/*
 * Moves this object as a scroll-bar thumb between ShowStartPos and ShowEndPos, mirroring how far
 * DragObj has moved from DragObjStarPoint. scroll_bar_init must be called first, for example
 * through SendMessage, with two floats and an int direction. Until then IsVisible is false and
 * Update does nothing. Direction 0 tracks the x axis and any other value tracks the y axis.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class GatherHero_Scroll_Bar : MonoBehaviour
{
	public GameObject ShowStartPos;
	public GameObject ShowEndPos;
	public GameObject DragObjStarPoint;
	public Transform DragObj;
	/// <summary>
	/// This extent is subtracted from the total length, so the thumb reaches the far end once
	/// DragObj has moved Total_Page_Len minus this value.
	/// </summary>
	public float ShowAreaWidth = 3.318269f;
	private float Total_Page_Len;
	private float Single_Page_Len;
	private Vector3 DrageObjOrginPos;
	private float BarTotalLen;
	private bool IsVisible;
	private int Direction;
	
	public virtual void Awake()
	{
	}
	
	public virtual void scroll_bar_init(object[] _data)
	{
		// The start point's position is captured at init time, and every later drag offset is
		// measured from it.
		DrageObjOrginPos = DragObjStarPoint.transform.position;
		// The array must hold at least three elements: a float, a float and an int, in that order.
		Total_Page_Len = RuntimeServices.UnboxSingle(_data[0]);
		Single_Page_Len = RuntimeServices.UnboxSingle(_data[1]);
		Direction = RuntimeServices.UnboxInt32(_data[2]);
		bool isVisible = true;
		
		if (Direction == 0)
		{
			BarTotalLen = Mathf.Abs(ShowStartPos.transform.position.x - ShowEndPos.transform.position.x);
		}
		else
		{
			BarTotalLen = Mathf.Abs(ShowStartPos.transform.position.y - ShowEndPos.transform.position.y);
		}
		
		
		
		if (isVisible)
		{
			IsVisible = true;
		}
	}
	
	public virtual void Update()
	{
		if (IsVisible)
		{
			float drag_dis = 0;
			
			if (Direction == 0)
			{
				// Scales the drag distance onto the track length. Example: origin x 0, DragObj at
				// -2, Total_Page_Len 6.318269, ShowAreaWidth 3.318269 and a track of 1.5 give 2 /
				// 3 * 1.5 = 1, so the thumb sits 1 unit past ShowStartPos.
				drag_dis = (DrageObjOrginPos.x - DragObj.position.x) / (Total_Page_Len - ShowAreaWidth) * BarTotalLen;
				
				// A drag past the origin pins the thumb at the start, and one beyond the track
				// pins it at ShowEndPos. This clamp assumes ShowEndPos has the larger x.
				if (drag_dis < 0)
				{
					float _num = ShowStartPos.transform.position.x;
					Vector3 _v = transform.position;
					_v.x = _num;
					transform.position = _v;
				}
				else if (ShowStartPos.transform.position.x + drag_dis > ShowEndPos.transform.position.x)
				{
					float _num2 = ShowEndPos.transform.position.x;
					Vector3 _v2 = transform.position;
					_v2.x = _num2;
					transform.position = _v2;
				}
				else
				{
					float _real_pos = ShowStartPos.transform.position.x + drag_dis;
					Vector3 _v3 = transform.position;
					_v3.x = _real_pos;
					transform.position = _v3;
				}
			}
			else
			{
				// Uses the same mapping and clamping on y, so ShowEndPos is expected to have the
				// larger y.
				drag_dis = (DrageObjOrginPos.y - DragObj.position.y) / (Total_Page_Len - ShowAreaWidth) * BarTotalLen;
				
				if (drag_dis < 0)
				{
					float _num3 = ShowStartPos.transform.position.y;
					Vector3 _v4 = transform.position;
					_v4.y = _num3;
					transform.position = _v4;
				}
				else if (ShowStartPos.transform.position.y + drag_dis > ShowEndPos.transform.position.y)
				{
					float _num4 = ShowEndPos.transform.position.y;
					Vector3 _v5 = transform.position;
					_v5.y = _num4;
					transform.position = _v5;
				}
				else
				{
					float _real_pos2 = ShowStartPos.transform.position.y + drag_dis;
					Vector3 _v6 = transform.position;
					_v6.y = _real_pos2;
					transform.position = _v6;
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
