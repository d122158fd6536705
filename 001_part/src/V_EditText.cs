/*
 * Holds the wrapped input text, a text mesh, an edit button and a HasWarp flag that defaults to
 * false.
 */
using System;
using UnityEngine;
[Serializable]
public class V_EditText : ViewBase
{
    public TextWarp InputShowText;
    public TextMesh TextMesh;
    public bool HasWarp;
    public GuiButtonWithEvent EditBtn;
    public override void Awake()
    {
        base.Awake();
    }
}
