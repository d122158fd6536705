/*
 * Destroys its own GameObject timeOut seconds after Awake by scheduling DestroyNow with Invoke;
 * the default delay is one second.
 */
#pragma warning disable 1591
using Boo.Lang.Runtime;
using UnityEngine;
using System;

[Serializable]
public class Game_Leveup_Time : MonoBehaviour {
	public float timeOut = 1f;
	
	public virtual void Awake (){
		Invoke("DestroyNow",timeOut);
	}
	
	public virtual void DestroyNow (){
		UnityEngine.Object.DestroyImmediate(this.gameObject);
	}
	
	public virtual void  Main (){
	}
}
#pragma warning restore 1591
