/*
 * Runs the bag's combine popup with six picture items: items 3 to 5 show required conditions and
 * items 0 to 2 show reel entries. Events arrive on the default center as "on_HxBagReelAccept".
 * Init fills the items, Show raises the popup and the click layer, and Hide pushes it back and
 * resets the window id. Each item's Index is kept in indexs so item clicks can be reported. The
 * hide, gold and combine buttons and the items all go through on_release, and outgoing actions
 * leave via sendMessage. gold_flag and level_num outlive each Init, so the level on item 1 follows
 * the gold toggle.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_BagReel : MonoBehaviour
{
    public V_BagReel Viewer;

    public NotificationCenter Msger;

    /// <summary>
    /// Whether gold is used. Hide and Combine send it as their parameter, and it decides between
    /// full and halved level on item 1. True always pairs with UsingGoldObj at local z 0.1, false
    /// with z -1.
    /// </summary>
    private bool gold_flag;

    /// <summary>
    /// Level from the last reel entry that had a Level field. set_prop_leavel reuses it when gold
    /// is toggled.
    /// </summary>
    private int level_num;

    /// <summary>
    /// Index per picture item; -1 makes a click on that item send nothing.
    /// </summary>
    private int[] indexs = new int[] { -1, -1, -1, -1, -1, -1 };

    public virtual void Hide()
    {
    }

    public virtual void Start()
    {
        this.AddEventListeners();
    }

    /// <summary>
    /// Listens on the default center for accept events and posts CreateCombinePopDone on Msger.
    /// Every button, including each picture item, reports releases to on_release.
    /// </summary>
    public virtual void AddEventListeners()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBagReelAccept");
        this.Msger.PostNotification(this, "CreateCombinePopDone");
        this.Viewer.HideBtn.AddObserver(this, "on_release");
        this.Viewer.UsingGoldBtn.AddObserver(this, "on_release");
        this.Viewer.CombineBtn.AddObserver(this, "on_release");
        int i = 0;
        int length = this.Viewer.PicItems.Length;
        while (i < length)
        {
            this.Viewer.PicItems[i].Btn.AddObserver(this, "on_release");
            i++;
        }
    }

    /// <summary>
    /// The sender is matched against the hide, gold and combine buttons first, then against the
    /// picture items.
    /// </summary>
    private void on_release(Notification e)
    {
        if (RuntimeServices.EqualityOperator(this.Viewer.HideBtn.gameObject, e.data))
        {
            this.sendMessage((object)(this.gold_flag), "Hide");
            return;
        }
        if (RuntimeServices.EqualityOperator(this.Viewer.UsingGoldBtn.gameObject, e.data))
        {
            Vector3 goldPos = this.Viewer.UsingGoldObj.localPosition;
            if (this.gold_flag)
            {
                goldPos.z = -1;
                this.Viewer.UsingGoldObj.localPosition = goldPos;
                this.gold_flag = false;
            }
            else
            {
                goldPos.z = 0.1f;
                this.Viewer.UsingGoldObj.localPosition = goldPos;
                this.gold_flag = true;
            }
            this.set_prop_leavel(this.gold_flag);
            return;
        }
        if (RuntimeServices.EqualityOperator(this.Viewer.CombineBtn.gameObject, e.data))
        {
            this.sendMessage((object)(this.gold_flag), "Combine");
            return;
        }
        int i = 0;
        int length = this.Viewer.PicItems.Length;
        while (i < length)
        {
            if (RuntimeServices.EqualityOperator(this.Viewer.PicItems[i].Btn.gameObject, e.data))
            {
                // Items above 2 (the conditions) send SelectScroll and items 0 to 2 send Watch,
                // both with the stored Index. The loop stops at the first matching item.
                if (-1 != this.indexs[i])
                {
                    if (2 < i)
                    {
                        this.sendMessage((object)(this.indexs[i]), "SelectScroll");
                    }
                    else
                    {
                        this.sendMessage((object)(this.indexs[i]), "Watch");
                    }
                }
                break;
            }
            i++;
        }
    }

    private void on_HxBagReelAccept(Notification e)
    {
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
        {
            this.on_HxBagReelAccept_Init((DynamicObject)Reflect.field(e.data, "EventParam"));
            return;
        }
        // Show sets click layer 2 and local z 5. Hide sets click layer 1, world z -1100 and the
        // window id.
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Show"))
        {
            ClickLayer.NowClickLayer = 2;
            Vector3 showPos = this.Viewer.transform.localPosition;
            showPos.z = 5f;
            this.Viewer.transform.localPosition = showPos;
            return;
        }
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Hide"))
        {
            ClickLayer.NowClickLayer = 1;
            Vector3 hidePos = this.Viewer.transform.position;
            hidePos.z = -1100;
            this.Viewer.transform.position = hidePos;
            Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), 7);
        }
    }

    /// <summary>
    /// The gold marker is set again from the kept gold_flag, then the cost text is written.
    /// Conditions fill items 3 to 5 before the reel fills items 0 to 2. Within the reel, item 0
    /// runs before item 1, so item 1 can inherit level_num from item 0 when it has no Level field.
    /// </summary>
    private void on_HxBagReelAccept_Init(DynamicObject _v)
    {
        int i = 0;
        var _Condition = Reflect.field(_v, "Condition");
        Vector3 goldPos = this.Viewer.UsingGoldObj.localPosition;
        if (this.gold_flag)
        {
            goldPos.z = 0.1f;
        }
        else
        {
            goldPos.z = -1;
        }
        this.Viewer.UsingGoldObj.localPosition = goldPos;
        this.Viewer.UsingGoldText.text = ColorFont.getColorText("#ffffff", "花费 " + Reflect.field(_v, "GoldNum"));
        for (i = 0; i < 3; i++)
        {
            this.HxBagReelAccept_prop(i + 3, (DynamicObject)HxArray.getChildByIndex((Array)_Condition, i), true);
        }
        var _Reel = (Reflect.field(_v, "Reel"));
        for (i = 0; i < 3; i++)
        {
            this.HxBagReelAccept_prop(i, (DynamicObject)HxArray.getChildByIndex((Array)_Reel, i), false);
        }
    }

    /// <summary>
    /// flag true means a condition entry, false a reel entry. Both paths record Index and finally
    /// set the sprite UV from Map.
    /// </summary>
    private void HxBagReelAccept_prop(int num, DynamicObject _v, bool flag)
    {
        var _Map = (DynamicObject)Reflect.field(_v, "Map");
        int userNum = RuntimeServices.UnboxInt32(Reflect.field(_v, "Amount"));
        if (flag)
        {
            // A condition the user owns none of gets the second material; otherwise it gets the
            // first. Its text is yellow "Amount/NeedNum", for example 2 and 5 give "2/5".
            if (userNum != 0)
            {
                ((MeshRenderer)this.Viewer.PicItems[num].BmpObj.GetComponent((typeof(MeshRenderer)))).renderer.material = this.Viewer.Matrial_p[0];
            }
            else
            {
                ((MeshRenderer)this.Viewer.PicItems[num].BmpObj.GetComponent((typeof(MeshRenderer)))).renderer.material = this.Viewer.Matrial_p[1];
            }
            this.indexs[num] = (RuntimeServices.UnboxInt32(Reflect.field(_v, "Index")));
            if (userNum != 0)
            {
                this.Viewer.PicItems[num].NumText.text = ColorFont.getColorText("#ffff00", (userNum + "/") + Reflect.field(_v, "NeedNum"));
            }
            else
            {
                this.Viewer.PicItems[num].NumText.text = ColorFont.getColorText("#ffff00", "0/" + Reflect.field(_v, "NeedNum"));
            }
        }
        else
        {
            Vector3 levelPos;
            this.indexs[num] = (RuntimeServices.UnboxInt32(Reflect.field(_v, "Index")));
            string Num;
            // Reel entries show white "Amount/NeedNum" when NeedNum exists. Otherwise they show
            // the bare amount, or nothing when the amount is 0.
            if (Reflect.hasField(_v, "NeedNum"))
            {
                Num = (userNum + "/") + Reflect.field(_v, "NeedNum");
                this.Viewer.PicItems[num].NumText.text = ColorFont.getColorText("#ffffff", Num);
            }
            else
            {
                if (userNum != 0)
                {
                    this.Viewer.PicItems[num].NumText.text = ColorFont.getColorText("#ffffff", userNum.ToString());
                }
                else
                {
                    this.Viewer.PicItems[num].NumText.text = string.Empty;
                }
            }
            // A Level field updates level_num and shows "+Level" with LevelBg at z 0.1. Level 0
            // hides it at z -1000.
            if (Reflect.hasField(_v, "Level"))
            {
                this.level_num = RuntimeServices.UnboxInt32(Reflect.field(_v, "Level"));
                if (this.level_num != 0)
                {
                    this.Viewer.PicItems[num].LevelText.text = ("+" + Reflect.field(_v, "Level"));
                    levelPos = this.Viewer.PicItems[num].LevelBg.localPosition;
                    levelPos.z = 0.1f;
                    this.Viewer.PicItems[num].LevelBg.localPosition = levelPos;
                }
                else
                {
                    this.Viewer.PicItems[num].LevelText.text = string.Empty;
                    levelPos = this.Viewer.PicItems[num].LevelBg.localPosition;
                    levelPos.z = -1000;
                    this.Viewer.PicItems[num].LevelBg.localPosition = levelPos;
                }
            }
            // Item 1 is then redone from level_num. With gold it shows the full level as text
            // only. Without gold it shows half by integer division, e.g. level 5 gives "+2" and
            // level 1 gives 0, which hides it. A zero level or Index -1 hides it.
            if (num == 1)
            {
                if (this.level_num != 0 && !RuntimeServices.EqualityOperator(Reflect.field(_v, "Index"), -1))
                {
                    if (this.gold_flag)
                    {
                        this.Viewer.PicItems[1].LevelText.text = ("+" + this.level_num);
                    }
                    else
                    {
                        if ((this.level_num / 2) != 0)
                        {
                            this.Viewer.PicItems[1].LevelText.text = ("+" + (this.level_num / 2));
                            levelPos = this.Viewer.PicItems[1].LevelBg.localPosition;
                            levelPos.z = 0.1f;
                            this.Viewer.PicItems[1].LevelBg.localPosition = levelPos;
                        }
                        else
                        {
                            this.Viewer.PicItems[1].LevelText.text = string.Empty;
                            levelPos = this.Viewer.PicItems[1].LevelBg.localPosition;
                            levelPos.z = -1000;
                            this.Viewer.PicItems[1].LevelBg.localPosition = levelPos;
                        }
                    }
                }
                else
                {
                    this.Viewer.PicItems[1].LevelText.text = string.Empty;
                    levelPos = this.Viewer.PicItems[1].LevelBg.localPosition;
                    levelPos.z = -1000;
                    this.Viewer.PicItems[1].LevelBg.localPosition = levelPos;
                }
            }
        }
        this.Viewer.PicItems[num].BmpSpriteMeshUV.SpriteX = (float)((RuntimeServices.UnboxSingle(Reflect.field(_Map, "X"))));
        this.Viewer.PicItems[num].BmpSpriteMeshUV.SpriteY = (float)((RuntimeServices.UnboxSingle(Reflect.field(_Map, "Y"))));
        this.Viewer.PicItems[num].BmpSpriteMeshUV.set_mesh_uv();
    }

    /// <summary>
    /// Reapplies item 1's level after a gold toggle from indexs[1] and level_num, with the same
    /// halving, e.g. level 3 without gold shows "+1". With gold only the text changes and LevelBg
    /// stays where it was.
    /// </summary>
    private void set_prop_leavel(bool flag)
    {
        Vector3 levelPos;
        int index = this.indexs[1];
        if (index >= 0)
        {
            if (flag)
            {
                this.Viewer.PicItems[1].LevelText.text = ("+" + this.level_num);
            }
            else
            {
                if ((this.level_num / 2) != 0)
                {
                    this.Viewer.PicItems[1].LevelText.text = ("+" + (this.level_num / 2));
                    levelPos = this.Viewer.PicItems[1].LevelBg.localPosition;
                    levelPos.z = 0.1f;
                    this.Viewer.PicItems[1].LevelBg.localPosition = levelPos;
                }
                else
                {
                    this.Viewer.PicItems[1].LevelText.text = string.Empty;
                    levelPos = this.Viewer.PicItems[1].LevelBg.localPosition;
                    levelPos.z = -1000;
                    this.Viewer.PicItems[1].LevelBg.localPosition = levelPos;
                }
            }
        }
        else
        {
            this.Viewer.PicItems[1].LevelText.text = string.Empty;
            levelPos = this.Viewer.PicItems[1].LevelBg.localPosition;
            levelPos.z = -1000;
            this.Viewer.PicItems[1].LevelBg.localPosition = levelPos;
        }
    }

    /// <summary>
    /// Posts a "click" event from node "BagReel", source "UIBag_Reel", as "main_on_event" on the
    /// default center.
    /// </summary>
    private void sendMessage(object _param, string _thingsaName)
    {
        DynamicObject Data = new DynamicObject();
        Reflect.setField(Data, "EventType", "click");
        Reflect.setField(Data, "EventNode", "BagReel");
        Reflect.setField(Data, "EventFrom", "UIBag_Reel");
        Reflect.setField(Data, "EventThingsName", _thingsaName);
        Reflect.setField(Data, "EventParam", _param);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", Data);
    }
}
