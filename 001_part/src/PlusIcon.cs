/*
 * init moves the icon to local position (0.75, 0, 0.1) and hides its renderer.
 */
#pragma warning disable 1591
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class PlusIcon : MonoBehaviour {
	
	public virtual void init (){
		this.transform.localPosition=new Vector3(0.75f,0f,0.1f);
		this.transform.renderer.enabled=false;
	}
	
	public virtual void  Main (){
	}
}
#pragma warning restore 1591
