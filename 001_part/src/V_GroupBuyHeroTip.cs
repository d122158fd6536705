/*
 * Extends V_CommonTip with a confirm button, a hero head and content text. Its Awake reaches
 * ViewBase through V_CommonTip.Awake.
 */
using UnityEngine;
using System;


[Serializable]
public class V_GroupBuyHeroTip : V_CommonTip{
    public GuiButtonWithEvent GroupBuyHero_Button_Confirm;
    public The_2D_Tile_Sprite_MeshUV GroupBuyHero_HeroHead;
    public ColorTextMain GroupBuyHero_Content; 
    public override void Awake()
    {
        base.Awake();
    }
}
