/*
 * Fills a chapter star-reward panel from notifications. An Init event carrying EventThingsName
 * "StarRewards" writes the star count, sets the claim button through SetButtonState, and shows one
 * Reward slot per entry while hiding the rest of the six. A Refresh event carrying
 * "ChapterRewardRefresh" switches the button to Received, shows a success tip and passes its
 * EventParam on as on_SeamapStarRewardRefresh. Both handlers read loosely typed Haxe objects with
 * Reflect.field and coerce them where needed.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class ChapterReward_Init : MonoBehaviour
{
    
    /// <summary>
    /// Registers for both notification names. Each handler then filters on EventThingsName and
    /// returns early for any other event.
    /// </summary>
    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSeamapChapterReward_Init");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSeamapChapterReward_Refresh");
    }
    
    public virtual void on_HxSeamapChapterReward_Init(Notification e)
    {
        if (!(RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "StarRewards")))
        {
            return;
        }
        // EventParam must carry State, Stars and Rewards. Rewards is coerced to an array only when
        // it is not one already.
        object param = Reflect.field(e.data, "EventParam");
        object state = Reflect.field(param, "State");
        object stars = Reflect.field(param, "Stars");
        object rewards = Reflect.field(param, "Rewards");
        object rewardArray = rewards;
        if (!(rewards is Array))
        {
            rewardArray = (Array) RuntimeServices.Coerce(rewardArray, typeof(Array));
        }
        int rewardCount = HxArray.getLength((Array) rewardArray);
        Transform receivedBtn = transform.Find("ChapterReceivedBtn");
        Transform starsNum = transform.Find("SubTitle/Num");
        TextEffect starsEffect = ((TextEffect) starsNum.GetComponent("TextEffect"));
        // Appending an empty string turns the star value into text, and rebuild_text then
        // refreshes the effect so it shows the new text.
        TinyUI.Instance().SetObjText(starsNum, RuntimeServices.op_Addition(stars, string.Empty));
        starsEffect.rebuild_text();
        object stateText = state;
        if (!(state is string))
        {
            stateText = (string) RuntimeServices.Coerce(stateText, typeof(string));
        }
        SetButtonState((string) stateText, receivedBtn);
        Transform rewardItem = null;
        // Slot names are Reward plus the index, so the first entry fills Reward0. Each slot gets
        // name text, a material picked by the entry's Color, the count as text, and an icon mesh
        // from its Point object.
        for (int rewardIndex = 0; rewardIndex < rewardCount; rewardIndex++)
        {
            object rewardList = rewards;
            if (!(rewards is Array))
            {
                rewardList = (Array) RuntimeServices.Coerce(rewardList, typeof(Array));
            }
            object reward = HxArray.getChildByIndex((Array) rewardList, rewardIndex);
            object rewardName = Reflect.field(reward, "Name");
            object rewardPoint = Reflect.field(reward, "Point");
            object rewardNum = Reflect.field(reward, "Count");
            object rewardColor = Reflect.field(reward, "Color");
            rewardItem = transform.Find(RuntimeServices.op_Addition("Reward", rewardIndex));
            ((Component) rewardItem).gameObject.SetActive(true);
            Transform nameItem = rewardItem.Find("Name");
            Transform iconItem = rewardItem.Find("Icon");
            Transform numItem = rewardItem.Find("Num");
            TinyUI.Instance().SetObjText(nameItem, rewardName);
            ((Renderer) ((Component) nameItem).renderer).material = Common_Param_function.Instance().get_text_color(rewardColor is string ? (string) rewardColor : (string) RuntimeServices.Coerce(rewardColor, typeof(string)));
            TinyUI.Instance().SetObjText(numItem, RuntimeServices.op_Addition(rewardNum, string.Empty));
            TinyUI instance = TinyUI.Instance();
            Transform obj = iconItem;
            object iconPoint = rewardPoint;
            if (!(rewardPoint is DynamicObject))
            {
                iconPoint = (DynamicObject) RuntimeServices.Coerce(iconPoint, typeof(DynamicObject));
            }
            instance.SetObjMesh(obj, (DynamicObject) iconPoint);
            TextEffect nameEffect = ((TextEffect) ((Component) nameItem).GetComponent("TextEffect"));
            nameEffect.rebuild_text();
        }
        // Hides the leftover slots up to six. For example, four rewards show Reward0 to Reward3
        // and hide Reward4 and Reward5, while six or more rewards hide nothing.
        for (int j = rewardCount; j < 6; j++)
        {
            rewardItem = transform.Find(RuntimeServices.op_Addition("Reward", System.Convert.ToInt32(j)));
            ((Component) rewardItem).gameObject.SetActive(false);
        }
    }
    
    public virtual void on_HxSeamapChapterReward_Refresh(Notification e)
    {
        if (!(RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "ChapterRewardRefresh")))
        {
            return;
        }
        object param = Reflect.field(e.data, "EventParam");
        Transform receivedBtn = transform.Find("ChapterReceivedBtn");
        // A successful claim ends in Received whatever state the panel showed before.
        SetButtonState("Received", receivedBtn);
        NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>领取奖励成功！");
        NotificationCenter.DefaultCenter().PostNotification(this, "on_SeamapStarRewardRefresh", param);
    }
    
    /// <summary>
    /// Complete gets its own sprite and click layer 2, the layer ChapterReward_ShowCloseWin sets
    /// while the window is open. Inprogress and Received share one sprite and layer 1000, which no
    /// code in these files sets as the current layer. Any other state leaves the button untouched.
    /// </summary>
    public virtual void SetButtonState(string state, Transform button)
    {
        GuiButton guiButton = ((GuiButton) button.GetComponent("GuiButton"));
        string buttonState = state;
        if (buttonState == "Complete")
        {
            TinyUI.Instance().SetObjMesh(button, 838, 214);
            guiButton.MyClickLayer = 2;
        }
        else if (buttonState == "Inprogress")
        {
            TinyUI.Instance().SetObjMesh(button, 838, 284);
            guiButton.MyClickLayer = 1000;
        }
        else if (buttonState == "Received")
        {
            TinyUI.Instance().SetObjMesh(button, 838, 284);
            guiButton.MyClickLayer = 1000;
        }
    }
    
    public virtual void Main()
    {
    }
    
    public ChapterReward_Init()
    {
    }
}
