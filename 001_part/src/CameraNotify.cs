/*
 * Hands this GameObject to xCamera once per entry in tagName during Awake.
 */
using UnityEngine;

[System.Serializable]
public class CameraNotify : MonoBehaviour {

	public string[] tagName;

	public virtual void Awake ()
	{
		tagAdd();
	}

	public virtual void tagAdd(){
		int i = 0;
		for ( ; i < ( tagName.Length ); i++  )
		{
			xCamera.instance().Add(this.gameObject, tagName[i]);

		}
	}
}
