/*
 * The public fields hold the popup's buttons, radio object and name text for Unity to fill from
 * the prefab; the class has no behaviour of its own.
 */
using System;
using UnityEngine;

/// <summary>
/// Guild creation popup, read by M_TongCreateTongPop.
/// </summary>
[Serializable]
public class V_TongCreateTongPop : MonoBehaviour
{
    public GuiButtonWithEvent ConfirmBtn;
    public GuiButtonWithEvent CancelBtn;
    public GuiButtonWithEvent EditBtn;
    public GuiButtonWithEvent RandNameBtn;
    public GuiButtonWithEvent CopperCreatelBtn;
    public GuiButtonWithEvent GoldCreateBtn;
    public Transform RadioObj;
    public TextMesh TongNameText;
}
