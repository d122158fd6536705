using System;
using UnityEngine;

/// <summary>
/// 人物和多个模型的父类
/// </summary>
[Serializable]
public class V_Role : MonoBehaviour
{
    //合体翅膀
    public GameObject[] Wings;



}
