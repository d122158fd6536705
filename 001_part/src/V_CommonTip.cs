/*
 * Holds a tip's background, cancel button and text. V_GroupBuyHeroTip derives from this class and
 * inherits these fields.
 */
using System;
using UnityEngine;
[Serializable]
public class V_CommonTip : ViewBase 
{
    public Transform CommonTip_bg;
    public GuiButtonWithEvent CommonTip_cannel_btn;
    public TextMesh CommonTip_text;
    public override void Awake() 
	{
        base.Awake();
	}
}
