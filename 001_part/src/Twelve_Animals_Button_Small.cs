/*
 * Button handler that, on release, reads components from m_sendMessageTrans and calls
 * sendMessage90_1 on them, but only while no animation is reported as playing.
 */
using System;

[System.Serializable]
public class Twelve_Animals_Button_Small : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform m_sendMessageTrans;
	
	public Twelve_Animals_Button_Small()
	{
	}

	public virtual void on_release()
	{
		Twelve_Animals_Accept accept = (Twelve_Animals_Accept)((UnityEngine.Component)this.m_sendMessageTrans).GetComponent(typeof(Twelve_Animals_Accept));
		// Presses are ignored while m_isPlayAnimation is true, so no request is sent during an
		// animation.
		if (!accept.m_isPlayAnimation)
		{
			Twelve_Animals_Php php = (Twelve_Animals_Php)((UnityEngine.Component)this.m_sendMessageTrans).GetComponent(typeof(Twelve_Animals_Php));
			php.sendMessage90_1(1, false);
		}
	}

	public virtual void Main()
	{
	}

}
