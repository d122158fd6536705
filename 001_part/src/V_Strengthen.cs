using System;
using UnityEngine;


/// <summary>
/// 强化界面
/// </summary>
[Serializable]
public class V_Strengthen : ViewBase
{
    /// <summary>
    /// 战斗力数字
    /// </summary>
    public TextMesh CombatEffectivenessText;
    /// <summary>
    /// 元宝已选择对勾
    /// </summary>
    public GameObject GoldSelectedObj;

    /// <summary>
    /// 强化界面的大图
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV  BmpSpriteMeshUV;
    /// <summary>
    /// 强化等级文字
    /// </summary>
    public TextMesh StrengthenLevelText;
    /// <summary>
    /// 强化等级+1
    /// </summary>
    public Transform StrengthenLevelObj;
    /// <summary>
    /// 装备类型
    /// </summary>
    public TextMesh EquipTypeText;
    /// <summary>
    /// 装备等级
    /// </summary>
    public TextMesh EquipLevelText;
    /// <summary>
    /// 装备名字
    /// </summary>
    public TextMesh EquipNameText;
    /// <summary>
    /// 装备装备
    /// </summary>
    public TextMesh EquipQualutyText;
    /// <summary>
    /// 强化上限
    /// </summary>
    public TextMesh EquipMaxLevelText;
    /// <summary>
    /// 合并成功富文本
    /// </summary>
    public ColorTextMain EquipStrengthenLevelColorFont;
    /// <summary>
    /// 警戒成功富文本
    /// </summary>
    public ColorTextMain EquipDeifyLevelColorFont;
    /// <summary>
    /// 装备属性富文本
    /// </summary>
    public ColorTextMain EquipPropertyColorFont;
    /// <summary>
    /// 强化属性富文本
    /// </summary>
    public ColorTextMain EquipStrengthenPropertyColorFont;
    /// <summary>
    /// 出售金额文字
    /// </summary>
    public TextMesh SellPriceText;
    /// <summary>
    /// 出售的铜板
    /// </summary>
    public Transform SellPriceBmp;
    /// <summary>
    /// 成功率文字
    /// </summary>
    public TextMesh SuccessRateText;
    /// <summary>
    /// 使用灵武神甲
    /// </summary>
    public ColorTextMain UseGoldColorFont;

    /// <summary>
    /// 隐藏按钮
    /// </summary>
    public GuiButtonWithEvent HideBtn;

    /// <summary>
    /// 一键合并按钮
    /// </summary>
    public GuiButtonWithEvent StrengthenOneceBtn;
    /// <summary>
    /// 一键合并文字
    /// </summary>
    public TextMesh StrengthenOneceText;
    /// <summary>
    /// 一键合并文字
    /// </summary>
    public TextMesh StrengthenOneceBgText;
    /// <summary>
    /// 合并按钮的文字背景
    /// </summary>
    public GameObject StrengthenOneceObj;
    /// <summary>
    /// 十连合并
    /// </summary>
    public GuiButtonWithEvent StrengthenTenTimesBtn;
    /// <summary>
    /// 十连理想的文字
    /// </summary>
    public TextMesh StrengthenTenTimesText;
    /// <summary>
    /// 十连理想的文字
    /// </summary>
    public TextMesh StrengthenTenTimesBgText;
    /// <summary>
    /// 十连理想的文字背景
    /// </summary>
    public GameObject StrengthenTenTimesObj;
    /// <summary>
    /// 清除冷却时间
    /// </summary>
    public GuiButtonWithEvent ClearCoolingTimeBtn;
    /// <summary>
    /// 铜版使用说明
    /// </summary>
    public GuiButtonWithEvent GetCopperInstructionBtn;
    /// <summary>
    /// 强化使用说明
    /// </summary>
    public GuiButtonWithEvent StrengthenInstructionBtn;
    /// <summary>
    /// 使用元宝先中框
    /// </summary>
    public GuiButtonWithEvent UseGoldCheckBtn;
    /// <summary>
    /// 使用元宝选中打勾
    /// </summary>
    public GameObject UseGoldSelectedObj;
    /// <summary>
    /// 冷却时间的数字
    /// </summary>
    public TextMesh CoolingText;
    /// <summary>
    /// 启阵处理
    /// </summary>
    public Transform DeifyTipPop;
    /// <summary>
    /// 界面提示说明
    /// </summary>
    public Transform InstructionTipPop;
    /// <summary>
    /// 强化时弹出的对话框
    /// </summary>
    public Transform StrengthenCoolingPop;

    /// <summary>
    /// Only calls the base Awake. Every field above is linked from outside.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
