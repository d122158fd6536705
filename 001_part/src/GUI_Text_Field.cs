/*
 * Holds settings for a text input: corner markers, secret and numbers-only flags, and a skin. Its
 * defaults are empty text, a zero-size rectangle at x -1000, and a 12-character limit.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Text_Field : MonoBehaviour
{
	public GameObject LUPoint = null;
	public GameObject RDPoint = null;
	public bool IsSecret = false;
	public bool IsNumOnly = false;
	public GUISkin MyGUISkin;
	private string ShowText;
	private Rect TextRect;
	public int TextMaxLen;
	public GUI_Text_Field()
	{
		this.ShowText = string.Empty;
		this.TextRect = new Rect(- 1000f, 0f, 0f, 0f);
		this.TextMaxLen = 12;
	}
	public virtual void  Main()
	{
	}
}
