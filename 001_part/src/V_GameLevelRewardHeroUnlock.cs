/*
 * Holds the unlocked hero's head image, its occupation and name texts, and an effect object, and
 * Awake only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GameLevelRewardHeroUnlock : ViewBase {
    public The_2D_Tile_Sprite_MeshUV HeroUnlock_Head_Bmp;
    public TextMesh HeroUnlock_Occupation_Text;
    public TextMesh HeroUnlock_Name_Text;
    public GameObject HeroUnlockEffect;
    public override void Awake() {
        base.Awake();
    }
}
