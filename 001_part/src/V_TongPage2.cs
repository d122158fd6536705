using System;
using UnityEngine;

/// <summary>
/// Guild prestige page (sea map), read by M_TongPage2.
/// </summary>
[Serializable]
public class V_TongPage2 : ViewBase
{
    public GuiButtonWithEvent BtnBackObj;
    public ColorTextMain InfoTextMesh;
    public Transform SeaMap;
    public TextMesh TitleObjText;
    public GameObject BackObj;
    public GameObject BeforePages;
    public GameObject NextPages;
    public GameObject Introduction;
    public GameObject ShieldUp;
    public GameObject SmallMapBase;
    public GameObject Title;
}
