/*
 * On release, finds the CrossServerWar(Clone) object's CrossServerWar_Data component and requests
 * player info for the stored uid.
 */
using System;
using UnityEngine;

[Serializable]
public class CrossServerWar_CheckHeroInfo_Click : MonoBehaviour
{
	public string uid;

	private CrossServerWar_Data CSWD_JS;

	public virtual void on_release()
	{
		CSWD_JS = (CrossServerWar_Data) UnityEngine.GameObject.Find("CrossServerWar(Clone)").GetComponent(typeof(CrossServerWar_Data));
		CSWD_JS.RequestPlayerInfo(uid);
	}
}
