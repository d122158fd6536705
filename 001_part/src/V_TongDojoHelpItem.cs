using System;
using UnityEngine;

/// <summary>
/// One helper row of the guild dojo, read by M_TongDojoHelpItem.
/// </summary>
[Serializable]
public class V_TongDojoHelpItem : MonoBehaviour
{
    public GuiButtonWithEvent Btn;
    public GameObject Bmp;
    public TextMesh Name;
    public TextMesh PowerValue;
}
