/*
 * Serialized references for one slaver list row: head, name, level, identity and hunts texts, and
 * a button with two texts.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BoatSlaverListItem : ViewBase
{
    public Transform HeadMap;
    public TextMesh SlaverName;
    public TextMesh Slaver_kuangti_level_value;
    public TextMesh Slaver_kuangti_Identity_value;
    public GuiButtonWithEvent Slaver_button;
    public TextMesh Slaver_button_text;
    public TextMesh Slaver_button_text_bg;
    public TextMesh Slaver_kuangti_Hunts_value;
    public override void Awake()
    {

        base.Awake();
    }
}
