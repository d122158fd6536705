using System;
using UnityEngine;
using TNetSdk;
using ProtoBuf;
using Kernel;

/// <summary>
/// 人物和多个模型的父类
/// </summary>
[Serializable]
public class V_Role : MonoBehaviour
{
    //合体翅膀
    public GameObject[] Wings;



}
