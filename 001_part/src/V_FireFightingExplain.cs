/*
 * Holds a close button and the explanation text, and derives from MonoBehaviour.
 */
using UnityEngine;
using System;
[Serializable]
public class V_FireFightingExplain : MonoBehaviour
{
    public GuiButtonWithEvent CloseBtn;
    public ColorTextMain ExplainText; 
}
