/*
 * Forwards a release to StrengthenButton's on_release through SendMessage.
 */
using System;
using UnityEngine;
[Serializable]
public class GatherHero_Button_Strengthen_Ball : MonoBehaviour
{
	public Transform StrengthenButton;

	public virtual void on_release()
	{
		StrengthenButton.SendMessage("on_release");
	}

	public virtual void Main()
	{
	}
}
