/*
 * Holds the ranking screen's materials, page drags, own-position text, title texts and title
 * buttons. Awake only calls the base Awake.
 */
using System;
using UnityEngine;

/// <summary>
/// 排行榜界面
/// </summary>
[Serializable]
public class V_Ranking: ViewBase
{



    public Material[] material;
    public PageDrag PageDrag;

    public TextMesh MyPosition;
    /// <summary>
    /// 排行标题文字
    /// </summary>
    public TextMesh[] TitleText;
    public GameObject PageDragBar;
    public PageDrag TitleDragBack;
    public ButtonMove[] TitleBtnMove;

    public override void Awake()
    {
        base.Awake();
    }
}
