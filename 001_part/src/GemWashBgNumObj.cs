using UnityEngine;
using System;

/// <summary>
/// Two text fields shown on the background.
/// </summary>
[Serializable]
public class GemWashBgNumObj
{
	public TextMesh Text1;
	public TextMesh Text2;
}
