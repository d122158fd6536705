/*
 * Holds the new-feature hint's text, arrow, frame, circle and icon. Root is static, so every
 * instance shares it.
 */
using System;
using UnityEngine;

// 新功能提示界面
[Serializable]
public class V_NewTeach : ViewBase
{
    public ColorTextMain TipsText;

    //提示根节点
    [NonSerialized]
    public static Transform Root;

    //箭头
    public Transform Arrow;

    //背景框
    public Transform MainBg;

    //绿色转圈圈
    public Transform Circle;

    //新系统图标
    public The_2D_Tile_Sprite_MeshUV HeadIcon;
}
