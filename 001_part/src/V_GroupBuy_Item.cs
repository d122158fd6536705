/*
 * Holds one entry's head with its ButtonMove, score, buy icon, lock, name and price texts, and the
 * buy button with its ButtonMove and text. Awake only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GroupBuy_Item : ViewBase
{
    public Transform GroupBuyItem_Head;
    public ButtonMove GroupBuyItem_Head_Btn;
    public Transform GroupBuyItem_Hero_Score;
    public Transform GroupBuyItem_BuyIco;
    public Transform GroupBuyItem_Button_Lock;
    public TextMesh GroupBuyItem_name_text;
    public TextMesh GroupBuyItem_Text_Price;
    public Transform GroupBuyItem_Button_Buy;
    public ButtonMove GroupBuyItem_Button_Buy_Btn;
    public TextMesh GroupBuyItem_Text_BuyTf;
    public override void Awake()
    {
        base.Awake();
    }
}
