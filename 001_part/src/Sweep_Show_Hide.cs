/*
 * Plays the sweep window's show or hide animation on "on_HxSweepShowClose" notifications. After
 * hiding, it resets the click layer to 0 and destroys the whole parent window.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Sweep_Show_Hide : MonoBehaviour {
	public Transform Sweep_results_T;
	
	public virtual void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSweepShowClose");
	}
	

	public virtual System.Collections.IEnumerator on_HxSweepShowClose ( Notification e)
	{
		switch (Reflect.field(e.data, "EventThingsName") as string){
			case "Show":
				// Layer 2 is used while the results transform sits at y 0, which is where
				// Sweep_Result_Show_Hide puts it on Show.
				if(Sweep_results_T.transform.localPosition.y== 0)
					ClickLayer.NowClickLayer=2;
				else ClickLayer.NowClickLayer=1;
				animation.Play("Windows_Show");
				break;
			
			case "Hide":
				animation.Play("Windows_Hide");
				yield return new WaitForSeconds(animation.clip.length);
				ClickLayer.NowClickLayer= 0;
				DestroyImmediate(transform.parent.gameObject);
				break;
		}
	}
	
	public virtual void Main (){}	
}
