/*
 * Runs a four-tab view. A click on one tab highlights its title and shows its content box, and
 * hides the other three.
 */
using System;
using UnityEngine;

[Serializable]
public class M_ServicePacks_Special : MonoBehaviour
{
	public V_ServicePacks_Special Viewer;

	public NotificationCenter Msger;

	public M_ServicePacks_Special()
	{
	}

	public virtual void Start()
	{
		init();
	}

	private void init()
	{
		for (int i = 0; 4 > i; i++)
		{
			Viewer.Btn_Type_button[i].AddObserver(this, "on_release");
		}
	}

	/// <summary>
	/// The light text shows on the selected tab and the dark text on the rest. A sender matching no
	/// tab hides every content box.
	/// </summary>
	private void on_release(Notification e)
	{
		GameObject gameObject = e.data as GameObject;
		for (int i = 0; 4 > i; i++)
		{
			if (gameObject == Viewer.Btn_title_obj[i])
			{
				Viewer.Btn_title_bg[i].SetActive(true);
				Viewer.Btn_title_txt_l[i].SetActive(true);
				Viewer.Btn_title_txt_d[i].SetActive(false);
				Viewer.Content_Box[i].SetActive(true);
			}
			else
			{
				Viewer.Btn_title_bg[i].SetActive(false);
				Viewer.Btn_title_txt_l[i].SetActive(false);
				Viewer.Btn_title_txt_d[i].SetActive(true);
				Viewer.Content_Box[i].SetActive(false);
			}
		}
	}
}
