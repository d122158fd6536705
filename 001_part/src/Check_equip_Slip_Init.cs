/*
 * On Start, asks every component on this object to run reset_page_pos through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class Check_equip_Slip_Init : MonoBehaviour
{
	private Vector3 SlipParam;
	public Check_equip_Slip_Init()
	{
		this.SlipParam = new Vector3(0f, 5.197058f, 0f);
	}
	public virtual void  Start()
	{
		SendMessage("reset_page_pos");
	}
	public virtual void  Main()
	{
	}
}
