/*
 * Holds one left list button and its title text.
 */
using UnityEngine;
using System;
[Serializable]
public class V_LimitActivityLeftBtnItem : MonoBehaviour
{
    public GuiButtonWithEvent Btn;
    public TextMesh TitleText;
}
