/*
 * Plays the window's show or hide animation in response to On_CrossServerWarMyRewardShowHide
 * notifications. It sets ClickLayer.NowClickLayer to 2 while the window is shown and back to 1
 * after hiding, then destroys the window.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CrossServerWar_MyReward_ShowHide : MonoBehaviour
{
	public virtual void  Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "On_CrossServerWarMyRewardShowHide");
	}
	
	public virtual System.Collections.IEnumerator  On_CrossServerWarMyRewardShowHide(Notification e)
	{
		object tmpType = Reflect.field(e.data, "EventThingsName");
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tmpType, "show"))
		{
			ClickLayer.NowClickLayer = 2;
			this.gameObject.animation.Play("Windows_Show");
		}
		else
		{
			if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tmpType, "hide"))
			{
				this.gameObject.animation.Play("Windows_Hide");
				// Waits for the length of the Animation's default clip before restoring the click
				// layer and destroying the window; other EventThingsName values do nothing.
				yield return new UnityEngine.WaitForSeconds(gameObject.animation.clip.length);
				ClickLayer.NowClickLayer = 1;
				DestroyImmediate(this.transform.gameObject);
			}
		}
	}
	
	public virtual void  Main()
	{
	}
} // end of CrossServerWar_MyReward_ShowHide
