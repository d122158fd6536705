/*
 * Shows a countdown in a TextMesh supplied by the caller. Set_Timer_Down stores the remaining time
 * and a reference time. It then either starts a once-per-second repeat of timer_down or writes
 * zeros straight away. Each tick computes LeaveTimer + tagTime minus the current UTC timestamp and
 * writes it as HH:mm:ss. Once the result drops below zero, the repeat is cancelled and the "in
 * progress" marker is swapped for the "end" marker. Markers are shown at local y 0 and hidden at y
 * -20.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_TimerDown : MonoBehaviour 
{
	public V_TimerDown Viewer;
	public NotificationCenter Msger;
	private double CountdownTimer;
	private double LeaveTimer;
	private Transform urlStrManagementEnd_T;
	private Transform urlStrManagementIng_T;
	private Transform urlStrOpen_T;
	private double tagTime;
	private bool starRefresh;
	private double nowTime;
	private double nextTime;
	private TextMesh Text_m;

	public M_TimerDown()
	{
		// -1 until the first tick computes a real value.
		CountdownTimer = -1;
	}

	public virtual void Start()
	{
		init();
	}

	private void init()
	{
		urlStrOpen_T = Viewer.Open_T;
		urlStrManagementEnd_T = Viewer.ManagementEnd_T;
		urlStrManagementIng_T = Viewer.ManagementIng_T;
		nowTime = 0;
		nextTime = -1;
	}

	public virtual void Set_Timer_Down(bool isStar,double timer,double tagtimer,TextMesh txt)
	{
		LeaveTimer = timer;
		tagTime = tagtimer;
		starRefresh = isStar;
		Text_m = txt;
		if (starRefresh)
		{
			// A delay of 0 runs the first tick at once, then repeats every second.
			InvokeRepeating("timer_down",0,1);
		}
		else
		{
			set_gameobject_text_contents(("00:00:00"));
		}
	}

	private void timer_down()
	{
		// For example, LeaveTimer 3600, tagTime 1000 and a current timestamp of 1500 leave 3100
		// remaining.
		CountdownTimer = LeaveTimer + tagTime - HxDate.timestamp_utc;
		refresh_timer_set();
	}

	private void refresh_timer_set()
	{
		set_gameobject_show_hide(urlStrManagementEnd_T,false);
		set_gameobject_show_hide(urlStrManagementIng_T,true);
		// The text is written before the sign check, so the final tick also writes the below-zero
		// value.
		set_gameobject_text_contents(HxDate.time_to_string_format(CountdownTimer,"HH:mm:ss"));
		if (CountdownTimer < 0)
		{
			starRefresh = false;
			CancelInvoke("timer_down");
			set_gameobject_show_hide(urlStrManagementEnd_T,true);
			set_gameobject_show_hide(urlStrManagementIng_T,false);
		}
	}

	private void set_gameobject_text_contents(string text_s)
	{
		Text_m.text = text_s;
	}

	private void set_gameobject_show_hide(Transform gameobject_p,bool flag_s)
	{
		// A null marker is skipped, so a view without a marker still counts down.
		if (gameobject_p != null)
		{
			if (flag_s)
			{
				gameobject_p.transform.localPosition = new Vector3(gameobject_p.transform.localPosition.x,0,gameobject_p.transform.localPosition.z);
			}
			else
			{
				gameobject_p.transform.localPosition = new Vector3(gameobject_p.transform.localPosition.x,-20,gameobject_p.transform.localPosition.z);
			}
		}
	}
}
