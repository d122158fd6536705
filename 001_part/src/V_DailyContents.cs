/*
 * Holds one daily entry's buttons, reward texts, image arrays, tip, label and button materials. It
 * also declares the same order, id, name and selection fields that V_Daily declares.
 */
using System;
using UnityEngine;
[Serializable]
public class V_DailyContents : ViewBase {
    //任务内容的三按钮
    public GameObject Daily_left_info_Get_Praise_Btn;
    public GameObject Daily_left_info_Get_Praise_Btn_text;
    public GameObject Daily_left_info_One_Key_Btn;
    public GameObject DailyContents_done;
    //奖励的文本
    public GameObject[] Daily_huodong_reward_text;//日常的奖励提示文字
    public GameObject[] Daily_huodong_reward_name;//日常奖励属性名称
    //副本的文本
    public GameObject Daily_huodong_money_tool_text;
    public GameObject Daily_huodong_money_tool;
    //大小图的切换
    public GameObject[] HeroGoldBmp;
    public GameObject[] HeroExpBmp;
    public GameObject[] HeroExploitBmp;
    public GameObject[] HeroMoneyBmp;
    public GameObject DailyContents_pic;//图片
    //日常的模块显示
    public GameObject Daily_huodong_money_huodong_tip;
    //节点
    public GameObject DailyContents_label;//label
    public Material[] button_matrial;
    public int sortNum;
    public string DailyId;
    public string DailyName;
    public bool IsSelect = false;
    public override void Awake() {
        base.Awake();
    }
}
