/*
 * Provides the background-volume slider and an effect on/off toggle for the system settings page.
 * AddEventListeners reads the bar's starting scale and sprite width, finds the main camera,
 * subscribes to show/hide messages and places the knob from the saved volume. Update handles input
 * only while the page is shown and ClickLayer.NowClickLayer equals MyClickLayer. A press that
 * raycasts onto the bar background starts a drag. Each later pressed frame moves the knob between
 * StartPos and EndPos, resizes the bar and posts the resulting fraction as "on_audio_volume". The
 * toggle state is static, so every instance shares it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class M_SettingSys : MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    private Camera my_camera;
    /// <summary>
    /// Layer index for the raycast mask 1 &lt;&lt; GUI2D, which is 256 for the default 8.
    /// </summary>
    public int GUI2D = 8;
    private float NowSoundVolumn = 1;
    private bool IsDraging;
    private int MyClickLayer = 1;
    private bool PageShow;
    /// <summary>
    /// Sentinel that get_hit_point returns on a miss; Update compares against it, so a real hit at
    /// exactly this point would count as a miss.
    /// </summary>
    private Vector3 HitNotHitPoint = new Vector3(-100000f, -100.001f, -100.01f);
    /// <summary>
    /// Both defaults are replaced in AddEventListeners. OrginBarSpritePosX receives BarValue's
    /// local x scale and OrginBarSizeX its sprite width, and set_progress_bar takes them in that
    /// order.
    /// </summary>
    private float OrginBarSpritePosX = 294;
    private float OrginBarSizeX = 2.296875f;
    [NonSerialized]
    static bool BattleSoundEnable = true;
    public virtual void Start()
    {
        AddEventListeners();
    }
    public virtual void AddEventListeners()
    {
        M_SettingSys my = this;
        Viewer.HashMap["EffectBox"].Button.AddObserver(this, "on_release");
        // These reads must come before set_start_position, which passes them to set_progress_bar.
        OrginBarSpritePosX = Viewer.HashMap["BarValue"].GameObj.transform.localScale.x;
        OrginBarSizeX = (Viewer.HashMap["BarValue"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV") as The_2D_Tile_Sprite_MeshUV).SpriteWidth;
        // The camera is found by object name; Update and get_hit_point use it to map mouse
        // positions.
        my_camera = GameObject.Find("MainCamera").camera;
        NotificationCenter.DefaultCenter().AddObserver(this, "set_system_setting_page_show_hide");
        my.set_start_position();
    }
    public virtual void on_release(Notification e)
    {
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["EffectBox"].GameObj))
        {
            BattleSoundEnable = !BattleSoundEnable;
            Viewer.HashMap["EffectCheck"].GameObj.renderer.enabled = BattleSoundEnable;
            float BgVolumn = 0;
            // Switching the effect back on posts NowSoundVolumn. That is the last slider value, or,
            // if the slider hasn't moved, the saved volume when the page opened with the effect on,
            // else 1.
            if (BattleSoundEnable) BgVolumn = NowSoundVolumn;else BgVolumn = 0;
            NotificationCenter.DefaultCenter().PostNotification(this, "on_audio_volume", BgVolumn);
        }
    }
    public virtual void Update()
    {
        M_SettingSys my = this;
        // While another layer owns clicks or the page is hidden, no press or drag is processed,
        // including the release that would end a drag.
        if (!PageShow || ClickLayer.NowClickLayer != MyClickLayer) return;
        // The !IsDraging check stops a second press from restarting a drag already under way.
        if (Input.GetMouseButtonDown(0) && !IsDraging)
        {
            Vector3 pos = Input.mousePosition;
            var HitPoint = new Vector3();
            HitPoint = get_hit_point(pos);
            // The press must land on BarBg. The knob then jumps straight to the pressed x and the
            // volume is posted at once.
            if (HitPoint != HitNotHitPoint)
            {
                Vector3 MousePos = my_camera.ScreenToWorldPoint(pos);
                set_position(MousePos.x);
                my.set_volumn();
                IsDraging = true;
            }
        }
        // While dragging, the knob follows the mouse even off the bar; set_position clamps it to
        // the StartPos..EndPos span.
        if (IsDraging)
            if (Input.GetMouseButtonUp(0))
                IsDraging = false;
            else if (Input.GetMouseButton(0))
            {
                Vector3 pos = Input.mousePosition;
                Vector3 MousePos = my_camera.ScreenToWorldPoint(pos);
                set_position(MousePos.x);
                my.set_volumn();
            }
    }
    public virtual Vector3 get_hit_point(Vector3 pos)
    {
        Ray MyRay = my_camera.ScreenPointToRay(pos);
        RaycastHit HitInfo = new RaycastHit();
        // Searches at most 300 units, only on the GUI2D layer, and accepts only a hit whose
        // transform is BarBg's.
        return Physics.Raycast(MyRay, out HitInfo, 300, 1 << GUI2D) && HitInfo.transform == Viewer.HashMap["BarBg"].GameObj.transform ? HitInfo.point : HitNotHitPoint;
    }
    public virtual void set_system_setting_page_show_hide(Notification e)
    {
        // M_SettingTopButton posts true only for its System tab and false for the others.
        PageShow = RuntimeServices.UnboxBoolean(e.data);
    }
    void set_volumn()
    {
        float Post_x = Viewer.HashMap["SlipBtn"].GameObj.transform.position.x;
        float start_x = Viewer.HashMap["StartPos"].GameObj.transform.position.x;
        float End_x = Viewer.HashMap["EndPos"].GameObj.transform.position.x;
        // Worked example: StartPos x 0, EndPos x 4, knob x 1 gives 0.25. The value is posted
        // whether or not the effect toggle is on.
        NowSoundVolumn = (Post_x - start_x) / (End_x - start_x);
        NotificationCenter.DefaultCenter().PostNotification(this, "on_audio_volume", NowSoundVolumn);
    }
    public virtual void set_position(float pos_x)
    {
        // Only x changes; the knob keeps its y and z, and the bar is resized from the final knob
        // x.
        if (pos_x >= Viewer.HashMap["EndPos"].GameObj.transform.position.x)
        {
            var _Pos = Viewer.HashMap["SlipBtn"].GameObj.transform.position;
            _Pos.x = Viewer.HashMap["EndPos"].GameObj.transform.position.x;
            Viewer.HashMap["SlipBtn"].GameObj.transform.position = _Pos;
        }
        else if (pos_x <= Viewer.HashMap["StartPos"].GameObj.transform.position.x)
        {
            var _Pos = Viewer.HashMap["SlipBtn"].GameObj.transform.position;
            _Pos.x = Viewer.HashMap["StartPos"].GameObj.transform.position.x;
            Viewer.HashMap["SlipBtn"].GameObj.transform.position = _Pos;
        }
        else
        {
            var _Pos = Viewer.HashMap["SlipBtn"].GameObj.transform.position;
            _Pos.x = pos_x;
            Viewer.HashMap["SlipBtn"].GameObj.transform.position = _Pos;
        }
        this.set_progress_bar(Viewer.HashMap["BarValue"].GameObj, Viewer.HashMap["SlipBtn"].GameObj.transform.position.x - Viewer.HashMap["StartPos"].GameObj.transform.position.x, Viewer.HashMap["EndPos"].GameObj.transform.position.x - Viewer.HashMap["StartPos"].GameObj.transform.position.x, OrginBarSpritePosX, OrginBarSizeX);
    }
    void set_start_position()
    {
        float start_pos = 0;
        if (BattleSoundEnable) NowSoundVolumn = SHUserInfo.NowBgMusicVolumn;
        // The new x is the knob's current x plus (Start − End)·(1 − volume). With the knob at
        // EndPos 4, StartPos 0 and a volume of 0.75, this gives 4 + (−4)(0.25) = 3.
        start_pos = Viewer.HashMap["SlipBtn"].GameObj.transform.position.x + (Viewer.HashMap["StartPos"].GameObj.transform.position.x - Viewer.HashMap["EndPos"].GameObj.transform.position.x) * (1 - SHUserInfo.NowBgMusicVolumn);
        var _Pos = Viewer.HashMap["SlipBtn"].GameObj.transform.position;
        _Pos.x = start_pos;
        Viewer.HashMap["SlipBtn"].GameObj.transform.position = _Pos;
        this.set_progress_bar(Viewer.HashMap["BarValue"].GameObj, Viewer.HashMap["SlipBtn"].GameObj.transform.position.x - Viewer.HashMap["StartPos"].GameObj.transform.position.x, Viewer.HashMap["EndPos"].GameObj.transform.position.x - Viewer.HashMap["StartPos"].GameObj.transform.position.x, OrginBarSpritePosX, OrginBarSizeX);
    }
    public virtual void set_progress_bar(GameObject ChangObj, float cur_num, float total_num, float orgin_size_x, float orgin_sprite_x)
    {
        // Scale is cur_num / total_num, capped at 1 but with no lower bound; each value is passed
        // through its string form first.
        float Scale = float.Parse(cur_num.ToString()) / float.Parse(total_num.ToString());
        if (Scale > 1) Scale = 1;
        var The_2D_Tile_Sprite_MeshUV_Script = (The_2D_Tile_Sprite_MeshUV)ChangObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        // Width and x scale both become the same fraction of their originals, and set_mesh_uv is
        // called after the width change. For example, Scale 0.5 with width 2.296875 gives
        // 1.1484375.
        The_2D_Tile_Sprite_MeshUV_Script.SpriteWidth = orgin_sprite_x * Scale;
        The_2D_Tile_Sprite_MeshUV_Script.set_mesh_uv();
        var originPos = ChangObj.transform.localScale;
        originPos.x = orgin_size_x * Scale;
        ChangObj.transform.localScale = originPos;
    }
    public virtual void Setting_Destroy()
    {
    }
}
