/*
 * Holds two tip layouts, LongTips and ShortTips, each with its own images and text, plus a
 * background click button. The long layout has separate item and hero groups, each with its own
 * images, texts and a star array.
 */
using UnityEngine;
using System;
[Serializable]
public class V_GameDesContainer : ViewBase
{
    public GuiButtonWithEvent BgClick;
    public GameObject LongTips;
    public GameObject ShortTips;

    public The_2D_Tile_Sprite_MeshUV ShortMap;
    public ColorTextMain ShortColorText;
    public The_2D_Tile_Sprite_MeshUV ShortGemLevel;

    public ColorTextMain LongColorText;

    public GameObject LongItem;
    public GameObject LongHero;

    public The_2D_Tile_Sprite_MeshUV LongItemMap;
    public TextMesh LongItemAmountText;
    public The_2D_Tile_Sprite_MeshUV LongItemLevel;
    public The_2D_Tile_Sprite_MeshUV LongHeroMap;
    public TextMesh LongHeroStrength;

    public The_2D_Tile_Sprite_MeshUV[] LongHeroStars;
}
