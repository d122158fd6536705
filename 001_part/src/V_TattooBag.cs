/*
 * Holds the tattoo bag's hide and bag buttons, properties panel, cut-set object and right-side
 * transform. Awake only calls the base Awake.
 */
using System;
using UnityEngine;


//武魂包
[Serializable]
public class V_TattooBag : ViewBase
{
    public GuiButtonWithEvent HideBtn;
    public GuiButtonWithEvent BagBtn;
    public GameObject TattooHeroPropertiesPanel;
    /// <summary>
    /// 武魂包武魂
    /// </summary>
    public GameObject TattooBagCutSet;
    public Transform BagRightObj;
    public override void Awake()
    {
        // 在此做初始化工作
        base.Awake();
    }
}
