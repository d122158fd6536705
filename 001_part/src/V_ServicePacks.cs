using System;
using UnityEngine;
/// <summary>
/// 三、 服务礼包界面
/// </summary>
[Serializable]
public class V_ServicePacks : ViewBase
{
    /// <summary>
    /// 市场系统：类型按钮底图
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV[] Type_button_trans_uv;

    
    /// <summary>
    /// Labels for the type buttons. Entries line up by index with Type_button_trans_uv and
    /// Type_button.
    /// </summary>
    public TextMesh[] Type_button_trans_txt;

    /// <summary>
    /// 服务礼包左侧按钮
    /// </summary>
    public GuiButtonWithEvent[] Type_button;
    /// <summary>
    /// Objects of the type buttons, so a button can be hidden without removing its handler.
    /// </summary>
    public GameObject[] Type_button_obj;
    /// <summary>
    /// Content box for the right side.
    /// </summary>
    public GameObject ContentBox_obj;
    /// <summary>
    /// 服务礼包右侧底板
    /// </summary>
    public GameObject ServicePacks_Right_Contents_Box;
    /// <summary>
    /// 服务礼包右侧资源框
    /// </summary>
    public Transform ServicePacks_Right_Contents_past;
    /// <summary>
    /// 服务礼包右侧王者卡套装的获得的数量
    /// </summary>
    public GameObject ServicePacks_Series_Cards_Nums;
    /// <summary>
    /// 服务礼包右侧进度条
    /// </summary>
    public GameObject ServicePacks_Qualification_Progress;
    /// <summary>
    /// 服务礼包右侧进度条名字
    /// </summary>
    public TextMesh ServicePacks_Qualification_Progress_text;
    /// <summary>
    /// 服务礼包右侧进度条根节点
    /// </summary>
    public Transform ServicePacks_Qualification_Progress_progressBar;
    /// <summary>
    /// 服务礼包右侧领取奖励按钮
    /// </summary>
    public GameObject ServicePacks_IsGet_Reward_Btn;
    /// <summary>
    /// 服务礼包右侧领取的奖励文字
    /// </summary>
    public GameObject ServicePacks_GetterRewards;
    /// <summary>
    /// Fixed parts of the reward line. The amount goes between them.
    /// </summary>
    public TextMesh ServicePacks_GetterRewards_left_fixed_text;
    public TextMesh ServicePacks_GetterRewards_middle_fixed_text;

    /// <summary>
    /// 服务礼包右侧进度条
    /// </summary>
    public ColorTextMain Left_ColorText;

    /// <summary>
    /// 服务礼包右侧进度条
    /// </summary>
    public ColorTextMain Right_ColorText;

    /// <summary>
    /// Instruction block. Its color text carries equipment and drug tips.
    /// </summary>
    public GameObject ServicePack_Des_instruct;
    public ColorTextMain ServicePack_Des_instruct_equip_drug_tips;

    /// <summary>
    /// Editable text object.
    /// </summary>
    public GameObject EditText;
    /// <summary>
    /// 服务礼包右侧资源条挂点
    /// </summary>
    public Transform RewardItem_StartPoint;
    /// <summary>
    /// 服务礼包右侧资源条挂点
    /// </summary>
    public Transform RewardItem_Parent;

    /// <summary>
    /// 服务礼包右侧拖拽条
    /// </summary>
    public Slip ServicePacks_Drag_Part_Back;

    /// <summary>
    /// The first type button is placed at TypeBtn_Pos, and all type buttons go under
    /// TypeBtn_Parent.
    /// </summary>
    public Transform TypeBtn_Pos;

    public Transform TypeBtn_Parent;
    /// <summary>
    /// Only calls the base Awake.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
