/*
 * Holds the top bar's currency, level and power texts, the charge and mail buttons, three red
 * circle images, the chat button and text, the mail effect, the drug start and prefab transforms,
 * and the gang arrays.
 */
using System;
using UnityEngine;
[Serializable]
public class V_MainSceneTopInfo : ViewBase
{
    public TextMesh GoldText;
    public TextMesh MoneyText;
    public TextMesh ExploitText;//声望域
    public TextMesh LevelText;
    public TextMesh PowerText;
    public GuiButtonWithEvent ChargeButton;
    public GuiButtonWithEvent MailButton;
    public GameObject HpRedCircleBmp;
    public GameObject HealthRedCircleBmp;
    public GameObject StaminaRedCircleBmp;

    public GuiButtonWithEvent ChatBtn;
    public ColorTextMain ChatText;
    public GameObject MailInEffect;

    public Transform Drug_start;
    public Transform Drug_perfab;

    /// <summary>
    /// Gang_Transform and Gang_Transform_TextMain are sized separately.
    /// </summary>
    public Transform[] Gang_Transform;
    public ColorTextMain[] Gang_Transform_TextMain;
}
