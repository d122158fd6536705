using System;
using UnityEngine;

/// <summary>
/// One guild row of the guild list, read by M_TongInitationTongItem.
/// </summary>
[Serializable]
public class V_TongInitationTongItem : MonoBehaviour
{
    public ButtonMove BtnMove;
    public Transform TongCamp;
    public TextMesh TongNameText;
    public TextMesh TongLevelText;
    public TextMesh TongMasterText;
    public TextMesh TongNumText;
    public TextMesh TongRankingText;
    public TextMesh TongCampText;
    public TextMesh ApplyBtnText;
    public TextMesh ApplyBtnBgText;
}
