using UnityEngine;
using System;

/// <summary>
/// The "don't ask again" tick box of a confirm tip: each release turns hookTag over and shows or
/// hides the tick (HookObj). The tip's confirm button (Sweep_System_Tip_Sure) sends hookTag along.
/// </summary>
[Serializable]
public class BlackShop_Gold_Sales_Hook_Btn : MonoBehaviour
{
	public bool hookTag = false;

	public GameObject HookObj;

	public virtual void on_release()
	{
		hookTag = !hookTag;
		if (HookObj != null)
		{
			HookObj.SetActive(hookTag);
		}
	}
}
