/*
 * Runs a boss-battle panel that reacts to named notifications carrying dynamic payloads. Awake
 * caches the text meshes and the challenge button's parts, then registers the observers. An "Init"
 * event to on_HxBossBattleInfo picks the boss node through showBossModule, then fills the health
 * bar, timers, cooldown cost and ranking rows. It also builds 3D player models for the first five
 * rows and queues three damage amounts. Update takes one queued amount at a time and runs
 * DropAnimation, which plays the boss hurt clip and shows a floating damage number. Rank rows are
 * pooled in AllRank and reused across refreshes, while player models are destroyed and rebuilt.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BossBattle : MonoBehaviour
{
    public Transform BossBattle_Rank;
    public GameObject ProgressBar;
    public Material[] ButtonMaterial;
    public bool NotTipsAgain;
    public Transform Drophp;
    /// <summary>
    /// Rank row Transforms created from BossBattle_Rank; destoryList parks them at z = 1000 and a
    /// later refresh reuses them by index instead of instantiating again.
    /// </summary>
    private ArrayList AllRank;
    /// <summary>
    /// C_PeopleDoll models for the first five rank rows, in row order; destroyHero empties it
    /// before every rebuild.
    /// </summary>
    private ArrayList AllHero;
    private TextMesh overTimeTextMesh;
    private TextMesh coolingTimeTextMesh;
    private The_2D_Tile_Sprite_MeshUV challengeMeshUV;
    private GuiButton challengeGui;
    private TextMesh costGoldTextMesh;
    private Common_Param_function CommonJS;
    /// <summary>
    /// FIFO of damage amounts waiting to be shown; on_HxBossBattleInfo pushes three per damage
    /// event and Update takes them off the front.
    /// </summary>
    private UnityScript.Lang.Array drophpQueue;
    /// <summary>
    /// Time.time of the last drop started by Update; it starts at 0, so the first drop waits until
    /// more than 3 seconds into the run.
    /// </summary>
    private float lastDropTime;
    /// <summary>
    /// Child path of the boss node currently shown, set by showBossModule; the challenge button
    /// lookup, CreatePlayer and BossHurtAnimation all resolve through it, so it must be set before
    /// they run.
    /// </summary>
    private string BossNamePath;
    /// <summary>
    /// Name of the model child under BossNamePath, combined with it to reach
    /// "&lt;path&gt;/&lt;name&gt;/3d model" in BossHurtAnimation.
    /// </summary>
    private string BossName;
    private int MyLayer;
    /// <summary>
    /// Rank row cursor: destoryList resets it to 0 and each filled row increments it, so inside the
    /// fill loop it equals the row index i.
    /// </summary>
    private int NowArrayIndex;
    private GuiButton BossBattle_Challenge_Btn_Gui;
    /// <summary>
    /// Deferred-close flag: set when a "Hide" arrives while another window id is current, so
    /// HideOldPanel can destroy the panel once it is shown again.
    /// </summary>
    private bool isFalse;

    public BossBattle()
    {
        AllRank = new ArrayList();
        AllHero = new ArrayList();
        drophpQueue = new UnityScript.Lang.Array();
        MyLayer = 8;
    }

    /// <summary>
    /// Caches the text meshes and challenge button parts that the handlers below write to, then
    /// registers this object for its notification names. Both steps must run before an "Init" or
    /// "RefreshTime" event arrives, or the cached fields are still null.
    /// </summary>
    public virtual void Awake()
    {
        overTimeTextMesh = (TextMesh)transform.Find("BossBattle_LeftTop/BossBattle_Text_Time").GetComponent(typeof(TextMesh));
        coolingTimeTextMesh = (TextMesh)transform.Find("BossBattle_RightBottom/BossBattle_Text_CoolingTime").GetComponent(typeof(TextMesh));
        costGoldTextMesh = (TextMesh)transform.Find("BossBattle_RightBottom/BossBattle_Text_CostGold").GetComponent(typeof(TextMesh));
        challengeMeshUV = (The_2D_Tile_Sprite_MeshUV)transform.Find("BossBattle_RightBottom/BossBattle_Button_Challenge").GetComponent("The_2D_Tile_Sprite_MeshUV");
        challengeGui = (GuiButton)transform.Find("BossBattle_RightBottom/BossBattle_Button_Challenge").GetComponent("GuiButton");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_AniFight_WinFailWindows_close");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_Fight_page");
        NotificationCenter.DefaultCenter().AddObserver(this, "HideOldPanel");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBossBattleShowClose");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBossBattleInfo");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxRefreshTime");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_BossBattleAutoFixScreen");
        CommonJS = Common_Param_function.Instance();
    }

    /// <summary>
    /// Coroutine driven by the payload's EventThingsName. "Show" moves the panel to x = 0 and sets
    /// ClickLayer.NowClickLayer to 1. "Hide" closes the panel right away only when Und3WindowId
    /// reports 33; otherwise it just records the request in isFalse. Any other name does nothing.
    /// </summary>
    public virtual IEnumerator on_HxBossBattleShowClose(Notification e)
    {
        object thingsName = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(thingsName, "Show"))
        {
            ClickLayer.NowClickLayer = 1;
            var shownPos = transform.localPosition;
            shownPos.x = 0;
            transform.localPosition = shownPos;
        }
        else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
        {
            if (Und3WindowId.Get_WIN_id() == 33)
            {
                isFalse = false;
                animation.Play("Windows_Hide");
                // Waits the length of the Animation component's default clip before destroying, so
                // the hide animation has time to play. Both this object and its parent are
                // destroyed.
                yield return new WaitForSeconds(animation.clip.length);
                ClickLayer.NowClickLayer = 0;
                Destroy(gameObject);
                Destroy(transform.parent.gameObject);
            }
            else
            {
                // The close is only deferred here; HideOldPanel performs it on its next call with
                // truthy data.
                isFalse = true;
            }
        }
    }

    /// <summary>
    /// Truthy data shows the panel and, if a close was deferred, resets the click layer and
    /// destroys the panel and its parent. Falsy data only hides it.
    /// </summary>
    private void HideOldPanel(Notification e)
    {
        var self_ = this;
        if (RuntimeServices.ToBool(e.data))
        {
            self_.showSelf();
            if (isFalse)
            {
                ClickLayer.NowClickLayer = 0;
                Destroy(gameObject);
                Destroy(transform.parent.gameObject);
            }
        }
        else
        {
            self_.hideSelf();
        }
    }

    private void on_AniFight_WinFailWindows_close(Notification e)
    {
        var self_ = this;
        self_.showSelf();
    }

    private void on_Fight_page(Notification e)
    {
        var self_ = this;
        self_.hideSelf();
    }

    /// <summary>
    /// Hides the panel by moving the parent far off-screen rather than deactivating it. The
    /// GameObject stays active, so Update keeps draining the drop queue while hidden.
    /// </summary>
    private void hideSelf()
    {
        transform.parent.transform.localPosition = new Vector3(10000f, 10000f, 10000f);
    }

    /// <summary>
    /// Restores the parent to the visible position; undoes hideSelf.
    /// </summary>
    private void showSelf()
    {
        transform.parent.transform.localPosition = new Vector3(0, 0, 10f);
    }

    /// <summary>
    /// Handles only EventThingsName "RefreshTime" and ignores any other name. It updates the
    /// remaining-time text and, when CoolingTime is "00:00:00", switches to the ready layout.
    /// Unlike on_HxBossBattleInfo, it never switches the cooldown layout back on; a non-zero value
    /// only rewrites the cooldown text.
    /// </summary>
    public virtual void on_HxRefreshTime(Notification e)
    {
        if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "RefreshTime"))
            return;
        var eventParam = Reflect.field(e.data, "EventParam");
        // Payload fields come back untyped, so values that are not already a DynamicObject are
        // coerced before the cast; the same coerce-then-cast pattern is used for every field
        // below.
        if (!(eventParam is DynamicObject))
            eventParam = RuntimeServices.Coerce(eventParam, typeof(DynamicObject));
        var param = (DynamicObject)eventParam;
        overTimeTextMesh.text = RuntimeServices.op_Addition("剩余时间：", Reflect.field(param, "OverTime"));
        if (RuntimeServices.EqualityOperator(Reflect.field(param, "CoolingTime"), "00:00:00"))
            hideCoolingButton();
        else
            coolingTimeTextMesh.text = RuntimeServices.op_Addition("冷却时间：", Reflect.field(param, "CoolingTime"));
    }

    /// <summary>
    /// Switches the challenge area to its ready state. It hides the cooldown and cost texts and
    /// moves the cooling button to x = 40. It gives the challenge button ButtonMaterial[1] and its
    /// label ButtonMaterial[2], then moves the label and selects another atlas cell for the button
    /// sprite. The not-ready branch of on_HxBossBattleInfo applies the opposite settings, so
    /// ButtonMaterial needs at least four entries.
    /// </summary>
    public virtual void hideCoolingButton()
    {
        ((MeshRenderer)transform.Find("BossBattle_RightBottom/BossBattle_Text_CoolingTime").GetComponent(typeof(MeshRenderer))).renderer.enabled = false;
        ((MeshRenderer)transform.Find("BossBattle_RightBottom/BossBattle_Text_CostGold").GetComponent(typeof(MeshRenderer))).renderer.enabled = false;
        // localPosition returns a Vector3 copy, so each position edit reads the vector, changes
        // one axis and assigns it back; the same pattern repeats throughout the file.
        var coolingBtnPos = transform.Find("BossBattle_RightBottom/BossBattle_Button_Cooling").transform.localPosition;
        coolingBtnPos.x = 40;
        transform.Find("BossBattle_RightBottom/BossBattle_Button_Cooling").transform.localPosition = coolingBtnPos;
        ((MeshRenderer)transform.Find("BossBattle_RightBottom/BossBattle_Button_Challenge").GetComponent(typeof(MeshRenderer))).renderer.material = ButtonMaterial[1];
        ((MeshRenderer)transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").GetComponent(typeof(MeshRenderer))).renderer.material = ButtonMaterial[2];
        var challengeTfPos = transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").transform.localPosition;
        challengeTfPos.x = 6.4904f;
        transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").transform.localPosition = challengeTfPos;
        challengeTfPos = transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").transform.localPosition;
        challengeTfPos.y = 4.337207f;
        transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").transform.localPosition = challengeTfPos;
        challengeMeshUV.SpriteX = 278;
        challengeMeshUV.SpriteY = 883;
        challengeMeshUV.set_mesh_uv();
    }

    /// <summary>
    /// Rebuilds the whole panel from an "Init" payload and ignores any other event name. The order
    /// matters. showBossModule must set BossNamePath before the challenge button lookup and before
    /// CreatePlayer use it. Old rows are parked and models destroyed before the ranking loop fills
    /// them again.
    /// </summary>
    public virtual void on_HxBossBattleInfo(Notification e)
    {
        if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
            return;
        var eventParam = Reflect.field(e.data, "EventParam");
        if (!(eventParam is DynamicObject))
            eventParam = RuntimeServices.Coerce(eventParam, typeof(DynamicObject));
        var param = (DynamicObject)eventParam;
        var maxBlood = RuntimeServices.UnboxDouble(Reflect.field(param, "MaxBlood"));
        var currentBlood = RuntimeServices.UnboxDouble(Reflect.field(param, "CurrentBlood"));
        var coolingTimeValue = Reflect.field(param, "CoolingTime");
        if (!(coolingTimeValue is string))
            coolingTimeValue = RuntimeServices.Coerce(coolingTimeValue, typeof(string));
        var coolingTime = (string)coolingTimeValue;
        var rankVosValue = Reflect.field(param, "RankVos");
        if (!(rankVosValue is Array))
            rankVosValue = RuntimeServices.Coerce(rankVosValue, typeof(Array));
        var ranklist = (Array)rankVosValue;
        // Row count taken once here; the loop below reads RankVos again and coerces it on every
        // pass.
        var rankVosLength = HxArray.getLength(ranklist);
        var rankVos = Reflect.field(param, "RankVos");
        double scale;
        scale = default(double);
        // Health bar constants: 3.32 is the bar's x-scale at full health, and 287 is the sprite
        // width at full health, both passed to setScaleX.
        const float totalScale = 3.32f;
        const int totalPosWid = 287;
        long reduceBlood;
        reduceBlood = default(long);
        // Copied into the public field as-is; nothing else in this class reads it.
        NotTipsAgain = RuntimeServices.UnboxBoolean(Reflect.field(param, "NotTipsAgain"));
        // For example, CurrentBlood 500 of MaxBlood 1000 gives an x-scale of 1.66, and the y and z
        // scales stay fixed at 0.125 and 1.
        scale = setScaleX(currentBlood, maxBlood, totalScale, totalPosWid);
        ProgressBar.transform.localScale = new Vector3((float)scale, 0.125f, 1f);
        var RemainHpTxt = (TextMesh)transform.Find("BossBattle_LeftTop/BossBattle_ProgressTf").GetComponent(typeof(TextMesh));
        // Label reads boss name, two spaces, then "current/max" built from the two doubles.
        RemainHpTxt.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Reflect.field(param, "BossName"), "  "), (object)currentBlood), "/"), (object)maxBlood);
        var sampleId = Reflect.field(param, "SampleId");
        if (!(sampleId is string))
            sampleId = RuntimeServices.Coerce(sampleId, typeof(string));
        // Selects and shows the boss node from the sample id; this sets BossNamePath, which the
        // challenge button lookup just below relies on.
        showBossModule((string)sampleId);
        overTimeTextMesh.text = RuntimeServices.op_Addition("剩余时间：", Reflect.field(param, "OverTime"));
        var TotalHurtTxt = (TextMesh)transform.Find("BossBattle_RightBottom/BossBattle_HurtTf").GetComponent(typeof(TextMesh));
        TotalHurtTxt.text = RuntimeServices.op_Addition("对Boss造成的伤害：", Reflect.field(param, "Hurt"));
        reduceBlood = RuntimeServices.UnboxInt64(Reflect.field(param, "ReduceBlood"));
        BossBattle_Challenge_Btn_Gui = (GuiButton)transform.Find(RuntimeServices.op_Addition(BossNamePath, "/BossBattle_Button_Challenge")).GetComponent(typeof(GuiButton));
        // A CoolingTime of "00:00:00" means no cooldown and takes the ready layout. Any other
        // value restores the cooldown texts and the cooling button at x = -3.087311, and applies
        // ButtonMaterial[0] and [3]. It also writes the CooldownCost text both on the panel and in
        // the cooldown tip window.
        if (RuntimeServices.EqualityOperator(coolingTime, "00:00:00"))
        {
            hideCoolingButton();
        }
        else
        {
            ((MeshRenderer)transform.Find("BossBattle_RightBottom/BossBattle_Text_CoolingTime").GetComponent(typeof(MeshRenderer))).renderer.enabled = true;
            ((MeshRenderer)transform.Find("BossBattle_RightBottom/BossBattle_Text_CostGold").GetComponent(typeof(MeshRenderer))).renderer.enabled = true;
            var coolingBtnPos = transform.Find("BossBattle_RightBottom/BossBattle_Button_Cooling").transform.localPosition;
            coolingBtnPos.x = -3.087311f;
            transform.Find("BossBattle_RightBottom/BossBattle_Button_Cooling").transform.localPosition = coolingBtnPos;
            ((MeshRenderer)transform.Find("BossBattle_RightBottom/BossBattle_Button_Challenge").GetComponent(typeof(MeshRenderer))).renderer.material = ButtonMaterial[0];
            ((MeshRenderer)transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").GetComponent(typeof(MeshRenderer))).renderer.material = ButtonMaterial[3];
            var challengeTfPos = transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").transform.localPosition;
            challengeTfPos.x = 6.366861f;
            transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").transform.localPosition = challengeTfPos;
            challengeTfPos = transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").transform.localPosition;
            challengeTfPos.y = 4.306324f;
            transform.Find("BossBattle_Right/BossBattle_ButtonTf_Challenge").transform.localPosition = challengeTfPos;
            challengeMeshUV.SpriteX = 419;
            challengeMeshUV.SpriteY = 883;
            challengeMeshUV.set_mesh_uv();
            coolingTimeTextMesh.text = RuntimeServices.op_Addition("冷却时间：", Reflect.field(param, "CoolingTime"));
            costGoldTextMesh.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("清除CD每次消耗 ", Reflect.field(param, "CooldownCost")), " 钻石");
            var RecoveCDGoldTxt = (TextMesh)transform.Find("BossBattle_CoolTipWin/BossBattle_CoolTipWin_Text_CostGold").GetComponent(typeof(TextMesh));
            RecoveCDGoldTxt.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("需要消耗 ", Reflect.field(param, "CooldownCost")), " 钻石来清除冷却时间");
        }
        // Parks every pooled row and destroys every model before refilling, so rows beyond the new
        // list length stay parked at z = 1000.
        destoryList(AllRank);
        destroyHero(AllHero);
        for (var i = 0; i < rankVosLength; i++)
        {
            var rankVosList = rankVos;
            if (!(rankVosList is Array))
                rankVosList = RuntimeServices.Coerce(rankVosList, typeof(Array));
            var rankVo = HxArray.getChildByIndex((Array)rankVosList, i);
            if (!(rankVo is DynamicObject))
                rankVo = RuntimeServices.Coerce(rankVo, typeof(DynamicObject));
            var itemVo = (DynamicObject)rankVo;
            Transform rankItem_;
            rankItem_ = null;
            // Reuses a pooled row when one exists at this index; NowArrayIndex equals i here, so
            // the check is against the pool size. Only z is restored to -8, and the row keeps the
            // x and y it got when it was created.
            if (NowArrayIndex < AllRank.Count)
            {
                rankItem_ = AllRank[i] as Transform;
                var rowPos = rankItem_.localPosition;
                rowPos.z = -8;
                rankItem_.localPosition = rowPos;
            }
            else
            {
                // No pooled row at this index, so a new one is instantiated under BossBattle_Right
                // and stacked upward by index. For example, i = 2 gives y = -0.1089172 + 0.3181257
                // * 2 = 0.5273342. The new row is then added to the pool.
                rankItem_ = (Transform)Instantiate(BossBattle_Rank);
                rankItem_.parent = gameObject.transform.Find("BossBattle_Right");
                var rowPos = rankItem_.localPosition;
                rowPos.x = -7.488028f;
                rankItem_.localPosition = rowPos;
                rowPos = rankItem_.localPosition;
                rowPos.y = -0.1089172f + 0.3181257f * i;
                rankItem_.localPosition = rowPos;
                AllRank.Add(rankItem_);
            }
            var modelName = Reflect.field(itemVo, "ModeName");
            var playerName = Reflect.field(itemVo, "NickName");
            var PlayerId = Reflect.field(itemVo, "PlayerId");
            var ShowWing = Reflect.field(itemVo, "ShowWing");
            // Stays -1 unless the row's ShowWing is truthy, in which case WingId is read from the
            // payload.
            var wingId = -1;
            if (RuntimeServices.ToBool(ShowWing))
                wingId = RuntimeServices.UnboxInt32(Reflect.field(itemVo, "WingId"));
            BossBattle_Button_Property BossBattle_Button_Property_ = null;
            // The row's click button carries the player's id and name, stored as strings.
            BossBattle_Button_Property_ = (BossBattle_Button_Property)rankItem_.Find("BossBattle_Button_Click").GetComponent("BossBattle_Button_Property");
            BossBattle_Button_Property_.PlayerId = PlayerId.ToString();
            var buttonPlayerName = playerName;
            if (!(buttonPlayerName is string))
                buttonPlayerName = RuntimeServices.Coerce(buttonPlayerName, typeof(string));
            BossBattle_Button_Property_.PlayerName = (string)buttonPlayerName;
            var NickNameTxt = (TextMesh)rankItem_.FindChild("BossBattle_Text_NickName").GetComponent(typeof(TextMesh));
            var nickPlayerName = playerName;
            if (!(nickPlayerName is string))
                nickPlayerName = RuntimeServices.Coerce(nickPlayerName, typeof(string));
            NickNameTxt.text = (string)nickPlayerName;
            var Quality = Reflect.field(itemVo, "Quality");
            Renderer NickNameTxt_Material = ((MeshRenderer)rankItem_.FindChild("BossBattle_Text_NickName").GetComponent(typeof(MeshRenderer))).renderer;
            var qualityName = Quality;
            if (!(qualityName is string))
                qualityName = RuntimeServices.Coerce(qualityName, typeof(string));
            // The nickname's material comes from the row's Quality string through
            // Common_Param_function.
            NickNameTxt_Material.material = CommonJS.get_text_color((string)qualityName);
            var HurtTxt = (TextMesh)rankItem_.FindChild("BossBattle_Text_Hurt").GetComponent(typeof(TextMesh));
            HurtTxt.text = Std.@string(Reflect.field(itemVo, "Hurt"));
            var rank = Reflect.field(itemVo, "Rank");
            var RankingBmp = rankItem_.Find("Ranking_message_Rank_123_Bmp");
            The_2D_Tile_Sprite_MeshUV The_2D_Tile_Sprite_MeshUV_ = (The_2D_Tile_Sprite_MeshUV)RankingBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
            // Ranks 1 to 3 show a medal by pointing the row's rank sprite at a fixed atlas cell
            // and enabling its renderer. Any other rank writes the number into the row's rank text
            // instead.
            if (RuntimeServices.EqualityOperator(rank, 1))
            {
                The_2D_Tile_Sprite_MeshUV_.SpriteX = 784;
                The_2D_Tile_Sprite_MeshUV_.SpriteY = 2;
                The_2D_Tile_Sprite_MeshUV_.set_mesh_uv();
                RankingBmp.renderer.enabled = true;
            }
            else if (RuntimeServices.EqualityOperator(rank, 2))
            {
                The_2D_Tile_Sprite_MeshUV_.SpriteX = 821;
                The_2D_Tile_Sprite_MeshUV_.SpriteY = 2;
                The_2D_Tile_Sprite_MeshUV_.set_mesh_uv();
                RankingBmp.renderer.enabled = true;
            }
            else if (RuntimeServices.EqualityOperator(rank, 3))
            {
                The_2D_Tile_Sprite_MeshUV_.SpriteX = 859;
                The_2D_Tile_Sprite_MeshUV_.SpriteY = 2;
                The_2D_Tile_Sprite_MeshUV_.set_mesh_uv();
                RankingBmp.renderer.enabled = true;
            }
            else
            {
                var RankTxt = (TextMesh)rankItem_.FindChild("BossBattle_Text_Rank").GetComponent(typeof(TextMesh));
                RankTxt.text = Std.@string(Reflect.field(itemVo, "Rank"));
            }
            NowArrayIndex++;
            // Only the first five rows get a 3D model, matching the five placements CreatePlayer
            // lays out for indexes 0 to 4.
            if (-1 < i && i < 5)
            {
                if (i < AllHero.Count)
                {
                    var ClickHero = AllHero[i] as C_PeopleDoll;
                    var Model = ClickHero.Modeler;
                    var HeroNameTxt = Model.Viewer.NameTxt;
                    // An existing model is kept when its name text already equals this row's
                    // player name; otherwise it is destroyed and rebuilt in the same slot.
                    if (!RuntimeServices.EqualityOperator(HeroNameTxt.Text, playerName))
                    {
                        ClickHero.Destroy();
                        var heroModelName = modelName;
                        if (!(heroModelName is string))
                            heroModelName = RuntimeServices.Coerce(heroModelName, typeof(string));
                        AllHero[i] = CreatePlayer(i, playerName, (string)heroModelName, Quality, RuntimeServices.UnboxBoolean(ShowWing), wingId, itemVo);
                    }
                }
                else
                {
                    var heroModelName = modelName;
                    if (!(heroModelName is string))
                        heroModelName = RuntimeServices.Coerce(heroModelName, typeof(string));
                    AllHero.Add(CreatePlayer(i, playerName, (string)heroModelName, Quality, RuntimeServices.UnboxBoolean(ShowWing), wingId, itemVo));
                }
            }
        }
        // A positive ReduceBlood is split into three random parts that add up to it, and all three
        // are queued. Update then shows them one at a time at least 3 seconds apart.
        if (reduceBlood > 0)
        {
            var addDrop = new ArrayList();
            addDrop = RandomThreeNum((int)reduceBlood);
            drophpQueue.Push(addDrop[0]);
            drophpQueue.Push(addDrop[1]);
            drophpQueue.Push(addDrop[2]);
        }
    }

    /// <summary>
    /// Substring checks run in order, so the first key found in the sample id wins. The chosen boss
    /// node is moved to a visible x, and the other two are moved to x = -2000. BossNamePath and
    /// BossName are set for later lookups. If no key matches, the positions and both names keep
    /// their previous values.
    /// </summary>
    public virtual void showBossModule(string _bossName)
    {
        if (_bossName.IndexOf("panjinlian") != -1)
        {
            var jinLianPos = transform.Find("Boss_JinLian_T").transform.localPosition;
            jinLianPos.x = 2.211589f;
            transform.Find("Boss_JinLian_T").transform.localPosition = jinLianPos;
            var shiWenGongPos = transform.Find("Boss_ShiWenGong_T").transform.localPosition;
            shiWenGongPos.x = -2000;
            transform.Find("Boss_ShiWenGong_T").transform.localPosition = shiWenGongPos;
            var guaiPos = transform.Find("BoosGuai").transform.localPosition;
            guaiPos.x = -2000;
            transform.Find("BoosGuai").transform.localPosition = guaiPos;
            BossNamePath = "Boss_JinLian_T";
            BossName = "hz-BOSSjinhaizw";
        }
        else if (_bossName.IndexOf("shiwengong") != -1)
        {
            var jinLianPos = transform.Find("Boss_JinLian_T").transform.localPosition;
            jinLianPos.x = -2000;
            transform.Find("Boss_JinLian_T").transform.localPosition = jinLianPos;
            var shiWenGongPos = transform.Find("Boss_ShiWenGong_T").transform.localPosition;
            shiWenGongPos.x = 2.216435f;
            transform.Find("Boss_ShiWenGong_T").transform.localPosition = shiWenGongPos;
            var guaiPos = transform.Find("BoosGuai").transform.localPosition;
            guaiPos.x = -2000;
            transform.Find("BoosGuai").transform.localPosition = guaiPos;
            BossNamePath = "Boss_ShiWenGong_T";
            BossName = "hz-BOSSheihuzi";
        } 
        else if (_bossName.IndexOf("shenshou") != -1)
        {
            var jinLianPos = transform.Find("Boss_JinLian_T").transform.localPosition;
            jinLianPos.x = -2000;
            transform.Find("Boss_JinLian_T").transform.localPosition = jinLianPos;
            var shiWenGongPos = transform.Find("Boss_ShiWenGong_T").transform.localPosition;
            shiWenGongPos.x = -2000;
            transform.Find("Boss_ShiWenGong_T").transform.localPosition = shiWenGongPos;
            var guaiPos = transform.Find("BoosGuai").transform.localPosition;
            guaiPos.x = 2.15f;
            transform.Find("BoosGuai").transform.localPosition = guaiPos;
            BossNamePath = "BoosGuai";
            BossName = "hz-BOSSmoliya";
        }
    }

    /// <summary>
    /// Returns the bar's x-scale and crops the bar sprite to the same fraction. For example,
    /// press_value 500 and totalValue 1000 give a fraction of 0.5. That yields a return of 3.32 *
    /// 0.5 = 1.66 and a SpriteWidth of 0.5 * 287 = 143.5, after which set_mesh_uv applies the new
    /// width.
    /// </summary>
    public virtual double setScaleX(double press_value, double totalValue, double totalScale, double totalPosWid)
    {
        float ret;
        ret = default(float);
        var bare_scale_x = (float)(press_value / totalValue);
        var progressBar = (The_2D_Tile_Sprite_MeshUV)ProgressBar.GetComponent("The_2D_Tile_Sprite_MeshUV");
        ret = (float)(totalScale * bare_scale_x);
        progressBar.SpriteWidth = (float)(bare_scale_x * totalPosWid);
        progressBar.set_mesh_uv();
        return ret;
    }

    /// <summary>
    /// Parks rows instead of destroying them so the next refresh can reuse them. The Transform
    /// truthiness test skips entries that are null or already destroyed. NowArrayIndex is reset to
    /// 0 so the next fill starts from the first pooled row.
    /// </summary>
    public virtual void destoryList(ArrayList a)
    {
        for (var i = 0; i < a.Count; i++)
        {
            var tmp = a[i] as Transform;
            if (tmp)
            {
                var parkedPos = tmp.localPosition;
                parkedPos.z = 1000;
                tmp.localPosition = parkedPos;
            }
        }
        NowArrayIndex = 0;
    }

    /// <summary>
    /// Destroys every model in the list, skipping null entries, then clears the list. After this
    /// call the list is always empty, whatever it held before.
    /// </summary>
    private void destroyHero(ArrayList a)
    {
        for (var i = 0; i < a.Count; i++)
        {
            var tmpPeople = a[i] as C_PeopleDoll;
            if (tmpPeople != null)
                tmpPeople.Destroy();
        }
        a.Clear();
    }

    /// <summary>
    /// Plays "unattack" on the boss model at "&lt;path&gt;/&lt;name&gt;/3d model". It then waits
    /// the length of that Animation's default clip and returns to "idle". It needs showBossModule
    /// to have set both names.
    /// </summary>
    public virtual IEnumerator BossHurtAnimation(string _bossPath, string _bossName)
    {
        var swg_ani = (Animation)transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(_bossPath, "/"), _bossName), "/3d model")).GetComponent(typeof(Animation));
        swg_ani.Play("unattack");
        yield return new WaitForSeconds(swg_ani.clip.length);
        swg_ani.Play("idle");
    }

    /// <summary>
    /// Sets the layer on root and then recurses depth-first into every child, so the whole
    /// hierarchy ends up on one layer.
    /// </summary>
    public virtual void MoveToLayer(Transform root, int layer)
    {
        root.gameObject.layer = layer;
        Transform child;
        var children = UnityRuntimeServices.GetEnumerator(root);
        while (children.MoveNext())
        {
            var current = children.Current;
            if (!(current is Transform))
                current = RuntimeServices.Coerce(current, typeof(Transform));
            child = (Transform)current;
            MoveToLayer(child, layer);
            UnityRuntimeServices.Update(children, (object)child);
        }
    }

    /// <summary>
    /// Maps a color name to a color tag string, such as "Red" to "&lt;c:ff0000&gt;". Any name not
    /// listed, including an empty string, returns null.
    /// </summary>
    public virtual string get_color_hex_text(string _color)
    {
        switch (_color)
        {
            case "Green":
                return "<c:00ff00>";
            case "Blue":
                return "<c:00ff00>";
            case "Orange":
                return "<c:ff6400>";
            case "Purple":
                return "<c:00c8ff>";
            case "Red":
                return "<c:ff0000>";
            case "White":
                return "<c:ffffff>";
            case "Gold":
                return "<c:ffd700>";
        }
        return null;
    }

    public virtual ArrayList RandomThreeNum(int a)
    {
        var ChooseValue = new ArrayList();
        // a / 3 is integer division, so it has already been truncated before Mathf.Ceil sees it.
        // For a = 10: third = 3, b is 0..2 (the int overload of Random.Range excludes its max), half =
        // 5, c is 3..4, and d takes the rest (10 - b - c).
        var third = (int)Mathf.Ceil(a / 3);
        // For a of 1 or 2, third is 0 and Range(0, 0) returns its min, so b is 0. With a = 2, half
        // is 1 and c is also 0, which leaves the whole amount to d.
        var b = UnityEngine.Random.Range(0, third);
        ChooseValue.Add(b);
        var half = (int)Mathf.Ceil(a / 2);
        var c = UnityEngine.Random.Range(third, half);
        ChooseValue.Add(c);
        var d = a - b - c;
        ChooseValue.Add(d);
        return ChooseValue;
    }

    /// <summary>
    /// At most one drop starts per frame, and only when more than 3 seconds have passed since the
    /// last one. Queued amounts are therefore spaced out even if several damage events arrive
    /// together.
    /// </summary>
    public virtual void Update()
    {
        if (((System.Collections.CollectionBase)drophpQueue).Count > 0 && (Time.time - lastDropTime) > 3)
        {
            // Reads the oldest amount, then Shift removes it, keeping first-in, first-out order.
            StartCoroutine_Auto(DropAnimation(RuntimeServices.UnboxInt32(drophpQueue[0])));
            drophpQueue.Shift();
            lastDropTime = Time.time;
        }
    }

    /// <summary>
    /// Starts the boss hurt coroutine alongside this one. It spawns a Drophp instance under
    /// BossBattle_LeftTop at the DropHp_pos world position and writes "- N" into it. After one
    /// second it destroys the instance, unless it is already gone.
    /// </summary>
    public virtual IEnumerator DropAnimation(int blood)
    {
        StartCoroutine_Auto(BossHurtAnimation(BossNamePath, BossName));
        var dropHpItem = (Transform)Instantiate(Drophp);
        dropHpItem.parent = transform.Find("BossBattle_LeftTop");
        dropHpItem.position = transform.Find("BossBattle_LeftTop/DropHp_pos").transform.position;
        var _Text = (TextMesh)dropHpItem.transform.Find("DropHp/hp").GetComponent(typeof(TextMesh));
        _Text.text = RuntimeServices.op_Addition("- ", blood.ToString());
        yield return new WaitForSeconds((float)1);
        if (dropHpItem != null)
            Destroy(dropHpItem.gameObject);
    }

    /// <summary>
    /// Builds one player model for rank slot i. It picks a placement by slot, attaches the model
    /// under the current boss node, hides its blood bar and sets its scale. It also shows a colored
    /// name and starts an idle animation.
    /// </summary>
    private C_PeopleDoll CreatePlayer(int i, object playerName, string modelName, object nameColor, bool isWing, int WingId, object RankItem)
    {
        C_PeopleDoll ret = null;
        M_PeopleDoll m = null;
        // These defaults apply only for an i outside 0 to 4. on_HxBossBattleInfo calls this only
        // for 0 to 4, so one of the branches below always overrides them with scale 0.6 and a
        // slot-specific position and rotation.
        var location = new Vector3(2.06f, 3.7f, -6f);
        var scale = new Vector3(1.5f, 1.5f, 1.5f);
        var rotation = new Vector3(356.0569f, 0, 180f);
        if (i == 0)
        {
            location = new Vector3(-0.01f, 4.63f, 0);
            rotation = new Vector3(12.41995f, -139.3f, -173f);
            scale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        else if (i == 1)
        {
            location = new Vector3(-1.03f, 4.85f, 1f);
            rotation = new Vector3(12.41995f, -139.3f, -173f);
            scale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        else if (i == 2)
        {
            location = new Vector3(0.79f, 4.26f, 0f);
            rotation = new Vector3(12f, -118.7f, -165.6f);
            scale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        else if (i == 3)
        {
            location = new Vector3(0f, 5.09f, 2f);
            rotation = new Vector3(12.41995f, -139.3f, -173f);
            scale = new Vector3(0.6f, 0.6f, 0.6f);
        }
        else if (i == 4)
        {
            location = new Vector3(0.92f, 4.85f, 1f);
            rotation = new Vector3(12.41995f, -139.3f, -173f);
            scale = new Vector3(0.6f, 0.6f, 0.6f);
        }

        ret = new C_PeopleDoll();
        // Resolves the boss node through BossNamePath, so showBossModule must have run before this
        // call.
        Transform FarObjRoot = transform.Find(BossNamePath).transform;
        ret.Build((NotificationCenter)null, modelName, FarObjRoot, gameObject.transform);
        m = ret.Modeler;
        m.SetPeopleLocationAndRoate(location, rotation);
        m.HideBloodBar();
        m.Viewer.Model3D.localScale = scale;
        m.ShowName();
        var nameColorText = nameColor;
        if (!(nameColorText is string))
            nameColorText = RuntimeServices.Coerce(nameColorText, typeof(string));
        // Name text is a size tag followed by the color tag for the row's quality and then the
        // player name.
        m.SetName(RuntimeServices.op_Addition(RuntimeServices.op_Addition("<s:0.048>", get_color_hex_text((string)nameColorText)), playerName));
        m.SetNameLocalPositionY(-1f);
        // With a wing, the wing is attached and "hz-wukong" plays "idle" while every other model
        // plays "idle1"; without a wing, every model plays "idle".
        if (isWing)
        {
            m.SetWing(WingId);
            if (modelName == "hz-wukong")
                m.Play("idle");
            else
                m.Play("idle1");
        }
        else
        {
            m.Play("idle");
        }
        return ret;
    }
}
