using UnityEngine;
using System;
using haxe.lang;
using Boo.Lang.Runtime;

/// <summary>
/// One activity of the packs' left column. ServicePacks_Init fills it (Contents, Data, Type, its
/// 1-based slot) and calls initFunction; a release highlights it, shows its text on the right and
/// its rewards: Type "", card or talent show the single claim button (with the talent progress),
/// the other types fill the reward rows from Data.
/// </summary>
[Serializable]
public class ServicePacks_Vertical_Contents_Select : MonoBehaviour {
    public bool IsPast;
    public Transform ServicePacksObject;
    public string content;
    public string type;
    public object contentsData;
    public int selectNum;
    ServicePacks_Init ServicePacksInitJs;
    ServicePacks_Rewards_Cut_Set RewardsJs;

    /// <summary>
    /// A single reward's Data carries its State; EXPIRED marks the activity as past.
    /// </summary>
    public virtual void initFunction() {
        ServicePacksInitJs = (ServicePacks_Init)ServicePacksObject.GetComponent("ServicePacks_Init");
        RewardsJs = (ServicePacks_Rewards_Cut_Set)ServicePacksInitJs.ServicePacks_Drag_Part_Content_T.GetComponent("ServicePacks_Rewards_Cut_Set");
        IsPast = !(contentsData is Array) && object.Equals(Reflect.field(contentsData, "State"), "EXPIRED");
    }

    public virtual void on_release() {
        ServicePacksInitJs.game_set_figure_select(selectNum);
        ServicePacksInitJs.set_right_contents(content, IsPast);
        showRewardContent();
    }

    public virtual void showRewardContent() {
        ServicePacksInitJs.init_state();
        RewardsJs.clean_item(0);
        if (type == string.Empty || type == "card" || type == "talent") {
            Transform gainT = ServicePacksInitJs.transform.Find("ServicePacks_IsGet_Reward_Btn");
            ServicePacksInitJs.set_gameobject_show_hide("ServicePacks_IsGet_Reward_Btn", true);
            bool canGain = object.Equals(Reflect.field(contentsData, "State"), "COMPLETED");
            ServicePacks_Gain_Reward_Click gainJs = (ServicePacks_Gain_Reward_Click)gainT.GetComponentInChildren(typeof(ServicePacks_Gain_Reward_Click));
            gainJs.RewardId = Reflect.field(contentsData, "Id");
            ((GuiButton)gainJs.GetComponent("GuiButton")).MyClickLayer = canGain ? 1 : 0;
            ServicePacksInitJs.Gain_Button_Statu(gainJs.gameObject, canGain);
            if (type == "card") {
                ServicePacksInitJs.set_gameobject_show_hide("ServicePacks_Series_Cards_Nums", true);
            } else if (type == "talent") {
                ServicePacksInitJs.set_gameobject_show_hide("ServicePacks_Qualification_Progress", true);
                int current = RuntimeServices.UnboxInt32(Reflect.field(contentsData, "Current"));
                int total = RuntimeServices.UnboxInt32(Reflect.field(contentsData, "Total"));
                Transform textT = ServicePacksInitJs.transform.Find("ServicePacks_Qualification_Progress/ServicePacks_Qualification_Progress_text");
                if (textT != null) {
                    ((TextMesh)textT.GetComponent(typeof(TextMesh))).text = System.Math.Min(current, total) + "/" + total;
                }
            }
            return;
        }
        ServicePacksInitJs.set_gameobject_show_hide("ServicePacks_GetterRewards", true);
        int length = HxArray.getLength((Array)contentsData);
        // Only soul and vip rows can be asked about; soul asks with CheckInfo, vip with CheckVIPInfo.
        bool isClick = type == "soul" || type == "vip";
        for (int i = 0; i < length; i++) {
            RewardsJs.Set_Item_Data(i, (DynamicObject)HxArray.getChildByIndex((Array)contentsData, i), isClick, type == "soul" ? 1 : 0);
        }
        RewardsJs.clean_item(length);
        ServicePacksInitJs.Set_Drag_nums(RewardsJs.Drag_Vertor(length));
    }
}
