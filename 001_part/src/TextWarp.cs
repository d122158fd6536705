/*
 * Wraps a TextMesh string to a target width by measuring the rendered mesh. Characters are
 * appended one at a time and the mesh bounds are read after each, with a line break inserted once
 * the width exceeds warp_len. An optional Max_height stops the text when another line would not
 * fit, and the result is wrapped in a color tag. Runs in edit mode too; setting IsWarp re-formats
 * once on the next Update.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[System.Serializable]
[ExecuteInEditMode()]
public class TextWarp : MonoBehaviour
{
	public bool text_change_dynamic;
	public string or_text;
	public TextMesh text_obj;
	public float warp_len;
	public bool IsWarp;
	public string colorStr;
	public TextWarp()
	{
		colorStr = "#ffffff";
		warp_len = 2;
		return;
	}

	[SerializeField] public float now_height;
	[SerializeField] public float Max_height;
	float Linescpacing;
	float LineH;

	public virtual void Awake()
	{
		IsWarp = false;
	}

	public virtual void Start()
	{
		if (!text_change_dynamic)
		{
			text_obj = (TextMesh)gameObject.GetComponentInChildren(typeof(TextMesh));
			Linescpacing = text_obj.lineSpacing;

			formatText(or_text, text_obj, warp_len);
		}
	}

	public virtual void Update()
	{
		if (IsWarp)
		{
			formatText(or_text, text_obj, warp_len);
			IsWarp = false;
		}
	}

	public virtual void fomat_text()
	{
		formatText(or_text, text_obj, warp_len);
	}

	public virtual void formatText(string textToFormat, TextMesh textObj, float desiredWithOfMesh)
	{
		textToFormat = textToFormat.Replace("\\n", "\n");
		textObj.text = textToFormat;
		textToFormat = textToFormat.Replace(" ", "`"); //so that it doesnt skip spaces
		UnityScript.Lang.Array wordsInTheSentence = new UnityScript.Lang.Array(textToFormat.ToCharArray());
		String returnString = string.Empty;
		String currentWord = string.Empty;
		int wordsLength = wordsInTheSentence.length;
		now_height = 0;
		for (var i = 0; i < wordsLength; i++)
		{
			currentWord += wordsInTheSentence[i];
			textObj.text = currentWord;
			var textMnWdth = textObj.renderer.bounds.size.x;

			LineH = textObj.renderer.bounds.size.y;
			// Example: with LineH 0.5, Linescpacing 0.1 and Max_height 1.5, two lines bring
			// now_height to 1.2. Then 1.2 + 0.6 > 1.5 stops the loop, and the partial third line
			// is dropped.
			if(Max_height != 0)
				if(now_height + LineH + Linescpacing > Max_height)
					break;

			// The character that pushed the width past the limit stays on the finished line.
			if (textMnWdth > desiredWithOfMesh)
			{
				returnString += currentWord + "\n";
				currentWord = string.Empty;

				now_height += LineH + Linescpacing;
			}
			else
			{
				if (i == wordsLength - 1)
				{
					returnString += currentWord;

					now_height += LineH + Linescpacing;
				}
			}
		}
		returnString = returnString.Replace("`", " ");


		if (colorStr == "#fffffffff") {
			textObj.text = returnString;
			return;
		}
		textObj.text = "<color=" + colorStr + ">" + returnString + "</color>";
		return;
	}
}
