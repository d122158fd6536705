/*
 * Holds one gem bag entry's image and level sprites, its ButtonMove, the bonus text with its
 * background, and the effect and level text objects.
 */
using UnityEngine;
using System;

[Serializable]
public class V_GemWashBagItem : MonoBehaviour {
    public The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
    public The_2D_Tile_Sprite_MeshUV LevelSpriteMeshUV;
    public ButtonMove BmpButtonMove;
    public TextMesh BonusesText;
    public Transform BonusesTextBgObj;
    public Transform EffectObj;
    public Transform LevelTextObj;
}
