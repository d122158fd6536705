using System;
using UnityEngine;
/// <summary>
/// 升级界面的名将道具的英雄阵型界面
/// </summary>
[Serializable]
public class V_StrengthHeroBattleArray : MonoBehaviour
{
    /// <summary>
    /// 我的英雄-上下拉
    /// </summary>
    public GameObject[] MyHeros;
    /// <summary>
    /// 对方的英雄-上下拉
    /// </summary>
    public GameObject[] EnemyHeros;

    // 关闭
    public GuiButtonWithEvent CloseBtn;

    //  出战
    public GuiButtonWithEvent FightBtn;
    /// <summary>
    /// 外聚气道具加成，只显示一个所以是一个挂点
    /// </summary>
    public GameObject[] OutCheckPoints;
    /// <summary>
    /// 2D排序挂点
    /// </summary>
    public GameObject[] D2DPoints;

    /// <summary>
    /// Object used as the template for copies.
    /// </summary>
    public GameObject CopyCat;
    /// <summary>
    /// 选拖拽框
    /// </summary>
    public GameObject[] ButtonMoveBox;
    /// <summary>
    /// Empty slip object.
    /// </summary>
    public GameObject EmptySlip;

    /// <summary>
    /// 黄巾势力聚气图片
    /// </summary>
    public GameObject GatherEnemyIcon;
    /// <summary>
    /// 显示黄巾势力时的名字
    /// </summary>
    public GameObject GatherEnemyName;
    /// <summary>
    /// 显示黄巾势力的描述
    /// </summary>
    public GameObject GatherEnemyDes;
    /// <summary>
    /// 显示聚气成功的几级
    /// </summary>
    public ColorTextMain GatherEnemyLevelUpDes;
}
