/*
 * Holds the hero's name, profession, skill name and icon, quality icon and confirm button.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GetHeroEffect : ViewBase
{
    public TextMesh NameText;
    public TextMesh ProfessionText;

    public TextMesh SkillNameText;
    public The_2D_Tile_Sprite_MeshUV SkillIcon;
    public Transform QualityIcon;
    public GuiButtonWithEvent ConfirmBtn;
}
