/*
 * Holds an auto-scaled object, the LeftTop and RightDown transforms and an AutoScaleForNineCube
 * component.
 */
using UnityEngine;
using System;
[Serializable]    
public class V_ClickMenu : ViewBase {
    public GameObject AutoScaleObj;
    public Transform LeftTop;
    public Transform RightDown;
    public AutoScaleForNineCube AutoScaleForNineCube; 
}
