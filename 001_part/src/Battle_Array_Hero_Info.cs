using UnityEngine;
using System;

/// <summary>
/// A hero head of the line-up page (scene version): its hero and whether it sits in the list
/// ("Left") or on a slot ("Right").
/// </summary>
[Serializable]
public class Battle_Array_Hero_Info : MonoBehaviour
{
    public string HeroId;
    public string HeroType;
    public string HeroCurrenType;
}
