/*
 * Serialized references for one chat message: icon, an AutoScaleForNineCube background, name,
 * colored text, sex icon and a second background.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_ChatPage_Item : ViewBase
{
    public Transform IconBg;

    public AutoScaleForNineCube ChatTextBg;

    public TextMesh NameText;

    public ColorTextMain ChatText;
    public Transform SexIcon;
    
    public Transform ChatTextBg1;

}
