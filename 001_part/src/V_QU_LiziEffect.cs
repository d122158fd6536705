using System;
using UnityEngine;

/// <summary>
/// 强化界面的天工，无暇，完美。精粹，绝世，神话的文字的粒子特效
/// </summary>
[Serializable]
public class V_QU_LiziEffect : ViewBase
{

    /// <summary>
    /// 大球数组
    /// </summary>
    public GameObject[] BigBall;
    /// <summary>
    /// 粒子特效数组
    /// 0 - 2 为 #f90de6 11     2净化 1绿 0蓝  
    /// 4 - 6 粉 3蓝 4紫   
    /// 7 黄
    /// 8 橙
    /// 9 红
    /// </summary>
    public GameObject[] LiziEffect;
    /// <summary>
    /// Small ball groups kept per colour, so one colour can be shown without the others.
    /// </summary>
    public GameObject[] GreenSmallBall;

    public GameObject[] BlueSmallBall;

    public GameObject[] PurpleSmallBall;

    public GameObject[] OrangeSmallBall;

    public GameObject[] RedSmallBall;

    /// <summary>
    /// Only calls the base Awake.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
