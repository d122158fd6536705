/*
 * Caches the CrossServerWar_Data component in Awake, which must run first, so each release can
 * claim the war prize for the configured Id.
 */
using System;
using UnityEngine;

[Serializable]
public class CrossServerWar_MyReward_Id : MonoBehaviour
{
	public int Id;

	private CrossServerWar_Data CSWJS;

	public virtual void Awake()
	{
		CSWJS = (CrossServerWar_Data) UnityEngine.GameObject.Find("CrossServerWar(Clone)").GetComponent(typeof(CrossServerWar_Data));
	}

	public virtual void on_release()
	{
		CSWJS.GetWarPrize(Id);
	}
}
