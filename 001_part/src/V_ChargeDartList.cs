/*
 * Serialized references for one charge-dart list row: type sprite and object, name, level and
 * fighting texts, and an attack button with its object.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_ChargeDartList : ViewBase
{
    public The_2D_Tile_Sprite_MeshUV ChargeDart_Page_Type;
    public GameObject ChargeDart_Page_Type_Obj;
    public TextWarp ChargeDart_Page_Name;
    public TextMesh ChargeDart_Page_Level;
    public TextMesh ChargeDart_Page_Fighting_text;
    public GameObject ChargeDart_Page_Attack_Btn_Obj;
    public GuiButtonWithEvent ChargeDart_Page_Attack_Btn;
    public override void Awake()
    {

        base.Awake();
    }
}
