using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// A glow behind the TextMesh on this object: a child mesh "TextEffect" with the same text in
/// EffectColor, without colour markup, just behind it. The text is copied by rebuild_text(), which
/// callers run after each change of the text.
/// </summary>
[System.Serializable]
public class TextEffect : MonoBehaviour
{
	public EffectType Effect = EffectType.GlowEffect;
	public Color EffectColor = Color.black;

	public virtual void Start()
	{
		rebuild_text();
	}

	public virtual void rebuild_text()
	{
		if (Effect == EffectType.None)
			return;
		Transform glow = transform.Find("TextEffect");
		if (glow == null)
		{
			glow = new GameObject("TextEffect").transform;
			glow.gameObject.AddComponent(typeof(TextMesh));
			glow.parent = transform;
			glow.localPosition = new Vector3(0, 0, 0.01f);
		}
		TextMesh text = (TextMesh)GetComponent(typeof(TextMesh));
		TextMesh glowText = (TextMesh)glow.GetComponent(typeof(TextMesh));
		glowText.text = Regex.Replace(text.text ?? string.Empty, "</?color[^>]*>", string.Empty);
		glowText.color = EffectColor;
	}
}
