/*
 * On release, opens the platform touch keyboard and polls it each frame until it is done. The
 * typed text is then stored and shown in a TextMesh or through a TextWarp, masked when Issecure is
 * set. IsTextWap chooses which display component Start caches, so it must not change after Start.
 */
using UnityEngine;

[System.Serializable]
public class Common_Input_KeyBoard : MonoBehaviour
{
	public GameObject InputShowText = null;
	private TextMesh InputShowTextMesh = null;
	public string InputString = null;
	public bool Issecure = false;
	public bool IsTextWap = false;
	private TextWarp TextWarp_p = null;
	public TouchScreenKeyboard keyboard = null;
	public Common_Input_KeyBoard()
	{
		this.InputString = string.Empty;
	}
	public virtual void  Start()
	{
		if (IsTextWap == false)
		{
			this.InputShowTextMesh = (TextMesh) InputShowText.GetComponent("TextMesh");
		}
		else
		{
			this.TextWarp_p = (TextWarp) InputShowText.GetComponent("TextWarp");
		}
	}
	public virtual void  Update()
	{
		if (keyboard != null)
		{
			// Once the keyboard is done, its text is applied once and the handle is dropped, so
			// later frames stop polling.
			if (keyboard.done)
			{
				set_string_keyboard(keyboard.text);
				keyboard = null;
			}
		}
	}
	public virtual void  on_release()
	{
		if (Issecure == false)
		{
			keyboard = TouchScreenKeyboard.Open(InputString, TouchScreenKeyboardType.NamePhonePad);
		}
		else
		{
			// Secure mode opens the same keyboard type with the secure-input option switched on.
			keyboard = TouchScreenKeyboard.Open(InputString, TouchScreenKeyboardType.NamePhonePad, false, false, true);
		}
	}
	public virtual void  set_string_keyboard(string key_s)
	{
		string temp_show_s = null;
		this.InputString = key_s;
		if (Issecure == false)
		{
			temp_show_s = key_s;
		}
		else
		{
			// Secure mode shows one dot per character; for example, "abc" is shown as three dots.
			int temp_num_s = key_s.Length;
			temp_show_s = string.Empty;
			for (int i = 0; i < temp_num_s; i++)
			{
				temp_show_s = temp_show_s + "●";
			}
		}
		if (IsTextWap == false)
		{
			InputShowTextMesh.text = temp_show_s;
		}
		else
		{
			TextWarp_p.or_text = temp_show_s;
			TextWarp_p.fomat_text();
		}
	}
	public virtual void  Main()
	{
	}
}
