/*
 * Holds the gift nodes' parent and two Transform arrays for progress and buttons, and Awake only
 * calls the base.
 */
using UnityEngine;
using System;

[Serializable]
public class V_GameGift : ViewBase
{
    public Transform Game_Point_Gift_child;//节点礼包的父亲节点
    public Transform[] Game_Point_Gift_Pro;
    public Transform[] Game_Point_Gift_Btn;
    
    public override void Awake()
    {
        base.Awake();
    }
}
