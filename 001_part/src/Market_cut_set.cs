using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// The market's item list (scene version) as Market_Init calls it. No loaded view holds the scene
/// version, so its members do nothing.
/// </summary>
[Serializable]
public class Market_cut_set : MonoBehaviour
{
	public virtual void Create_all_Ietm(int ItemsNums)
	{
	}

	public virtual void Create_Ietm(int ItemsNums)
	{
	}

	public virtual void Set_Item_Data(int num, DynamicObject item)
	{
	}

	public virtual void set_gameobject_show_hide(GameObject obj, float _p)
	{
	}

	public virtual void type_tag(GameObject obj, int t)
	{
	}
}
