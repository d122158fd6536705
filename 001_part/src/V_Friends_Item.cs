/*
 * Holds one friend row's four buttons, head and sex icons, texts, pop menu and text transform.
 * Awake is not overridden here, so ViewBase's Awake applies unchanged.
 */
using UnityEngine;
using System;

[Serializable]    
public class V_Friends_Item : ViewBase{  
    public GuiButtonWithEvent BgBtn;
    public GuiButtonWithEvent CheckHeroBtn;
    public GuiButtonWithEvent CancelFriendBtn;
    public GuiButtonWithEvent ChatBtn;
    public The_2D_Tile_Sprite_MeshUV HeadIcon;
    public The_2D_Tile_Sprite_MeshUV SexIcon;
    public TextMesh NameText;
    public TextMesh LocationText;
    public GameObject PopMenu; 
    public Transform TextTransform; 
}
