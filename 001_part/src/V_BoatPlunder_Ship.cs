/*
 * Serialized references for one ship on the plunder screen: name text, a panel, three title icons
 * each paired with a point transform, and a 3D camera.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BoatPlunder_Ship : ViewBase
{
    public TextMesh NameTxt;
    public Transform Panel;
    public Transform PanelPoint;
    public Transform TitleIcon1;
    public Transform TitleIcon2;
    public Transform TitleIcon3;
    public Transform TitleIcon1Point;
    public Transform TitleIcon2Point;
    public Transform TitleIcon3Point;
    public Camera cam3d;
    public override void Awake()
    {
        base.Awake();
    }
}
