/*
 * Holds a menu button and its state effect object.
 */
using UnityEngine;
using System;
[Serializable]    
public class V_GameMenu_Btn : ViewBase
{
    public GameObject StateEffect;
    public GuiButtonWithEvent GameMenuBtn; 
}
