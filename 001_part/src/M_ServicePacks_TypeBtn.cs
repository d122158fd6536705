/*
 * Runs the row of up to four sub-tabs inside the service-pack panel. Set_Button_Name shows and
 * names as many tabs as there are entries and resets the selection to tab 0. A tab click restyles
 * the row. Both paths post "servicepack_type_button_change" on Msger with the chosen index through
 * a coroutine, so listeners run on a later step.
 */
using System;
using UnityEngine;

[Serializable]
public class M_ServicePacks_TypeBtn : MonoBehaviour
{
	private int typeNum;

	public V_ServicePacks_TypeBtn Viewer;

	public NotificationCenter Msger;

	public M_ServicePacks_TypeBtn()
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
	/// index is the entry count. For example, 2 shows tabs 0 and 1 with their entries' Name and
	/// hides tabs 2 and 3; counts above 4 still show only four tabs.
	/// </summary>
	public virtual void Set_Button_Name(int index, object IteamArr)
	{
		init_state();
		for (int i = 0; 4 > i; i++)
		{
			GameObject tabObj = Viewer.Btn_title_obj[i];
			if (i < index)
			{
				tabObj.SetActive(true);
				Viewer.Type_button_trans_txt[i].text = (Reflect.field(HxArray.getChildByIndex(IteamArr as Array, i), "Name") as string);
			}
			else
			{
				tabObj.SetActive(false);
			}
		}
	}

	private void init_state()
	{
		for (int i = 0; 4 > i; i++)
		{
			if (i == 0)
			{
				Viewer.Btn_title_bg[0].SetActive(true);
				Viewer.Type_button_trans_txt[0].color = new Color(1f, 1f, 0f, 1f);
			}
			else
			{
				Viewer.Btn_title_bg[i].SetActive(false);
				Viewer.Type_button_trans_txt[i].color = new Color(0.686f, 0.682f, 0.671f, 1f);
			}
		}
		// Selecting tab 0 here makes the listener draw the first entry whenever the tabs are
		// renamed.
		StartCoroutine(Msger.AsynPostNotification(this, "servicepack_type_button_change", 0));
	}

	private void on_release(Notification e)
	{
		GameObject clickedObj = e.data as GameObject;
		if (clickedObj == Viewer.Btn_title_obj[0])
		{
			typeNum = 0;
		}
		else if (clickedObj == Viewer.Btn_title_obj[1])
		{
			typeNum = 1;
		}
		else if (clickedObj == Viewer.Btn_title_obj[2])
		{
			typeNum = 2;
		}
		else if (clickedObj == Viewer.Btn_title_obj[3])
		{
			typeNum = 3;
		}
		// A sender matching no tab leaves typeNum unchanged but removes every highlight, then
		// re-posts the previous index.
		for (int i = 0; 4 > i; i++)
		{
			if (clickedObj == Viewer.Btn_title_obj[i])
			{
				Viewer.Btn_title_bg[i].SetActive(true);
				Viewer.Type_button_trans_txt[i].color = new Color(1f, 1f, 0f, 1f);
			}
			else
			{
				Viewer.Btn_title_bg[i].SetActive(false);
				Viewer.Type_button_trans_txt[i].color = new Color(0.686f, 0.682f, 0.671f, 1f);
			}
		}
		StartCoroutine(Msger.AsynPostNotification(this, "servicepack_type_button_change", typeNum));
	}
}
