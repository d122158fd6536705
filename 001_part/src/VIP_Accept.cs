/*
 * Drives the VIP window from On_HxVip notifications, branching on EventThingsName. Init fills the
 * level, diamond totals, progress bar and page view through initVIPData. Show moves a SettingPage
 * clone away and saves the click layer before playing the show animation. Hide reverses both once
 * the hide animation ends, then destroys the VIP clone. The page reference, its y and the old
 * layer are stored by Show and read by Hide, so Hide depends on Show having run on this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class VIP_Accept : MonoBehaviour {
    public Transform vip_frame;
    /// <summary>
    /// Full-progress x scale of the bar; set_progess multiplies it by the ratio.
    /// </summary>
    private double totalNums;
    /// <summary>
    /// Bar sprite width at full progress, also multiplied by the ratio.
    /// </summary>
    private double progessWidth;
    private GameObject bar;
    private int m_OldClickLayer;
    private float m_SettingPagePostionY;
    private GameObject m_setPageTranShow;
    public VIP_Accept() {
        this.totalNums = 1;
        this.progessWidth = 287;
    }
    
    public virtual void Awake() {
        NotificationCenter.DefaultCenter().AddObserver(this, "On_HxVip");
    }
    
    /// <summary>
    /// Because this is an iterator method, none of the body runs until the returned enumerator is
    /// advanced, for example as a coroutine.
    /// </summary>
    public virtual IEnumerator On_HxVip(Notification e) {
        int VipLevel;
        VipLevel = default(int);
        int haveGoldNum;
        haveGoldNum = default(int);
        int needGold;
        needGold = default(int);
        object eventParam;
        eventParam = Reflect.field(e.data, "EventParam");
        // EventParam is coerced for every event, including Show and Hide, which never read it.
        if (!(eventParam is haxe.lang.DynamicObject)) eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
        haxe.lang.DynamicObject info;
        info = (haxe.lang.DynamicObject) eventParam;
        object eventName;
        eventName = Reflect.field(e.data, "EventThingsName");
        if (!(eventName is string)) eventName = RuntimeServices.Coerce(eventName, typeof(string));
        string caseString;
        caseString = (string) eventName;
        string switchVariable;
        switchVariable = caseString;
        if (switchVariable == "Init") {
            {
                VipLevel = RuntimeServices.UnboxInt32(Reflect.field(info, "VipLevel"));
                haveGoldNum = RuntimeServices.UnboxInt32(Reflect.field(info, "Current"));
                needGold = RuntimeServices.UnboxInt32(Reflect.field(info, "NextLevel"));
                // NextLevel is passed before Current, matching initVIPData's needGoldNum,
                // nowGoldNum order.
                this.initVIPData(VipLevel, needGold, haveGoldNum);
            } 
        }
        else if (switchVariable == "Show") {
            {
                this.m_setPageTranShow = GameObject.Find("SettingPage(Clone)");
                if (this.m_setPageTranShow != null) {
                    // The page's y is saved before it is moved to y = -100, so Hide can put it
                    // back.
                    this.m_SettingPagePostionY = this.m_setPageTranShow.transform.position.y;
                    Vector3 pagePos;
                    pagePos = this.m_setPageTranShow.transform.position;
                    pagePos.y = -100;
                    this.m_setPageTranShow.transform.position = pagePos;
                }
                // The previous click layer is kept for Hide to restore after the window is gone.
                this.m_OldClickLayer = ClickLayer.NowClickLayer;
                ClickLayer.NowClickLayer = 2;
                this.animation.Play("Windows_Show");
            } 
        }
        else if (switchVariable == "Hide") {
            {
                // Reuses the reference found during Show instead of searching again.
                if (this.m_setPageTranShow != null) {
                    Vector3 pagePos;
                    pagePos = this.m_setPageTranShow.transform.position;
                    pagePos.y = this.m_SettingPagePostionY;
                    this.m_setPageTranShow.transform.position = pagePos;
                }
                this.animation.Play("Windows_Hide");
                // Waits the full clip length, so the layer is restored and the window destroyed
                // only after the hide animation has played.
                yield return new WaitForSeconds(this.animation["Windows_Hide"].clip.length);
                ClickLayer.NowClickLayer = this.m_OldClickLayer;
                UnityEngine.Object.DestroyImmediate(GameObject.Find("VIP(Clone)"));
            }
        }
    }
    
    public virtual void initVIPData(int VIPNum, int needGoldNum, int nowGoldNum) {
        // Cached for set_progess, so this must run before any progress update.
        this.bar = GameObject.Find("VIP_Frame_Bar");
        TextMesh grade_mesh;
        grade_mesh = (TextMesh) GameObject.Find("VIP_Grade_Text").GetComponent(typeof(TextMesh));
        string grade_cont;
        grade_cont = RuntimeServices.op_Addition(VIPNum, string.Empty);
        grade_mesh.text = grade_cont;
        TextMesh total_nums_mesh;
        total_nums_mesh = (TextMesh) GameObject.Find("VIP_Total_Gold_Text").GetComponent(typeof(TextMesh));
        string total_nums_cont;
        total_nums_cont = RuntimeServices.op_Addition(nowGoldNum, "钻石");
        total_nums_mesh.text = total_nums_cont;
        // Levels below 10 show progress toward the next level; 10 and above take the max-level
        // branch.
        if (VIPNum < 10) {
            {
                TextMesh bar_cur_mesh;
                bar_cur_mesh = (TextMesh) GameObject.Find("VIP_Frame_Text").GetComponent(typeof(TextMesh));
                string bar_cont;
                bar_cont = RuntimeServices.op_Addition(RuntimeServices.op_Addition(nowGoldNum, "/"), needGoldNum);
                bar_cur_mesh.text = bar_cont;
                TextMesh after_need_mesh;
                after_need_mesh = (TextMesh) GameObject.Find("VIP_Need_Gold_Text2").GetComponent(typeof(TextMesh));
                string after_need_gold_cont;
                // Remaining amount: for example, need 500 and hold 120 gives "380".
                after_need_gold_cont = RuntimeServices.op_Addition(needGoldNum - nowGoldNum, string.Empty);
                after_need_mesh.text = after_need_gold_cont;
                TextMesh next_level_mesh;
                next_level_mesh = (TextMesh) GameObject.Find("VIP_Need_Gold_Text4").GetComponent(typeof(TextMesh));
                string next_level_cont;
                next_level_cont = RuntimeServices.op_Addition(VIPNum + 1, string.Empty);
                next_level_mesh.text = next_level_cont;
                this.set_progess(nowGoldNum, needGoldNum);
                PageDrag get_drag_info;
                get_drag_info = (PageDrag) GameObject.Find("VIP_Cut_Bg").GetComponent("PageDrag");
                // Levels 0 and 1 both pass 1 as the second argument; other levels pass the level
                // itself.
                if (VIPNum <= 1) get_drag_info.init_page_info(10, 1, 3.8f); else get_drag_info.init_page_info(10, VIPNum, 3.8f);
            } 
        }
        else {
            {
                TextMesh bar_cur_mesh_;
                bar_cur_mesh_ = (TextMesh) GameObject.Find("VIP_Frame_Text").GetComponent(typeof(TextMesh));
                bar_cur_mesh_.text = "- max -";
                TextMesh after_need_mesh_;
                after_need_mesh_ = (TextMesh) GameObject.Find("VIP_Need_Gold_Text1").GetComponent(typeof(TextMesh));
                after_need_mesh_.text = "已达VIP满级";
                // Texts 2 through 5 are hidden while text 1 shows the max-level message.
                GameObject.Find("VIP_Need_Gold_Text2").renderer.enabled = false;
                GameObject.Find("VIP_Need_Gold_Text3").renderer.enabled = false;
                GameObject.Find("VIP_Need_Gold_Text4").renderer.enabled = false;
                GameObject.Find("VIP_Need_Gold_Text5").renderer.enabled = false;
                // 100 of 100 gives a ratio of 1, a full bar.
                this.set_progess(100, 100);
                PageDrag get_drag_info_;
                get_drag_info_ = (PageDrag) GameObject.Find("VIP_Cut_Bg").GetComponent("PageDrag");
                get_drag_info_.init_page_info(10, 10, 3.8f);
            } 
        }
    }
    
    /// <summary>
    /// For example, 120 of 500 gives a ratio of 0.24, so the width is 287 × 0.24 = 68.88 and the x
    /// scale is 0.24. The ratio is not clamped, and a total of 0 gives Infinity or NaN under double
    /// division rather than an exception.
    /// </summary>
    public virtual void set_progess(double cur_num, double total_num) {
        double proportion;
        proportion = cur_num / total_num;
        The_2D_Tile_Sprite_MeshUV info;
        info = (The_2D_Tile_Sprite_MeshUV) this.bar.GetComponent("The_2D_Tile_Sprite_MeshUV");
        info.SpriteWidth = (float) (this.progessWidth * proportion);
        // Called after SpriteWidth is set, so it works from the new width.
        info.set_mesh_uv();
        Vector3 scale;
        scale = this.bar.transform.localScale;
        scale.x = (float) (this.totalNums * proportion);
        this.bar.transform.localScale = scale;
    }
}
