/*
 * Holds four effect transforms, the hero container, and the chapter start point, scroll bar, slip
 * back and container, and Awake only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GatherHero : ViewBase
{
    public Transform UpgradeSucceed_Effect;//升级spine
    public Transform BuySuccessEffect;
    public Transform GatherSuccessEffect;
    public Transform StrengthSuccessEffect;
    public Transform GatherHero_Container;//两个父亲节点

    public Transform ChapterStarPoint;//两个父亲节点
    public Transform SlipScrollBar;//两个父亲节点
    public Transform SlipBack;//两个父亲节点
    public Transform ChapterContainer;//两个父亲节点

    public override void Awake()
    {
        base.Awake();
    }
}
