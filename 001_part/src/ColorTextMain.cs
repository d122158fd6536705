using UnityEngine;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Multi-line text with colour and size markup, wrapped at MaxWidth. The markup: &lt;c:ffcc00&gt;
/// colour, &lt;s:0.042&gt; size, &lt;n&gt; new line (a "\n" too), and ColorFont's
/// &lt;color=#ffcc00&gt;...&lt;/color&gt;. Each piece of one colour and size on one line is shown by
/// a child TextMesh "ColorText_i" holding its plain text, laid out from this object's origin along
/// +x and down the lines along +y. FontTotalWidth/FontTotalHeight measure the whole.
/// </summary>
[System.Serializable]
public class ColorTextMain : MonoBehaviour
{
	/// <summary>
	/// The markup on show. Unless TextChangeDynamic is set, Start shows it, so a caller that sets
	/// up the object before its Start gives change_text and Text the same string.
	/// </summary>
	public string Text = string.Empty;
	public bool TextChangeDynamic;
	/// <summary>
	/// Where lines wrap, in world units; 0 never wraps.
	/// </summary>
	public float MaxWidth = 4f;
	public float DefaultSize = 0.05f;
	public Color DefaultColor = Color.white;

	[HideInInspector] public float FontTotalWidth;
	[HideInInspector] public float FontTotalHeight;

	static readonly Regex TagReg = new Regex(@"\G<(?:c:([0-9a-fA-F]{6,8})|s:([0-9.]+)|(n)|color=([^>]*)|(/color))>");

	int MeshCount;
	StringBuilder Run = new StringBuilder();
	float RunX, LineY, LineX, LineHeight;

	public virtual void Start()
	{
		if (!TextChangeDynamic)
			change_text(Text);
	}

	public virtual void change_text(string _text)
	{
		Text = _text;
		_text = (_text ?? string.Empty).Replace("\\n", "\n");
		Color color = DefaultColor, outerColor = DefaultColor;
		float size = DefaultSize;
		MeshCount = 0;
		RunX = LineY = LineX = LineHeight = 0;
		FontTotalWidth = 0;
		for (int i = 0; i < _text.Length; i++)
		{
			Match tag = _text[i] == '<' ? TagReg.Match(_text, i) : Match.Empty;
			if (tag.Success)
			{
				flush(color, size);
				if (tag.Groups[1].Success)
					color = HexColorTools.HexToRGB(tag.Groups[1].Value);
				else if (tag.Groups[2].Success)
					size = float.Parse(tag.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture);
				else if (tag.Groups[3].Success)
					new_line(size);
				else if (tag.Groups[4].Success)
				{
					outerColor = color;
					string name = tag.Groups[4].Value;
					color = name.StartsWith("#") ? HexColorTools.HexToRGB(name) : DefaultColor;
				}
				else
					color = outerColor;
				i += tag.Length - 1;
				continue;
			}
			if (_text[i] == '\n')
			{
				flush(color, size);
				new_line(size);
				continue;
			}
			// As TextMesh measures: a full-width glyph is as wide as its size, a half-width one half as
			// wide, and a line as high as its largest size.
			float advance = size * (_text[i] >= 0x2E80 ? 1f : 0.5f);
			if (MaxWidth > 0 && LineX > 0 && LineX + advance > MaxWidth)
			{
				flush(color, size);
				new_line(size);
			}
			Run.Append(_text[i]);
			LineX += advance;
			LineHeight = Mathf.Max(LineHeight, size);
		}
		flush(color, size);
		FontTotalWidth = Mathf.Max(FontTotalWidth, LineX);
		FontTotalHeight = LineY + LineHeight;
		// Pieces of a longer text before stay, hidden.
		for (Transform old = transform.Find("ColorText_" + MeshCount); old != null; old = transform.Find("ColorText_" + MeshCount))
		{
			old.gameObject.SetActive(false);
			MeshCount++;
		}
	}

	void new_line(float size)
	{
		FontTotalWidth = Mathf.Max(FontTotalWidth, LineX);
		// An empty line is as high as the size in force.
		LineY += LineHeight > 0 ? LineHeight : size;
		LineX = RunX = LineHeight = 0;
	}

	/// <summary>
	/// Shows the collected piece in the next child mesh.
	/// </summary>
	void flush(Color color, float size)
	{
		if (Run.Length == 0)
		{
			RunX = LineX;
			return;
		}
		string meshName = "ColorText_" + MeshCount++;
		Transform piece = transform.Find(meshName);
		if (piece == null)
		{
			piece = new GameObject(meshName).transform;
			piece.gameObject.AddComponent(typeof(TextMesh));
			piece.parent = transform;
		}
		piece.gameObject.SetActive(true);
		piece.localPosition = new Vector3(RunX, LineY, 0);
		TextMesh mesh = (TextMesh)piece.GetComponent(typeof(TextMesh));
		mesh.text = Run.ToString();
		mesh.characterSize = size;
		mesh.color = color;
		Run.Length = 0;
		RunX = LineX;
	}
}
