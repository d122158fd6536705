using System;
using UnityEngine;

/// <summary>
/// 人偶管理
/// </summary>
[Serializable]
public class V_PeopleDoll : MonoBehaviour
{

    /// <summary>
    /// Derives from MonoBehaviour rather than ViewBase, so it gets no ViewBase setup. Model3D holds
    /// the 3D body, and Panel2D holds the overhead bar and name.
    /// </summary>
    public Transform Model3D;

    /// <summary>
    /// 血量+名字
    /// </summary>
    public Transform Panel2D;

    /// <summary>
    /// Point the 2D panel follows above the model.
    /// </summary>
    public Transform PanelPoint;

    /// <summary>
    /// 血量
    /// </summary>
    public Transform BloodBar;

    /// <summary>
    /// Background behind BloodBar. It is kept separate so only the fill is changed.
    /// </summary>
    public Transform BloodBarBG;

    /// <summary>
    /// 名字
    /// </summary>
    public ColorTextMain NameTxt;


    /// <summary>
    /// 触发对话按钮
    /// </summary>
    public GuiButtonWithEvent VB;

    /// <summary>
    /// Wing objects. Other code may turn them on or off.
    /// </summary>
    public GameObject[] Wings;
}
