/*
 * Holds an array of hero head buttons and a battle-array button.
 */
using System;
using UnityEngine;


/// <summary>
/// 英雄头像籍
/// </summary>
[Serializable]
public class V_PeoplePropertyIconContainer : MonoBehaviour
{
    /// <summary>
    /// 英雄按钮
    /// </summary>
    public BagHeroModelHeadObj[] HeroButton;
    public GuiButtonWithEvent BattleArrayBtn;
    /// <summary>
    /// This method is virtual and empty, so calling it does nothing unless a subclass overrides it.
    /// </summary>
    public virtual void Main()
    {
        
    }
}
