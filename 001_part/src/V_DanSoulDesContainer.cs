/*
 * Holds a tip text and a close button, and derives from MonoBehaviour, not ViewBase.
 */
using UnityEngine;
using System;
[Serializable]
public class V_DanSoulDesContainer : MonoBehaviour   { 
    public ColorTextMain TipsText;
    public GuiButtonWithEvent CloseBtn;
}
