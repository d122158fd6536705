using System;
using UnityEngine;

/// <summary>
/// Guild list shown to a player without a guild, read by M_TongInitation. TongsElement is the row prefab.
/// </summary>
[Serializable]
public class V_TongInitation : MonoBehaviour
{
    public GuiButtonWithEvent HideBtn;
    public GuiButtonWithEvent CreateTongBtn;
    public PageDrag PageDrag;
    public UnityTween Tween;
    public Transform TongsElement;
    public Transform BackMidPos;
    public GameObject TongsElementCut;
    public GameObject InitationList;
    public GameObject Instruction;
    public GameObject Leftbg;
    public GameObject Close_ButtonFix;
}
