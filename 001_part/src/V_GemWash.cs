/*
 * Holds the references for the gem washing screen: a hide button, the clip panel, the gold text,
 * number and lock picture arrays, materials and a PageDrag. It also holds the gem bag and the
 * selected gem's info on the upper side, the backgrounds and animated nodes on the lower side, and
 * the action buttons. It derives from MonoBehaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class V_GemWash : MonoBehaviour
{
    public GuiButtonWithEvent HideBtn;

    public Transform GemWashingClipObj;//洗宝石用的裁剪面板

    public TextMesh UseGoldNumText;
    /// <summary>
    /// BgNumTexts, BgLockPics and LookBtns are sized separately, and nothing here keeps them the
    /// same length.
    /// </summary>
    public GemWashBgNumObj[] BgNumTexts;
    public GemWashBgLockPicObj[] BgLockPics;

    public Material[] Materials;
    public Transform SelectTransform;
    public PageDrag PageDrag;
    public Transform CutSetParentObj;

    //上侧素材
    public Transform GemItem;
    public Transform GemBagStartPoint;
    public Transform SelectGemInfoObj;
    public The_2D_Tile_Sprite_MeshUV SelectGemBmpSpriteMeshUV;
    public Transform SelectGemEffectObj;
    public Transform SelectGemLevelObj;
    public The_2D_Tile_Sprite_MeshUV SelectGemLevelSpriteMeshUV;
    public TextMesh SelectGemBonusesText;
    public TextMesh SelectGemRangeNumText;
    public TextMesh SelectGemNowNumText;
    public TextMesh SelectGemCostCoinNumText;
    public TextMesh SelectGemNameText;
    public GameObject UseGoldOKObj;

    //下侧素材
    public Transform NodeBgtop;
    public Transform NodeBgBut;
    public Transform AnimateTop;//切换裁剪面板需要的东东
    public Transform AnimateBut;
    public Transform SeleLockBar;

    public GuiButtonWithEvent GemInlaidBtn;
    public GuiButtonWithEvent WashsBtn;
    public GuiButtonWithEvent UseGoldBtn;
    public GuiButtonWithEvent[] LookBtns;
    public GuiButtonWithEvent SelectGemInfoBtn;
}
