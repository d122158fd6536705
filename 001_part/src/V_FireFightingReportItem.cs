/*
 * Holds one report row's time text, view button and description text.
 */
using UnityEngine;
using System;
[Serializable]
public class V_FireFightingReportItem : MonoBehaviour
{
    public GameObject TimeText;
    public GuiButtonWithEvent ViewBtn;
    public ColorTextMain DesText;
}
