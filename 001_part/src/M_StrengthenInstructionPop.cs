/*
 * Shows one of two help texts in a popup: Show(2) gives the equipment strengthening rules and any
 * other type gives the ways to earn the currency. Show brings the popup forward by setting its
 * local z to 10; the button's on_release calls Hide, which pushes its world z to -1100 and sets
 * the click layer to 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public class M_StrengthenInstructionPop : MonoBehaviour
{

    public V_StrengthenInstructionPop Viewer;
    public NotificationCenter Msger;

    int type;

    // Use this for initialization
    public virtual void Start()
    {
        AddEventListeners();

    }
    public virtual void AddEventListeners()
    {
        Viewer.Btn.AddObserver(this, "on_release");
    }

    void on_release(Notification e)
    {
        Hide();
    }
    public virtual void Show(int _type)
    {
        type = _type;
        // Only type 2 selects the strengthening text; every other value falls to the second text.
        if (2 == _type)
        {
            Viewer.TitleText.text = ColorFont.getColorText("#ffff00", "装备强化");
            Viewer.ColorFont.change_text("<s:0.05><c:ffffff>1.  装备强化可以提升装备的主属性值，不同类型的装备其强化出的基本属性也不相同。" +
                "<n>2.  装备强化会消耗一定的贝里，同时强化所消耗的贝里会增加到装备售价上。" +
                "<n>3.  强化等级越高，强化后的冷却时间就越长，成功率也会降低。" +
                "<n>4.  强化冷却后时间累计满4小时，强化则无法进行。");

        }
        else
        {
            Viewer.TitleText.text = ColorFont.getColorText("#ffff00", "如何获得贝里？");
            Viewer.ColorFont.change_text("<s:0.05><c:ffffff>1.每个关卡最后<c:00ff00>BOSS<c:ffffff>会掉落贝里。"+
                "<n><c:ffffff>2.<c:00ff00>竞技场<c:ffffff>抢夺别人聚敛的财富和领取自己的聚敛的财富。"+
                "<n><c:ffffff>3.<c:00ff00>深海宝藏中探宝<c:ffffff>可获得大量贝里。"+
                "<n><c:ffffff>4.参加<c:00ff00>BOSS战<c:ffffff>，可获得大量贝里。"+
                "<n><c:ffffff>5.完成<c:00ff00>百环任务<c:ffffff>可获得大量贝里。" +
                "<n>");
        }
        // Show sets local z, while Hide sets world z, so the two positions are in different
        // spaces.
        Viewer.transform.localPosition = new Vector3(Viewer.transform.localPosition.x, Viewer.transform.localPosition.y, 10);
    }
    public virtual void Hide()
    {
        // Returns clicks to layer 2 on close.
        ClickLayer.NowClickLayer = 2;
        Viewer.transform.position = new Vector3(Viewer.transform.position.x, Viewer.transform.position.y, -1100);
    }

}
