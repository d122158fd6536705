using System;
using UnityEngine;

/// <summary>
/// One row of the title list, read by M_TitleListObj. TitleBG holds the left, middle and right pieces of the background.
/// </summary>
[Serializable]
public class V_TitleListObj : MonoBehaviour
{
    public GuiButtonWithEvent CheckBox;
    public GameObject CheckBG;
    public GameObject TickObj;
    public GameObject AchievedTag;
    public GameObject TitleName;
    public GameObject Des;
    public GameObject[] TitleBG;
}
