/*
 * On release, posts an EventThingsName of "hide" on the "on_CSWMyGuessShowHideWin" notification
 * and leaves the hiding to whoever listens.
 */
using UnityEngine;

[System.Serializable]
public class MyGuess_Click_Close : MonoBehaviour
{
	
	private haxe.lang.DynamicObject ev ;
	
	
	public MyGuess_Click_Close()
	{
	}
	
	public virtual void  on_release()
	{
		this.ev = new haxe.lang.DynamicObject();
		Reflect.setField(this.ev, "EventThingsName", "hide");
		NotificationCenter.DefaultCenter().PostNotification(this, "on_CSWMyGuessShowHideWin", this.ev);
	}
	
	public virtual void  Main()
	{
	}
} // end of MyGuess_Click_Close
