using System;
using UnityEngine;

/// <summary>
/// Wing transfer confirmation popup, read by M_WingCcPop.
/// </summary>
[Serializable]
public class V_WingCcPop : MonoBehaviour
{
    public GuiButtonWithEvent ConfirmBtn;
    public GuiButtonWithEvent CancelBtn;
    public TextMesh Tips1Text;
    public TextMesh Tips2Text;
}
