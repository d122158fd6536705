/*
 * Edits a text field through the on-screen keyboard. setEnabled sets the enabled flag and the
 * length limit, and on_release opens the keyboard only when editing is enabled. Update polls until
 * the keyboard is done, then shows the text and posts it as onEditTextDone.
 */
using System;
using UnityEngine;

[Serializable]
public class M_EditText : MonoBehaviour
{
	public V_EditText Viewer;
	
	public NotificationCenter Msger;
	
	private bool GuiCanStart;
	
	private bool editEnabled;
	
	private int maxLength;
	
	private TouchScreenKeyboard keyboard;
	
	private System.String sendStr = "";
	
	public virtual void  Start()
	{
		Viewer.EditBtn.AddObserver(this, "on_release");
	}
	
	public virtual void  Update()
	{
		M_EditText self_ = this;
		// The typed text appears on screen only if it is shorter than maxLength. For example, with
		// a limit of 8, typing 10 characters leaves the display unchanged but posts the first 8.
		if (keyboard != null && keyboard.done)
		{
			sendStr = keyboard.text;
			if (UnityScript.Lang.Extensions.get_length(sendStr) < maxLength)if (Viewer.HasWarp)
			{
				Viewer.InputShowText.or_text = sendStr;
				Viewer.InputShowText.fomat_text();
			}
			else Viewer.TextMesh.text = sendStr;
			self_.on_release_send_message();
			keyboard = null;
		}
	}
	
	public virtual void  on_release()
	{
		if (editEnabled)keyboard = TouchScreenKeyboard.Open(Viewer.TextMesh.text, TouchScreenKeyboardType.NamePhonePad);
	}
	
	public virtual void  setEnabled(object boo, int _length)
	{
		editEnabled = (System.Boolean) boo;
		maxLength = _length;
		if (Viewer.HasWarp)Viewer.InputShowText = (TextWarp) ((Component) Viewer.TextMesh).gameObject.GetComponent(typeof(TextWarp));
	}
	
	public virtual System.String GetContent()
	{
		// Truncates to maxLength on read, and also stores the shortened string.
		if (maxLength < UnityScript.Lang.Extensions.get_length(sendStr))sendStr = sendStr.Substring(0, maxLength);
		return sendStr;
	}
	
	private void  on_release_send_message()
	{
		if (editEnabled)
		{
			if (maxLength < UnityScript.Lang.Extensions.get_length(sendStr))sendStr = sendStr.Substring(0, maxLength);
			Msger.PostNotification(this, "onEditTextDone", sendStr);
		}
	}
}
