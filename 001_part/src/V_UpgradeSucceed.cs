using System;
using UnityEngine;

/// <summary>
/// Skill upgrade result popup, read by M_UpgradeSucceed.
/// </summary>
[Serializable]
public class V_UpgradeSucceed : MonoBehaviour
{
    public GuiButtonWithEvent btn_close;
    public The_2D_Tile_Sprite_MeshUV skill_img;
    public TextMesh skill_name;
    public TextWarp skill_desc;
}
