using System;
using UnityEngine;
/// <summary>
/// 任务界面_任务条
/// </summary>
[Serializable]
public class V_Mission_Item : ViewBase
{
    /// <summary>
    /// Complete button and row button are plain objects, not button components. Other code attaches
    /// behaviour to them.
    /// </summary>
    public GameObject CompleteBtn;

    public GameObject MissionItemBtn;

   /// <summary>
   /// 任务类型标志
   /// </summary>
   public Transform MissionTitleBg2;

   /// <summary>
   /// 任务已完成标志
   /// </summary>
   public Transform MissionTitleBg3;

    /// <summary>
    /// 任务类型标志
    /// </summary>
    public GameObject MissionTitleType;
    /// <summary>
    /// 任务描述
    /// </summary>
    public ColorTextMain MissionContent;
    /// <summary>
    /// Background of the task row.
    /// </summary>
    public Transform MissionBg;
}
