/*
 * Holds one hero entry's list index and its hero data record.
 */
using System;
using UnityEngine;

[Serializable]
public class GatherHero_EachHeroInfo : MonoBehaviour
{
    public int HeroId;
    public  haxe.lang.DynamicObject HeroInfo = new  haxe.lang.DynamicObject();
}
