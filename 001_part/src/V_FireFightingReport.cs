/*
 * Holds the report list's close button, Slip, item group and tip text.
 */
using UnityEngine;
using System;
[Serializable]
public class V_FireFightingReport : MonoBehaviour
{
    public GuiButtonWithEvent CloseBtn;
    public Slip Slip;
    public GameObject ItemsGroup;
    public GameObject TipsText;
}
