/*
 * Plays back a battle in a 3D fight scene and keeps a 2D side board of hero icons in step with it.
 * on_event_out receives "Fighter" events from the NotificationCenter and dispatches them. Those
 * events set up or clear the scene, add people, play one attack, show the win or fail panel, or
 * show speech bars. Most steps finish by posting a "main_on_event" notification (such as
 * "add_finish", "play_finish" or "PlayEnd") so the controller can send the next event. The People
 * and Puppet arrays, indexed by grid location 0 to 17, are the state shared by nearly every
 * method, and init_fight_scence resets People. Timed coroutines sequence movement, hit reactions,
 * popups and camera close-ups, and the whole battle runs at 1x or 2x through Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using haxe.lang;

using Boo.Lang.Runtime;
using UnityScript.Lang;


/// <summary>
/// MonoBehaviour whose public fields are scene objects and prefabs set in the Inspector, and whose
/// private fields hold the live instances and battle state. Everything it spawns is parented under
/// ModleAll, TopAll, TwoDBoard or a person's model.
/// </summary>
[System.Serializable]
public class AnimaitonMain : MonoBehaviour {

	// 交予UNITY处理的物件;
    public   Camera cam3d;
    
    /// <summary>
    /// Passed together with cam3d to M_Puppet.Init and Set2DPanelPostion for every person added.
    /// </summary>
    public   Camera cam2d;
    
    /// <summary>
    /// The close-up camera: its grandparent transform is the rig that big_fight_sub and
    /// se_big_fight move and rotate, and switch_big_finght_camera toggles it together with
    /// JinBaoText.
    /// </summary>
    public   Camera cam3d_big_fight;
    
    /// <summary>
    /// Active only while a win or fail panel is up; switch_roll_camera keeps exactly one of cam3d
    /// and cam3d_roll enabled.
    /// </summary>
    public   Camera cam3d_roll;
    
    /// <summary>
    /// Prefab instantiated under ModleAll by play_AnimationTxtKaizhan and destroyed 3.2 seconds
    /// later.
    /// </summary>
    public   Transform AnimationTxtKaizhan;
    
    public   Transform FailPanel;
    
    public   Transform WinPanel;
    
    /// <summary>
    /// Parent of puppets, effects, panels and the skip and speed buttons. init_fight_scence
    /// destroys all of its children, so anything parented here is removed on every reset.
    /// </summary>
    public   Transform ModleAll;
    
    /// <summary>
    /// Parent for the speech panel that fightHanhua creates.
    /// </summary>
    public   Transform TopAll;
    
    public   Transform SkipViewBattleBt;
    
    public   Transform Speed2sBt;
    
    /// <summary>
    /// Declared but not read by any method in this class.
    /// </summary>
    public   Transform SpFightText;
    
    public   Transform CejiEffect;
    
    public   Transform CejiText;
    
    public   Transform ShanbiText;
    
    public   Transform PojiText;
    
    public   Transform BaojiText;
    
    public   Transform JinengEffect;
    
    public   Transform DropHpEffect;
    
    public   Transform HanHuaText;
    
    public   Transform JinBaoText;
    
    /// <summary>
    /// Its The_2D_Tile_Sprite_MeshUV component gets the sprite offsets chosen by
    /// create_aim_effect_text for an "attack2" skill.
    /// </summary>
    public   Transform JinBaoTextFxName;
    
    /// <summary>
    /// Moved to local x 0 when a scene model is shown and to x -100000 when the win/fail window
    /// closes.
    /// </summary>
    public   Transform SystemNoticeFight;
    
    /// <summary>
    /// Scene models indexed by scene number. change_scence_3d_modle parks all of them at x -10000
    /// and brings only the chosen one back to x 0.
    /// </summary>
    public   Transform[] FightScence3DModle;

    public   Transform RoundTextMc;
    
    public   Transform TwoDBoard;
    
    public   Transform HeroIcon;
    
    /// <summary>
    /// Indexed as ChangeSceneMaterial expects: [0] for scene 0, [1] and [2] for scene 1, [3] and
    /// [4] for scene 2, [5] and [6] for scene 3.
    /// </summary>
    public   Material[] SceneDarkMaterial;
    
    /// <summary>
    /// Same index layout as SceneDarkMaterial. These materials restore each scene after the dark
    /// close-up.
    /// </summary>
    public   Material[] SceneOriginMaterial;
    
    /// <summary>
    /// Plays the skill voice clip loaded from Resources in play_animation.
    /// </summary>
    public   AudioSource attackVoice;
    
    /// <summary>
    /// Shown and animated by Rolling_cover_animation; on_event_out hides it two seconds after the
    /// scene is ready.
    /// </summary>
    public   Transform RollingCover;
    
    /// <summary>
    /// Two slots of locations whose person was added with ShowWing true, filled in add order; -1
    /// marks an empty slot. check_location_has_wang scans this to choose idle1 over idle.
    /// </summary>
    private  int[] HasWangLocation;
    
    /// <summary>
    /// Size of the People and Puppet arrays, so valid locations in them are 0 to 17.
    /// </summary>
    private  int PEOPLE_NUM;
    
    /// <summary>
    /// Each person's root transform by grid location; null for empty slots, and Unity reports
    /// destroyed entries as null after removal.
    /// </summary>
    private  Transform[] People;
    
    /// <summary>
    /// M_Puppet for each location, used to set blood values and filled by add_people_to_scence.
    /// </summary>
    private  M_Puppet[] Puppet;
    
    /// <summary>
    /// Live instances of the matching public prefabs. Each show method destroys the previous
    /// instance before creating a new one, so at most one of each is kept here.
    /// </summary>
    private  Transform _AnimationTxtKaizhan;
    
    private  Transform _SkipViewBattleBt;
    
    private  Transform _Speed2sBt;
    
    private  Transform _FailPanel;
    
    private  Transform _WinPanel;
    
    private  bool is_start_animation;
    
    /// <summary>
    /// Running maximum of animation lengths seen in play_animation and play_unAttack_animation;
    /// starts at -1.
    /// </summary>
    private  float total_animation_time;
    
    /// <summary>
    /// Set by play_unAttack_animation when an attack has no targets; play_animation reads it to
    /// play the hit effect on the attacker, then clears it.
    /// </summary>
    private  bool is_self_effect_show;
    
    /// <summary>
    /// Location of the person whose AniName is "baihu", or -1. play_baihu_animation mirrors clips
    /// onto its "baihu_hu" child only for this location.
    /// </summary>
    private  int baihuPos;
    
    /// <summary>
    /// Copied into Time.timeScale on every FixedUpdate; set to 1 or 2.
    /// </summary>
    private  float TimeScale;
    
    /// <summary>
    /// The speed toggle state. It survives scene resets and is pushed into the Speed2s button when
    /// the button is recreated.
    /// </summary>
    private  bool isSpeedAni;
    
    /// <summary>
    /// Maps location to AniName for each hero icon added. Hashtable.Add throws on a duplicate key,
    /// so init_fight_scence clears it before the next battle's icons are added.
    /// </summary>
    private  Hashtable twoDBoardH;
    
    /// <summary>
    /// Scene index from the last "add_people_to_scence_finish" event, used by ChangeSceneMaterial.
    /// </summary>
    private  int curScene;
    
    private  AudioClip attackVoiceClip;
    
    public   TinyUI UI;
    
    /// <summary>
    /// Next free slot in HasWangLocation; reset to 0 by init_fight_scence.
    /// </summary>
    private  int HasWangCount;
    
    /// <summary>
    /// Seven x columns: indices 0 to 2 serve locations 0 to 8, 4 to 6 serve 9 to 17, and 3 serves
    /// 18 to 20.
    /// </summary>
    private  float[] XList;
    
    /// <summary>
    /// Three z rows; within each side, location mod 9 divided by 3 selects the row.
    /// </summary>
    private  float[] ZList;
    
    /// <summary>
    /// Height used for every grid position. No code in this class assigns it, so it keeps the int
    /// default of 0.
    /// </summary>
    private  int YV;
    
    /// <summary>
    /// Sets starting state: empty wing slots, 18-slot arrays, total_animation_time -1, no baihu, 1x
    /// speed and the grid coordinate tables.
    /// </summary>
    public   AnimaitonMain() {
        this.HasWangLocation = new int[] {-1, -1};
        this.PEOPLE_NUM = 18;
        this.People = new Transform[PEOPLE_NUM];
        this.Puppet = new M_Puppet[PEOPLE_NUM];
        this.total_animation_time = -1;
        this.baihuPos = -1;
        this.TimeScale = 1;
        this.twoDBoardH = new Hashtable();
        this.UI = TinyUI.Instance();
        // Example: location 4 is column 1 and row 1, giving (3.08784, 0, -1.415099).
        this.XList = new float[] {4.35227F, 3.08784F, 1.838451F, 0.6378778F, -0.6476125F, -1.999146F, -3.042019F};
        this.ZList = new float[] {-2.867875F, -1.415099F, -0.0533361F};
    }
    
    /// <summary>
    /// Registers for six notification names, each matching a public handler in this class, then
    /// ends on its first step.
    /// </summary>
    public virtual IEnumerator Start() {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_event_out");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_animation_main_init");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_AniFight_WinFailWindows_Replay");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_AniFight_WinFailWindows_close");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_SpeedFightAnimationOnOff");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_ChangeFightAnimationRate");
        yield break;
    }
    
    /// <summary>
    /// Asks the controller to start with an "init" event; the only difference from the replay
    /// request is the empty EventFrom.
    /// </summary>
    public virtual void on_animation_main_init(Notification e) {
        DynamicObject _evt = new DynamicObject();
        Reflect.setField(_evt, "EventNode", "UIFighter");
        Reflect.setField(_evt, "EventType", "animation");
        Reflect.setField(_evt, "EventFrom", string.Empty);
        Reflect.setField(_evt, "EventThingsName", "init");
        Reflect.setField(_evt, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _evt);
    }
    
    /// <summary>
    /// Dispatcher for events whose EventNode is "Fighter"; EventThingsName selects the branch and
    /// EventParam carries its data. It runs as a coroutine, so the "add_people_to_scence_finish"
    /// and "add_ceji" branches can wait between steps.
    /// </summary>
    public virtual IEnumerator on_event_out(Notification e) {
        DynamicObject _v = ((DynamicObject) (RuntimeServices.Coerce(e.data, typeof(DynamicObject))));
        if (RuntimeServices.EqualityOperator(Reflect.field(_v, "EventNode"), "Fighter")) {
            object _thingsName = Reflect.field(_v, "EventThingsName");
            if (RuntimeServices.EqualityOperator(_thingsName, "data_ready")) {
                // First battle: clear the scene and turn the fight camera on.
                init_fight_scence();
                NotificationCenter.DefaultCenter().PostNotification(this, "on_camera_onoff", true);
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "replay")) {
                // Replay clears the scene and requests "init" again, so the controller resends
                // people and actions from the start.
                init_fight_scence();
                DynamicObject _e_init = new DynamicObject();
                Reflect.setField(_e_init, "EventNode", "UIFighter");
                Reflect.setField(_e_init, "EventType", "animation");
                Reflect.setField(_e_init, "EventFrom", "UIFighter");
                Reflect.setField(_e_init, "EventThingsName", "init");
                Reflect.setField(_e_init, "EventParam", null);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _e_init);
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "play_animation")) {
                // Starts the timed 3D attack as a coroutine while the 2D icon updates are posted
                // at once from the same EventParam.
                StartCoroutine_Auto(play_animation(((DynamicObject) (RuntimeServices.Coerce(Reflect.field(_v, "EventParam"), typeof(DynamicObject))))));
                play_2d_animation(((DynamicObject) (RuntimeServices.Coerce(Reflect.field(_v, "EventParam"), typeof(DynamicObject)))));
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "add_people_to_scence")) {
                // Both special cameras are turned off before a person is placed, so the new panel
                // is positioned against the normal camera setup.
                switch_roll_camera(false);
                switch_big_finght_camera(false);
                add_people_to_scence(((DynamicObject) (RuntimeServices.Coerce(Reflect.field(_v, "EventParam"), typeof(DynamicObject)))));
                add_hero_2d_icon(((DynamicObject) (RuntimeServices.Coerce(Reflect.field(_v, "EventParam"), typeof(DynamicObject)))));
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "add_story_to_scence_finish")) {
                // Story scenes use scene model 0 and go straight to "start_animation", with no
                // cover animation or buttons.
                change_scence_3d_modle(0);
                DynamicObject _e_start = new DynamicObject();
                Reflect.setField(_e_start, "EventNode", "UIFighter");
                Reflect.setField(_e_start, "EventType", "animation");
                Reflect.setField(_e_start, "EventFrom", "UIFighter");
                Reflect.setField(_e_start, "EventThingsName", "start_animation");
                Reflect.setField(_e_start, "EventParam", null);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _e_start);
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "add_people_to_scence_finish")) {
                // EventParam here is the scene index used by change_scence_3d_modle and, through
                // curScene, by ChangeSceneMaterial.
                int ScencesNums = RuntimeServices.UnboxInt32(Reflect.field(_v, "EventParam"));
                curScene = ScencesNums;
                change_scence_3d_modle(ScencesNums);
                // Must run after all icons are added, since it stops the side panels from
                // repositioning themselves.
                fixed_2dbar_screen();
                StartCoroutine_Auto(Rolling_cover_animation());
                is_start_animation = true;
                NotificationCenter.DefaultCenter().PostNotification(this, "on_audio_play", ESoundAndMusic.Fight);
                // Sequence with real waits: the cover animation starts, the 0.1 second wait
                // passes, then the opening text plays; after a further 2 seconds the cover is
                // hidden and the skip and speed buttons appear under ModleAll.
                yield return new WaitForSeconds(0.1f);
                StartCoroutine_Auto(play_AnimationTxtKaizhan());
                yield return new WaitForSeconds(2);
                RollingCover.gameObject.SetActive(false);
                _SkipViewBattleBt = ((Transform) (GameObject.Instantiate(SkipViewBattleBt)));
                _SkipViewBattleBt.transform.parent = ModleAll;
                _Speed2sBt = ((Transform) (GameObject.Instantiate(Speed2sBt)));
                _Speed2sBt.transform.parent = ModleAll;
                // The new button is told the current speed setting so it matches a toggle made in
                // an earlier battle.
                Speed2s speed2sJS = ((Speed2s) (RuntimeServices.Coerce(_Speed2sBt.Find("Speed2s").GetComponent("Speed2s"), typeof(Speed2s))));
                speed2sJS.isClicked = isSpeedAni;
                speed2sJS.CheckBtnClick();
                DynamicObject _e_return = new DynamicObject();
                Reflect.setField(_e_return, "EventNode", "UIFighter");
                Reflect.setField(_e_return, "EventType", "animation");
                Reflect.setField(_e_return, "EventFrom", "UIFighter");
                Reflect.setField(_e_return, "EventThingsName", "start_animation");
                Reflect.setField(_e_return, "EventParam", null);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _e_return);
                // A true value turns on 2x only if the speed toggle is on; see
                // on_ChangeFightAnimationRate.
                NotificationCenter.DefaultCenter().PostNotification(this, "on_ChangeFightAnimationRate", true);
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "play_all_done")) {
                // PlayEnd is posted only while in the fight layer; the side board is cleared in
                // either case.
                on_AniFight_PlayEnd();
                destroy_2d_board();
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "Hide")) {
                // Full exit: forget the baihu location, turn off all fight cameras, clear the
                // scene, tell "MainTaskScence" the battle finished and drop back to 1x speed.
                baihuPos = -1;
                switch_roll_camera(false);
                switch_big_finght_camera(false);
                NotificationCenter.DefaultCenter().PostNotification(this, "on_camera_onoff", false);
                init_fight_scence();
                DynamicObject _e_finish = new DynamicObject();
                Reflect.setField(_e_finish, "EventNode", "MainTaskScence");
                Reflect.setField(_e_finish, "EventType", "click");
                Reflect.setField(_e_finish, "EventFrom", "UIDuplicate");
                Reflect.setField(_e_finish, "EventThingsName", "battle_finish");
                Reflect.setField(_e_finish, "EventParam", null);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _e_finish);
                NotificationCenter.DefaultCenter().PostNotification(this, "on_ChangeFightAnimationRate", false);
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "HideStory")) {
                // Exit from a story scene: clears the scene and camera but, unlike "Hide", posts
                // no battle_finish and leaves the time scale alone.
                baihuPos = -1;
                NotificationCenter.DefaultCenter().PostNotification(this, "on_camera_onoff", false);
                init_fight_scence();
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "ShowWin")) {
                // The panel is built before the roll camera takes over from cam3d.
                show_WinPanel(((DynamicObject) (RuntimeServices.Coerce(Reflect.field(_v, "EventParam"), typeof(DynamicObject)))));
                switch_roll_camera(true);
                NotificationCenter.DefaultCenter().PostNotification(this, "on_fireFighting_show_result", true);
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "ShowFail")) {
                show_FailPanel(((DynamicObject) (RuntimeServices.Coerce(Reflect.field(_v, "EventParam"), typeof(DynamicObject)))));
                switch_roll_camera(true);
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "add_ceji")) {
                // EventParam carries three fields: Ceji locations get an effect now, and the
                // Hanhua words and RolePoint locations become speech bars 1.8 seconds later.
                object ceji = Reflect.field(Reflect.field(_v, "EventParam"), "Ceji");
                start_ceji(ceji);
                object hanhua = Reflect.field(Reflect.field(_v, "EventParam"), "Hanhua");
                object rolePoint = Reflect.field(Reflect.field(_v, "EventParam"), "RolePoint");
                yield return new WaitForSeconds(1.8f);
                NewHanhua(hanhua, rolePoint);
            }
            else if (RuntimeServices.EqualityOperator(_thingsName, "play_round_info")) {
                // EventParam must coerce to a string.
                StartCoroutine_Auto(create_round_text(((string) (RuntimeServices.Coerce(Reflect.field(_v, "EventParam"), typeof(string))))));
            }
        }
    }
    
    /// <summary>
    /// Shows a two-sided speech panel under TopAll after 2.2 seconds: index 0 of hanhua fills the
    /// left side and index 1 the right. Empty sides are hidden, the text types out, and the panel
    /// is removed after a closing animation.
    /// </summary>
    private IEnumerator fightHanhua(object hanhua) {
        yield return new WaitForSeconds(2.2f);
        int _len = HxArray.getLength(((Array) (RuntimeServices.Coerce(hanhua, typeof(Array)))));
        string _words = null;
        int _maxLen = 0;
        UnityScript.Lang.Array _lenArr = new UnityScript.Lang.Array();
        float _waitTime = 0;
        Transform _hanhuaTran = null;
        TextMesh _leftText = null;
        TextMesh _rightText = null;
        string _leftWords = null;
        string _rightWords = null;
        // Creates the panel only once and records every entry's length; only the first two lengths
        // are read below.
        for (int i = 0; i < _len; i++) {
            _words = HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(hanhua, typeof(Array)))), i).ToString();
            if (_hanhuaTran == null) {
                _hanhuaTran = ((Transform) (Instantiate(HanHuaText)));
                _hanhuaTran.parent = TopAll;
            }
            _lenArr.Push(_words.Length);
        }
        // Reads entries 0 and 1 directly, so hanhua needs at least two entries.
        _leftWords = HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(hanhua, typeof(Array)))), 0).ToString();
        _rightWords = HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(hanhua, typeof(Array)))), 1).ToString();
        _hanhuaTran.Find("Left").gameObject.active = false;
        _hanhuaTran.Find("Right").gameObject.active = false;
        if (_leftWords.Length != 0) {
            _hanhuaTran.Find("Left").gameObject.active = true;
        }
        if (_rightWords.Length != 0) {
            _hanhuaTran.Find("Right").gameObject.active = true;
        }
        // The text is filled only after the "HanhuaMove" clip has run for its full length.
        _hanhuaTran.animation.Play("HanhuaMove");
        yield return new WaitForSeconds(_hanhuaTran.animation.clip.length);
        _leftText = ((TextMesh) (RuntimeServices.Coerce(_hanhuaTran.Find("Left/HanhuaText").GetComponent(typeof(TextMesh)), typeof(TextMesh))));
        _rightText = ((TextMesh) (RuntimeServices.Coerce(_hanhuaTran.Find("Right/HanhuaText").GetComponent(typeof(TextMesh)), typeof(TextMesh))));
        // Both sides type at the same time, one character per 0.1 seconds.
        StartCoroutine_Auto(setHanhuaWords(_leftWords, _leftText));
        StartCoroutine_Auto(setHanhuaWords(_rightWords, _rightText));
        int _leftLen = RuntimeServices.UnboxInt32(_lenArr[0]);
        int _rightLen = RuntimeServices.UnboxInt32(_lenArr[1]);
        _maxLen = Mathf.Max(_leftLen, _rightLen);
        // Holds the panel until the longer side has finished plus one second; for example, 12 and
        // 5 characters give 12 * 0.1 + 1 = 2.2 seconds.
        _waitTime = _maxLen * 0.1f + 1;
        yield return new WaitForSeconds(_waitTime);
        if (_hanhuaTran != null) {
            _hanhuaTran.animation.Play("ChangeHanhuaBg");
            yield return new WaitForSeconds(_hanhuaTran.animation.clip.length);
            Destroy(_hanhuaTran.gameObject);
        }
    }
    
    /// <summary>
    /// After a zero-second wait (at least one frame), reports "play_round_end" to the controller.
    /// </summary>
    public virtual IEnumerator create_round_text(string _v) {
        yield return new WaitForSeconds(0);
        DynamicObject _e_return = new DynamicObject();
        Reflect.setField(_e_return, "EventNode", "UIFighter");
        Reflect.setField(_e_return, "EventType", "animation");
        Reflect.setField(_e_return, "EventFrom", "UIFighter");
        Reflect.setField(_e_return, "EventThingsName", "play_round_end");
        Reflect.setField(_e_return, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _e_return);
    }
    
    /// <summary>
    /// Appends one character per 0.1 seconds to whatever text is already on the TextMesh; "abc"
    /// finishes after three steps, 0.3 seconds. An empty string adds nothing and ends at once.
    /// </summary>
    public virtual IEnumerator setHanhuaWords(string _str, TextMesh hanhuaTf) {
        int _index = 0;
        char[] _strArray = _str.ToCharArray();
        int _len = _strArray.Length;
        while (_index < _len) {
            hanhuaTf.text = hanhuaTf.text + _strArray[_index];
            yield return new WaitForSeconds(0.1f);
            _index++;
        }
    }
    
    /// <summary>
    /// Shows scene model _v: it brings SystemNoticeFight back to x 0, deactivates every model and
    /// parks it at x -10000, then activates model _v and moves it to x 0.
    /// </summary>
    private void change_scence_3d_modle(int _v) {
        Vector3 _noticePos = SystemNoticeFight.localPosition;
        _noticePos.x = 0;
        SystemNoticeFight.localPosition = _noticePos;
        {
            Transform[] _modles = FightScence3DModle;
            int _modlesLen = _modles.Length;
            for (int i = 0; i < _modlesLen; i++) {
                Transform _modle = _modles[i];
                _modle.gameObject.active = false;
                Vector3 _modlePos = _modle.position;
                _modlePos.x = -10000;
                _modle.position = _modlePos;
            }
        }
        // No range check: an index at or beyond FightScence3DModle.Length throws after all models
        // are already hidden.
        FightScence3DModle[_v].gameObject.active = true;
        Vector3 _curPos = FightScence3DModle[_v].position;
        _curPos.x = 0;
        FightScence3DModle[_v].position = _curPos;
    }
    
    /// <summary>
    /// Handlers below act only when ClickLayer.NowClickLayer equals 801.
    /// </summary>
    private bool is_in_fight_scence() {
        return ClickLayer.NowClickLayer == 801;
    }
    
    /// <summary>
    /// Forwards the panel's replay button to the controller as "RePlay".
    /// </summary>
    public virtual void on_AniFight_WinFailWindows_Replay(Notification e) {
        if (!is_in_fight_scence()) {
            return;
        }
        DynamicObject _evt = new DynamicObject();
        Reflect.setField(_evt, "EventNode", "UIFighter");
        Reflect.setField(_evt, "EventType", "animation");
        Reflect.setField(_evt, "EventFrom", "UIFighter");
        Reflect.setField(_evt, "EventThingsName", "RePlay");
        Reflect.setField(_evt, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _evt);
    }
    
    /// <summary>
    /// Hides the notice far off screen, switches to a random scene track and passes the
    /// notification's data on as "CloseWindow".
    /// </summary>
    public virtual void on_AniFight_WinFailWindows_close(Notification e) {
        if (!is_in_fight_scence()) {
            return;
        }
        Vector3 _noticePos = SystemNoticeFight.localPosition;
        _noticePos.x = -100000;
        SystemNoticeFight.localPosition = _noticePos;
        UnityScript.Lang.Array musicArr = new ESoundAndMusic[] {ESoundAndMusic.Scence_1, ESoundAndMusic.Scence_2, ESoundAndMusic.Scence_3};
        // Random.value lies in [0, 1], so value * 2.9 lies in [0, 2.9] and truncation yields 0, 1
        // or 2; for example 0.75 gives 2.175 and index 2.
        int index = (int)(UnityEngine.Random.value * 2.9f);
        NotificationCenter.DefaultCenter().PostNotification(this, "on_audio_play", musicArr[index]);
        DynamicObject _evt = new DynamicObject();
        Reflect.setField(_evt, "EventNode", "UIFighter");
        Reflect.setField(_evt, "EventType", "animation");
        Reflect.setField(_evt, "EventFrom", "UIFighter");
        Reflect.setField(_evt, "EventThingsName", "CloseWindow");
        Reflect.setField(_evt, "EventParam", e.data);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _evt);
    }
    
    /// <summary>
    /// Told to the controller once all actions are done, or after an AimCenter attack.
    /// </summary>
    private void on_AniFight_PlayEnd() {
        if (!is_in_fight_scence()) {
            return;
        }
        DynamicObject _evt = new DynamicObject();
        Reflect.setField(_evt, "EventNode", "UIFighter");
        Reflect.setField(_evt, "EventType", "animation");
        Reflect.setField(_evt, "EventFrom", "UIFighter");
        Reflect.setField(_evt, "EventThingsName", "PlayEnd");
        Reflect.setField(_evt, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _evt);
    }
    
    /// <summary>
    /// Replaces any earlier opening text with a new instance under ModleAll, then removes it after
    /// 3.2 seconds. It does nothing outside the fight layer or without a prefab.
    /// </summary>
    private IEnumerator play_AnimationTxtKaizhan() {
        if (!is_in_fight_scence()) {
            yield break;
        }
        if (AnimationTxtKaizhan != null) {
            if (_AnimationTxtKaizhan != null) {
                Object.Destroy(_AnimationTxtKaizhan.gameObject);
            }
            _AnimationTxtKaizhan = ((Transform) (GameObject.Instantiate(AnimationTxtKaizhan)));
            _AnimationTxtKaizhan.transform.parent = ModleAll;
            yield return new WaitForSeconds(3.2f);
            Object.Destroy(_AnimationTxtKaizhan.gameObject);
        }
    }
    
    /// <summary>
    /// Hides every person's 2D panel, removes the previous win panel and both control buttons, then
    /// shows a new panel filled from the event data.
    /// </summary>
    private void show_WinPanel(DynamicObject _v) {
        hide_all_peopel_2d_thing();
        if (WinPanel != null) {
            if (_WinPanel != null) {
                Object.Destroy(_WinPanel.gameObject);
            }
            if (_SkipViewBattleBt != null) {
                Object.Destroy(_SkipViewBattleBt.gameObject);
            }
            if (_Speed2sBt != null) {
                Object.Destroy(_Speed2sBt.gameObject);
            }
            _WinPanel = ((Transform) (GameObject.Instantiate(WinPanel)));
            _WinPanel.transform.parent = ModleAll;
            FightWinFailPannelShowTextContent scpt = ((FightWinFailPannelShowTextContent) (RuntimeServices.Coerce(_WinPanel.GetComponent("FightWinFailPannelShowTextContent"), typeof(FightWinFailPannelShowTextContent))));
            scpt.set_win_text_at_FightWinFailPannelShowTextContent(_v);
        }
    }
    
    /// <summary>
    /// Same steps as show_WinPanel for the fail panel; the same text setter receives the fail data.
    /// </summary>
    private void show_FailPanel(DynamicObject _v) {
        hide_all_peopel_2d_thing();
        if (FailPanel != null) {
            if (_FailPanel != null) {
                Object.Destroy(_FailPanel.gameObject);
            }
            if (_SkipViewBattleBt != null) {
                Object.Destroy(_SkipViewBattleBt.gameObject);
            }
            if (_Speed2sBt != null) {
                Object.Destroy(_Speed2sBt.gameObject);
            }
            _FailPanel = ((Transform) (GameObject.Instantiate(FailPanel)));
            _FailPanel.transform.parent = ModleAll;
            FightWinFailPannelShowTextContent scpt = ((FightWinFailPannelShowTextContent) (RuntimeServices.Coerce(_FailPanel.GetComponent("FightWinFailPannelShowTextContent"), typeof(FightWinFailPannelShowTextContent))));
            scpt.set_win_text_at_FightWinFailPannelShowTextContent(_v);
        }
    }
    
    /// <summary>
    /// Uses V_PeopleDoll.Panel2D, so every live entry in People must carry that component.
    /// </summary>
    private void hide_all_peopel_2d_thing() {
        for (int i = 0; i < People.Length; i++) {
            if (People[i] != null) {
                V_PeopleDoll _p = ((V_PeopleDoll) (RuntimeServices.Coerce(People[i].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
                _p.Panel2D.active = false;
            }
        }
    }
    
    /// <summary>
    /// Resets the battle: destroys everything under ModleAll, empties People, forgets panel
    /// instances and wing slots, and clears the side board and its map.
    /// </summary>
    private void init_fight_scence() {
        List<GameObject> childList = new List<GameObject>();
        {
            IEnumerator child_enumerator = UnityRuntimeServices.GetEnumerator(ModleAll);
            while (child_enumerator.MoveNext()) {
                Transform child = (Transform) child_enumerator.Current;
                childList.Add(child.gameObject);
            }
        }
        
        // Children are gathered first and destroyed afterwards, so enumeration of ModleAll is
        // finished before any Destroy is issued; Unity performs the destruction at the end of the
        // frame.
        childList.ForEach(child => Object.Destroy(child));
        People = new Transform[PEOPLE_NUM];
        _AnimationTxtKaizhan = null;
        _FailPanel = null;
        _WinPanel = null;
        HasWangLocation = new int[] {-1, -1};
        HasWangCount = 0;
        // Both steps are needed: the icons must go and the location keys must be cleared before
        // add_hero_2d_icon adds new ones.
        destroy_2d_board();
        twoDBoardH.Clear();
    }
    
    /// <summary>
    /// Places one person: EventParam gives AniName, Location, Name, Hp, ShowWing and, when ShowWing
    /// is true, WingId. The puppet is built under ModleAll, placed on the grid and set to idle,
    /// then "add_finish" is posted so the controller sends the next person.
    /// </summary>
    private void add_people_to_scence(DynamicObject _v) {
        string animation = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AniName"), typeof(string))));
        int _location = RuntimeServices.UnboxInt32(Reflect.field(_v, "Location"));
        string _name = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "Name"), typeof(string))));
        bool is_show_effect = RuntimeServices.UnboxBoolean(Reflect.field(_v, "ShowWing"));
        int _hp = RuntimeServices.UnboxInt32(Reflect.field(_v, "Hp"));
        if (animation == "baihu") {
            baihuPos = _location;
        }
        DynamicObject info = get_people_att_by_name(animation);
        C_Puppet puppet = null;
        M_Puppet info_func = null;
        puppet = new C_Puppet();
        // C_Puppet.Build creates the viewer and its modeler under ModleAll; the modeler is cast to
        // M_Puppet for all later calls.
        puppet.Build((NotificationCenter) null, animation, ModleAll, ModleAll);
        info_func = ((M_Puppet) (puppet.Modeler));
        UI.SetObjLayer(info_func.Viewer.Panel2D, 31);
        // People at locations 0 to 8 are turned to -90 degrees on y and the rest to 90, so the two
        // sides face each other.
        if (_location < 9) {
            info_func.SetPeopleLocationAndRoate(get_vector3_by_location(_location), new Vector3(0, -90, 0));
        }
        else {
            info_func.SetPeopleLocationAndRoate(get_vector3_by_location(_location), new Vector3(0, 90, 0));
        }
        // People and Puppet share the location index, so a location below 0 or from 18 upward
        // throws here.
        Puppet[_location] = info_func;
        People[_location] = puppet.viewer.transform;
        info_func.SetName(_name);
        info_func.SetBlood(_hp);
        info_func.Init(cam2d, cam3d);
        info_func.Set2DPanelPostion(cam2d, cam3d);
        info_func.Play("idle");
        // Winged people get their wing and, when their clips include idle1, play it instead of
        // idle; their location is recorded for check_location_has_wang.
        if (is_show_effect) {
            int _wingId = RuntimeServices.UnboxInt32(Reflect.field(_v, "WingId"));
            info_func.SetWing(_wingId);
            if (info_func.GetClip("idle1") != null) {
                info_func.Play("idle1");
            }
            else {
                info_func.Play("idle");
            }
            HasWangLocation[HasWangCount] = _location;
            HasWangCount++;
        }
        DynamicObject _evt = new DynamicObject();
        Reflect.setField(_evt, "EventNode", "UIFighter");
        Reflect.setField(_evt, "EventType", "animation");
        Reflect.setField(_evt, "EventFrom", "UIFighter");
        Reflect.setField(_evt, "EventThingsName", "add_finish");
        Reflect.setField(_evt, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _evt);
    }
    
    /// <summary>
    /// Activates the child named "chibang_" plus WingId on a 3D model and moves it to layer 30; it
    /// returns quietly when no such child exists.
    /// </summary>
    private void role_wing_show(Transform Modle3D, int WingId, string WingTexturename) {
        Transform WingModel = Modle3D.Find(RuntimeServices.op_Addition("chibang_", WingId));
        if (WingModel == null) {
            return;
        }
        WingModel.gameObject.layer = 30;
        WingModel.active = true;
    }
    
    /// <summary>
    /// Plays one action. With a non-empty AimCenter it only plays hit reactions and then ends with
    /// "PlayEnd". Otherwise the attacker moves to ToLocation, plays AnimationName, and targets
    /// react through play_unAttack_animation. After the clip, blood is updated and people at 0 hp
    /// are removed. The attacker then returns, and Ceji and SkillEffect marks are added. Finally
    /// "play_finish" is posted.
    /// </summary>
    private IEnumerator play_animation(DynamicObject _v) {
        int FromLocation = RuntimeServices.UnboxInt32(Reflect.field(_v, "FromLocation"));
        int ToLocation = RuntimeServices.UnboxInt32(Reflect.field(_v, "ToLocation"));
        object AimLocation = Reflect.field(_v, "AimLocation");
        string AnimationName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AnimationName"), typeof(string))));
        object AimAnimationName = Reflect.field(_v, "AimAnimationName");
        string EffectName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "EffectName"), typeof(string))));
        string AimEffectName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AimEffectName"), typeof(string))));
        string people_name = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AniName"), typeof(string))));
        float FromHp = RuntimeServices.UnboxSingle(Reflect.field(_v, "FromHp"));
        object AimHp = Reflect.field(_v, "AimHp");
        object Ceji = Reflect.field(_v, "Ceji");
        object ChangeHp = Reflect.field(_v, "ChangeHp");
        object SkillEffect = Reflect.field(_v, "SkillEffect");
        string FxSkillName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "FxSkillName"), typeof(string))));
        string AttChangeHp = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AttChangeHp"), typeof(string))));
        object AimCenter = Reflect.field(_v, "AimCenter");
        object SkillVoice = Reflect.field(_v, "SkillVoice");
        int i = 0;
        DynamicObject _p = get_people_att_by_name(people_name);
        // AimCenter attacks skip movement, attacker animation, blood updates and play_finish; they
        // report through on_AniFight_PlayEnd after one second.
        int _aimCenter_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(AimCenter, typeof(Array)))));
        if (_aimCenter_len != 0) {
            StartCoroutine(create_attack_effect(EffectName, ToLocation, FxSkillName));
            play_unAttack_animation(_v);
            yield return new WaitForSeconds(1);
            on_AniFight_PlayEnd();
            yield break;
        }
        Transform FromModel3D = ((V_PeopleDoll) (RuntimeServices.Coerce(People[FromLocation].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll)))).Model3D;
        V_PeopleDoll info = (((V_PeopleDoll) (RuntimeServices.Coerce(People[FromLocation].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll)))));
        M_Puppet info_func = Puppet[FromLocation];
        // Before an "attack2" skill, any skill effect on the attacker is removed, the skill name
        // image is set, and the scene is darkened.
        if (AnimationName == "attack2") {
            delete_jineng_effect(FromModel3D);
        }
        if (AnimationName == "attack2") {
            yield return new WaitForSeconds(.2f);
            create_aim_effect_text(FxSkillName);
            // Splits on '(' to drop Unity's clone suffix: a transform named "hero01(Clone)" gives
            // "hero01", the name passed to Goals.get_prefab_by_aniname.
            string _attackerName = People[FromLocation].name.Split(new char[] {"(clone)"[0]})[0];
            ChangeSceneMaterial(curScene, true);
            if (is_single_attack(FxSkillName)) {
                StartCoroutine(se_big_fight(_attackerName, FromLocation));
            }
            else {
                StartCoroutine(se_big_fight(_attackerName, FromLocation));
            }
            // With the 0.2 second wait above, the close-up started by se_big_fight runs 2 seconds
            // before the attacker moves. Its camera ends after 1.2 seconds, the shake plays at 1.6
            // seconds, and the scene material returns at 3.5 seconds, during the attack.
            yield return new WaitForSeconds(1.8f);
        }
        // get_people_att_by_name gives 0.1 seconds for every name, so the approach and the return
        // each take 0.1 seconds.
        float move_time = RuntimeServices.UnboxSingle(Reflect.field(_p, "move_time"));
        TweenPositionObject approachTween = new TweenPositionObject();
        approachTween.tweenValue = get_vector3_by_location(ToLocation);
        approachTween.totalTime = move_time;
        UnityTween unitytween = ((UnityTween) (RuntimeServices.Coerce(FromModel3D.GetComponent(typeof(UnityTween)), typeof(UnityTween))));
        unitytween.TweenPosition(approachTween);
        // The attack clip starts only when the approach tween time has passed.
        yield return new WaitForSeconds(move_time);
        Animation ani = ((Animation) (RuntimeServices.Coerce(FromModel3D.GetComponent(typeof(Animation)), typeof(Animation))));
        ani.Play(AnimationName);
        play_baihu_animation(FromLocation, AnimationName);
        // An empty SkillVoice means no sound; otherwise it is a Resources path to an AudioClip.
        if (!RuntimeServices.EqualityOperator(SkillVoice, string.Empty)) {
            attackVoiceClip = ((AudioClip) (Resources.Load(((string) (RuntimeServices.Coerce(SkillVoice, typeof(string)))), typeof(AudioClip))));
            attackVoice.clip = attackVoiceClip;
            attackVoice.Play();
        }
        StartCoroutine(create_attack_effect(EffectName, ToLocation, FxSkillName));
        // This call must come before the check below, because it sets is_self_effect_show when
        // there are no targets.
        play_unAttack_animation(_v);
        if (is_self_effect_show) {
            // Setting total_animation_time to 1 discards the running maximum before it is compared
            // with the attack clip length.
            total_animation_time = 1;
            StartCoroutine(create_aim_effect(AimEffectName, FromLocation));
        }
        total_animation_time = Mathf.Max(total_animation_time, ani[AnimationName].clip.length);
        // Blood and deaths are applied only after the attacker's clip has played through once.
        yield return new WaitForSeconds(ani[AnimationName].clip.length);
        int _location_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(AimLocation, typeof(Array)))));
        info_func.SetBlood((int)FromHp);
        // AimHp is read with the same index as AimLocation. Each target left at 0 hp costs a
        // further 0.2 second wait before its object is destroyed, so deaths are handled one after
        // another.
        for (i = 0; i < _location_len; i++) {
            int _l_AimLocation = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(AimLocation, typeof(Array)))), i));
            int _l_AimHp = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(AimHp, typeof(Array)))), i));
            M_Puppet _info_aim = Puppet[_l_AimLocation];
            _info_aim.SetBlood(_l_AimHp);
            if (_l_AimHp == 0) {
                yield return new WaitForSeconds(.2f);
                if (People[_l_AimLocation] != null) {
                    Object.Destroy(People[_l_AimLocation].gameObject);
                }
            }
        }
        // AttChangeHp is shown over the attacker's own 2D panel, separate from the per-target
        // ChangeHp values.
        StartCoroutine_Auto(create_drop_effect(info.Panel2D, AttChangeHp));
        TweenPositionObject returnTween = new TweenPositionObject();
        returnTween.tweenValue = get_vector3_by_location(FromLocation);
        returnTween.totalTime = move_time;
        unitytween.TweenPosition(returnTween);
        if (ani != null) {
            // The cast of the AnimationState to bool is true only when an idle1 state exists, so
            // idle1 is used only for winged locations whose model has that clip.
            if (check_location_has_wang(FromLocation) && (bool) ani["idle1"]) {
                ani.CrossFade("idle1", 0.2f);
            }
            else {
                ani.CrossFade("idle", 0.2f);
            }
            play_baihu_animation(FromLocation, "idle");
        }
        // Ceji lists locations; slots that are empty or already destroyed are skipped.
        int _Ceji_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(Ceji, typeof(Array)))));
        for (i = 0; i < _Ceji_len; i++) {
            int _l_Ceji = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(Ceji, typeof(Array)))), i));
            if (People[_l_Ceji] == null) {
                continue;
            }
            Transform __l_CejiAimModel3D = ((V_PeopleDoll) (RuntimeServices.Coerce(People[_l_Ceji].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll)))).Model3D;
            StartCoroutine_Auto(create_ceji_effect(__l_CejiAimModel3D));
        }
        // SkillEffect is indexed by location, not by target: entry i being true adds a skill
        // effect to the person at location i. create_jineng_effect keeps it to one per model.
        int _SkillEffect_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(SkillEffect, typeof(Array)))));
        for (i = 0; i < _SkillEffect_len; i++) {
            bool _l__SkillEffect = RuntimeServices.UnboxBoolean(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(SkillEffect, typeof(Array)))), i));
            if (People[i] == null) {
                continue;
            }
            Transform __l_SkillEffectAimModel3D = ((V_PeopleDoll) (RuntimeServices.Coerce(People[i].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll)))).Model3D;
            if (_l__SkillEffect) {
                StartCoroutine_Auto(create_jineng_effect(__l_SkillEffectAimModel3D));
            }
        }
        // Clears the no-target flag so the next action starts without it.
        is_self_effect_show = false;
        yield return new WaitForSeconds(.5f);
        animation_end();
    }
    
    /// <summary>
    /// Returns every live person to idle, or idle1 where winged and available, but leaves anyone
    /// whose current clip is "die". play_aim_animaiton sets that clip.
    /// </summary>
    private void people_all_peopel_idle_ani() {
        for (int i = 0; i < People.Length; i++) {
            if (People[i] != null) {
                V_PeopleDoll info = ((V_PeopleDoll) (RuntimeServices.Coerce(People[i].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
                Animation ani = ((Animation) (RuntimeServices.Coerce(info.Model3D.GetComponent(typeof(Animation)), typeof(Animation))));
                if (ani.clip.name != "die") {
                    if (check_location_has_wang(i) && (bool) ani["idle1"]) {
                        ani.CrossFade("idle1", 0.2f);
                    }
                    else {
                        ani.CrossFade("idle", 0.2f);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Close-up variant: after big_fight_sub aims the camera, it waits 1.2 seconds and recenters on
    /// the attacker. Only attacker and targets stay shown for 1.3 seconds; then everyone is shown
    /// again, the camera is turned off and all return to idle.
    /// </summary>
    public virtual IEnumerator big_fight(int FromLocation, object AimLocation) {
        Transform sp_fight_camera = null;
        // The camera rig is the grandparent of cam3d_big_fight; moving it moves the camera and
        // keeps the camera's local offset.
        sp_fight_camera = cam3d_big_fight.transform.parent.parent;
        big_fight_sub(FromLocation, AimLocation);
        if (People[FromLocation] != null) {
            V_PeopleDoll info = ((V_PeopleDoll) (RuntimeServices.Coerce(People[FromLocation].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
            yield return new WaitForSeconds(1.2f);
            sp_fight_camera.position = info.Model3D.position;
            switch_people(FromLocation, AimLocation, true);
        }
        yield return new WaitForSeconds(1.3f);
        switch_people(FromLocation, AimLocation, false);
        switch_big_finght_camera(false);
        people_all_peopel_idle_ani();
    }
    
    /// <summary>
    /// Shorter close-up: 1.2 seconds with everyone shown, then the same cleanup as big_fight.
    /// </summary>
    public virtual IEnumerator big_fight2(int FromLocation, object AimLocation) {
        big_fight_sub(FromLocation, AimLocation);
        yield return new WaitForSeconds(1.2f);
        switch_people(FromLocation, AimLocation, false);
        switch_big_finght_camera(false);
        people_all_peopel_idle_ani();
    }
    
    /// <summary>
    /// Puts the camera rig at the attacker's "SpPoint" child, or at the model when absent, and
    /// turns it 180 degrees for attackers below location 9 and 0 otherwise. It then enables the
    /// camera and plays the rig's default animation.
    /// </summary>
    public virtual void big_fight_sub(int FromLocation, object AimLocation) {
        Transform sp_fight_camera = null;
        sp_fight_camera = cam3d_big_fight.transform.parent.parent;
        if (People[FromLocation] != null) {
            V_PeopleDoll info = ((V_PeopleDoll) (RuntimeServices.Coerce(People[FromLocation].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
            Transform sp_show_point = info.Model3D.Find("SpPoint");
            if (sp_show_point != null) {
                sp_fight_camera.position = sp_show_point.position;
            }
            else {
                sp_fight_camera.position = info.Model3D.position;
            }
            Quaternion _camRotation = Quaternion.identity;
            if (FromLocation < 9) {
                _camRotation.eulerAngles = new Vector3(0, 180, 0);
                sp_fight_camera.rotation = _camRotation;
            }
            else {
                _camRotation.eulerAngles = new Vector3(0, 0, 0);
                sp_fight_camera.rotation = _camRotation;
            }
        }
        switch_big_finght_camera(true);
        ((Animation) (RuntimeServices.Coerce(sp_fight_camera.GetComponent("Animation"), typeof(Animation)))).Play();
    }
    
    /// <summary>
    /// JinBaoText is enabled and disabled together with the close-up camera.
    /// </summary>
    public virtual void switch_big_finght_camera(bool isstart) {
        if (isstart) {
            cam3d_big_fight.gameObject.active = true;
            JinBaoText.gameObject.active = true;
        }
        else {
            cam3d_big_fight.gameObject.active = false;
            JinBaoText.gameObject.active = false;
        }
    }
    
    /// <summary>
    /// Swaps cam3d and cam3d_roll so that one of them is active.
    /// </summary>
    public virtual void switch_roll_camera(bool isstart) {
        if (isstart) {
            cam3d.gameObject.active = false;
            cam3d_roll.gameObject.active = true;
        }
        else {
            cam3d.gameObject.active = true;
            cam3d_roll.gameObject.active = false;
        }
    }
    
    /// <summary>
    /// With isstart true, hides everyone, then shows and idles each listed target and the attacker;
    /// with false, shows all people again.
    /// </summary>
    public virtual void switch_people(int FromLocation, object AimLocation, bool isstart) {
        V_PeopleDoll info = null;
        if (isstart) {
            show_hide_all_people(false);
            int _aim_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(AimLocation, typeof(Array)))));
            for (int i = 0; i < _aim_len; i++) {
                int _l_AimLocation = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(AimLocation, typeof(Array)))), i));
                if (People[_l_AimLocation] != null) {
                    People[_l_AimLocation].gameObject.active = true;
                    info = ((V_PeopleDoll) (RuntimeServices.Coerce(People[_l_AimLocation].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
                    info.Model3D.animation.Play("idle");
                }
            }
            if (People[FromLocation] != null) {
                People[FromLocation].gameObject.active = true;
                info = ((V_PeopleDoll) (RuntimeServices.Coerce(People[FromLocation].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
                info.Model3D.animation.Play("idle");
            }
        }
        else {
            show_hide_all_people(true);
        }
    }
    
    /// <summary>
    /// Loops over 18 slots, matching PEOPLE_NUM.
    /// </summary>
    public virtual void show_hide_all_people(bool isshow) {
        for (int i = 0; i < 18; i++) {
            if (People[i] != null) {
                People[i].gameObject.active = isshow;
            }
        }
    }
    
    /// <summary>
    /// Starts each target's hit reaction and popups. Targets come from AimCenter when it is
    /// non-empty, otherwise from AimLocation. AimAnimationName, Doggy, Critical, Fatal and ChangeHp
    /// are read at the same index as the target.
    /// </summary>
    public virtual void play_unAttack_animation(DynamicObject _v) {
        int FromLocation = RuntimeServices.UnboxInt32(Reflect.field(_v, "FromLocation"));
        int ToLocation = RuntimeServices.UnboxInt32(Reflect.field(_v, "ToLocation"));
        object AimLocation = Reflect.field(_v, "AimLocation");
        string AnimationName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AnimationName"), typeof(string))));
        object AimAnimationName = Reflect.field(_v, "AimAnimationName");
        object Doggy = Reflect.field(_v, "Doggy");
        string EffectName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "EffectName"), typeof(string))));
        string AimEffectName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AimEffectName"), typeof(string))));
        string people_name = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AniName"), typeof(string))));
        float FromHp = RuntimeServices.UnboxSingle(Reflect.field(_v, "FromHp"));
        object AimHp = Reflect.field(_v, "AimHp");
        object Ceji = Reflect.field(_v, "Ceji");
        object ChangeHp = Reflect.field(_v, "ChangeHp");
        object SkillEffect = Reflect.field(_v, "SkillEffect");
        string FxSkillName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "FxSkillName"), typeof(string))));
        object Fatal = Reflect.field(_v, "Fatal");
        object Critical = Reflect.field(_v, "Critical");
        string AttChangeHp = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AttChangeHp"), typeof(string))));
        object AimCenter = Reflect.field(_v, "AimCenter");
        int i = 0;
        DynamicObject _p = get_people_att_by_name(people_name);
        // 计算需要播放的动画次数
        int _aimCenter_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(AimCenter, typeof(Array)))));
        // Example: AimCenter [] and AimLocation [10, 12] give two passes, with index 0 for
        // location 10 and index 1 for location 12 in every parallel array.
        int _aimLocation_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(AimLocation, typeof(Array)))));
        int _play_len = 0;
        Transform _fromModel3D = default(Transform);
        // The attacker model is looked up only in the AimLocation case, which is also the only
        // case where create_ceji_text receives it.
        if (_aimCenter_len != 0) {
            _play_len = _aimCenter_len;
        }
        else {
            _play_len = _aimLocation_len;
            _fromModel3D = ((V_PeopleDoll) (RuntimeServices.Coerce(People[FromLocation].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll)))).Model3D;
        }
        // No targets at all: play_animation will put the hit effect on the attacker instead.
        if (_play_len == 0) {
            is_self_effect_show = true;
        }
        for (i = 0; i < _play_len; i++) {
            int _l_AimLocation;
            _l_AimLocation = default(int);
            if (_aimCenter_len != 0) {
                _l_AimLocation = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(AimCenter, typeof(Array)))), i));
            }
            else {
                _l_AimLocation = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(AimLocation, typeof(Array)))), i));
            }
            // Every target location must hold a person, because the doll component is read without
            // a null check.
            V_PeopleDoll _AimInfo = ((V_PeopleDoll) (RuntimeServices.Coerce(People[_l_AimLocation].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
            Transform _l_AimModel3D = _AimInfo.Model3D;
            string _l_AimAnimationName = ((string) (RuntimeServices.Coerce(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(AimAnimationName, typeof(Array)))), i), typeof(string))));
            Animation aimAni = ((Animation) (RuntimeServices.Coerce(_l_AimModel3D.GetComponent(typeof(Animation)), typeof(Animation))));
            // Timing keys are built from the clip name: "die" reads die_begin_time 0.5 and
            // die_time 1.5, and "unattack" reads 0.2 and 1.
            float _l_begin_start_animation_time = RuntimeServices.UnboxSingle(Reflect.field(_p, RuntimeServices.op_Addition(_l_AimAnimationName, "_begin_time")));
            float _l_total_animation_time = RuntimeServices.UnboxSingle(Reflect.field(_p, RuntimeServices.op_Addition(_l_AimAnimationName, "_time")));
            StartCoroutine(play_aim_animaiton(aimAni, _l_AimAnimationName, _l_begin_start_animation_time, _l_total_animation_time, _l_AimLocation));
            total_animation_time = Mathf.Max(_l_total_animation_time, total_animation_time);
            StartCoroutine(create_aim_effect(AimEffectName, _l_AimLocation));
            // Popups appear only for AimLocation targets other than the attacker itself.
            if (FromLocation != _l_AimLocation && _aimCenter_len == 0) {
                string _Doggy = ((string) (RuntimeServices.Coerce(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(Doggy, typeof(Array)))), i), typeof(string))));
                string _Critical = ((string) (RuntimeServices.Coerce(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(Critical, typeof(Array)))), i), typeof(string))));
                string _Fatal = ((string) (RuntimeServices.Coerce(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(Fatal, typeof(Array)))), i), typeof(string))));
                // The literal "dodgy" picks the ShanbiText popup; any other value picks the
                // CejiText popup, which needs a "Ceji(Clone)" child on the attacker.
                if (_Doggy == "dodgy") {
                    // 闪避
                    StartCoroutine_Auto(create_shanbi_text(_AimInfo.Panel2D));
                }
                else {
                    // 攻击
                    StartCoroutine_Auto(create_ceji_text(_AimInfo.Panel2D, _fromModel3D));
                }
                // The BaojiText and PojiText popups sit at y 0.4266342 and 0.7078250, above the
                // 0.1454434 of the first popup, so all three can show at once.
                if (_Critical == "fatal") {
                    // 暴击
                    StartCoroutine_Auto(create_baoji_text(_AimInfo.Panel2D));
                }
                if (_Fatal == "fatal") {
                    // 必杀
                    StartCoroutine_Auto(create_poji_text(_AimInfo.Panel2D));
                }
            }
            // Every target, dodged or not, shows its ChangeHp text.
            string _ChangeHp = ((string) (RuntimeServices.Coerce(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(ChangeHp, typeof(Array)))), i), typeof(string))));
            StartCoroutine_Auto(create_drop_effect(_AimInfo.Panel2D, _ChangeHp));
        }
    }
    
    /// <summary>
    /// Signals the controller that one play_animation action has finished.
    /// </summary>
    private void animation_end() {
        DynamicObject _evt = new DynamicObject();
        Reflect.setField(_evt, "EventNode", "UIFighter");
        Reflect.setField(_evt, "EventType", "animation");
        Reflect.setField(_evt, "EventFrom", "UIFighter");
        Reflect.setField(_evt, "EventThingsName", "play_finish");
        Reflect.setField(_evt, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _evt);
    }
    
    /// <summary>
    /// Builds the same timing table for every name: clip names with "_time" and "_begin_time"
    /// suffixes, plus move_time. play_unAttack_animation reads keys by concatenating the clip name.
    /// </summary>
    private DynamicObject get_people_att_by_name(string _v) {
        DynamicObject _rs = new DynamicObject();
        Reflect.setField(_rs, "idle_time", 1);
        Reflect.setField(_rs, "attack1_time", 1);
        Reflect.setField(_rs, "attack2_time", 1);
        Reflect.setField(_rs, "die_time", 1.5f);
        Reflect.setField(_rs, "unattack_time", 1);
        Reflect.setField(_rs, "idle_begin_time", 1);
        Reflect.setField(_rs, "attack1_begin_time", 1);
        Reflect.setField(_rs, "attack2_begin_time", 1);
        Reflect.setField(_rs, "die_begin_time", 0.5f);
        Reflect.setField(_rs, "unattack_begin_time", 0.2f);
        Reflect.setField(_rs, "move_time", 0.1f);
        return _rs;
    }
    
    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes the upper bound, so this gives 0 to 13.
    /// </summary>
    private int get_effect_index_by_name(string _v) {
        return UnityEngine.Random.Range(0, 14);
    }
    
    /// <summary>
    /// Waits the begin time, cross-fades the target into the clip and records it as the current
    /// clip. Unless the clip is "die", it waits the clip length and returns the target to idle, or
    /// idle1 if winged.
    /// </summary>
    private IEnumerator play_aim_animaiton(Animation ani2, string _l_AimAnimationName, float _l_begin_start_animation_time, float _l_total_animation_time, int __l_AimLocation) {
        yield return new WaitForSeconds(_l_begin_start_animation_time);
        if (ani2 != null) {
            ani2.CrossFade(_l_AimAnimationName, 0.2f);
            // Recording the clip lets people_all_peopel_idle_ani tell dead targets apart and leave
            // them on "die".
            ani2.clip = ani2[_l_AimAnimationName].clip;
            play_baihu_animation(__l_AimLocation, _l_AimAnimationName);
        }
        if (_l_AimAnimationName != "die") {
            yield return new WaitForSeconds(ani2[_l_AimAnimationName].length);
            if (ani2 != null) {
                // idle is played at once; the cross-fade to idle1 then overrides it only for
                // winged people whose clips include idle1.
                ani2.Play("idle");
                if (check_location_has_wang(__l_AimLocation) && (bool) ani2["idle1"]) {
                    ani2.CrossFade("idle1", 0.2f);
                }
                play_baihu_animation(__l_AimLocation, "idle");
            }
        }
    }
    
    /// <summary>
    /// Repeats the clip on the "baihu_hu" child when the location is the one recorded as baihu;
    /// other locations are ignored.
    /// </summary>
    private void play_baihu_animation(int __l_AimLocation, string _animationName) {
        if (baihuPos == __l_AimLocation) {
            V_PeopleDoll info = ((V_PeopleDoll) (RuntimeServices.Coerce(People[baihuPos].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
            Transform _baihuModel = info.Model3D;
            Animation baihuAni = ((Animation) (RuntimeServices.Coerce(_baihuModel.Find("baihu_hu").GetComponent(typeof(Animation)), typeof(Animation))));
            baihuAni.Play(_animationName);
        }
    }
    
    /// <summary>
    /// A null effect name falls back to "fx_hurt_base_new". The prefab from Goals is placed at the
    /// location's grid point after 0.2 seconds, under ModleAll, and is not removed here.
    /// </summary>
    private IEnumerator create_aim_effect(string _EffectName, int AimLocation) {
        if (_EffectName == null) {
            _EffectName = "fx_hurt_base_new";
        }
        yield return new WaitForSeconds(.2f);
        string _v = _EffectName;
        Transform _plane;
        _plane = ((Transform) (Instantiate(Goals.get_prefab_battle_effect_by_aniname(_v), get_vector3_by_location(AimLocation), Quaternion.identity)));
        _plane.transform.parent = ModleAll;
    }
    
    /// <summary>
    /// Matches the name Unity gives an instance of an object named "jineng_effect", which is how
    /// create_jineng_effect's instances are named.
    /// </summary>
    private void delete_jineng_effect(Transform _parent) {
        Transform _JinengEffect = _parent.FindChild("jineng_effect(Clone)");
        if (_JinengEffect != null) {
            Destroy(_JinengEffect.gameObject);
        }
    }
    
    /// <summary>
    /// Waits one frame, then adds a skill effect at the model's origin only if none is present, so
    /// repeated requests leave a single effect.
    /// </summary>
    private IEnumerator create_jineng_effect(Transform _parent) {
        yield return null;
        Transform _JinengEffect = _parent.FindChild("jineng_effect(Clone)");
        if (_JinengEffect == null) {
            _JinengEffect = ((Transform) (Instantiate(JinengEffect)));
            _JinengEffect.transform.parent = _parent;
            _JinengEffect.localPosition = new Vector3(0, 0, 0);
        }
    }
    
    /// <summary>
    /// Unlike the skill effect, no check is made here, so every call adds another instance just
    /// above the model.
    /// </summary>
    private IEnumerator create_ceji_effect(Transform _parent) {
        yield return null;
        Transform _CejiEffect = ((Transform) (Instantiate(CejiEffect)));
        _CejiEffect.transform.parent = _parent;
        _CejiEffect.localPosition = new Vector3(0, 0.03f, 0);
    }
    
    /// <summary>
    /// Shows CejiText on the target panel for one second, but only when the attacker model carries
    /// a "Ceji(Clone)" effect.
    /// </summary>
    private IEnumerator create_ceji_text(Transform _parent, Transform _model_parent) {
        yield return null;
        Transform _ceji_effect = _model_parent.FindChild("Ceji(Clone)");
        if (_ceji_effect != null) {
            Transform _CejiText = ((Transform) (Instantiate(CejiText)));
            _CejiText.transform.parent = _parent;
            _CejiText.localPosition = new Vector3(-0.5575314f, 0.1454434f, 0);
            yield return new WaitForSeconds(1);
            if (_CejiText != null) {
                Destroy(_CejiText.gameObject);
            }
        }
    }
    
    /// <summary>
    /// Shows ShanbiText on the target panel for one frame plus one second.
    /// </summary>
    private IEnumerator create_shanbi_text(Transform _parent) {
        yield return null;
        if (ShanbiText != null) {
            Transform _ShanbiText = ((Transform) (Instantiate(ShanbiText)));
            _ShanbiText.transform.parent = _parent;
            _ShanbiText.localPosition = new Vector3(-0.5575314f, 0.1454434f, 0);
            yield return new WaitForSeconds(1);
            if (_ShanbiText != null) {
                Destroy(_ShanbiText.gameObject);
            }
        }
    }
    
    /// <summary>
    /// Waits 0.1 seconds so this text follows the first popup, then shows it for one second.
    /// </summary>
    private IEnumerator create_baoji_text(Transform _parent) {
        yield return new WaitForSeconds(.1f);
        if (BaojiText != null) {
            Transform _BaojiText = ((Transform) (Instantiate(BaojiText)));
            _BaojiText.transform.parent = _parent;
            _BaojiText.localPosition = new Vector3(-0.5575314f, 0.4266342f, 0);
            yield return new WaitForSeconds(1);
            if (_BaojiText != null) {
                Destroy(_BaojiText.gameObject);
            }
        }
    }
    
    /// <summary>
    /// Same timing as create_baoji_text, at the highest of the three popup heights.
    /// </summary>
    private IEnumerator create_poji_text(Transform _parent) {
        yield return new WaitForSeconds(.1f);
        if (PojiText != null) {
            Transform _PojiText = ((Transform) (Instantiate(PojiText)));
            _PojiText.transform.parent = _parent;
            _PojiText.localPosition = new Vector3(-0.5575314f, 0.7078250f, 0);
            yield return new WaitForSeconds(1);
            if (_PojiText != null) {
                Destroy(_PojiText.gameObject);
            }
        }
    }
    
    /// <summary>
    /// Creates the HP text hidden, shows it 0.3 seconds later at the panel's position with text _t,
    /// and destroys it after one more second.
    /// </summary>
    private IEnumerator create_drop_effect(Transform _parent, string _t) {
        Transform _DropEffect = ((Transform) (Instantiate(DropHpEffect)));
        _DropEffect.active = false;
        yield return new WaitForSeconds(.3f);
        _DropEffect.active = true;
        // A panel destroyed during the wait tests false here, so the text is not positioned or
        // filled.
        if (_parent) {
            _DropEffect.transform.position = _parent.transform.position;
            TextMesh _Text = ((TextMesh) (RuntimeServices.Coerce(_DropEffect.transform.Find("DropHp/hp").GetComponent(typeof(TextMesh)), typeof(TextMesh))));
            _Text.text = _t;
            yield return new WaitForSeconds(1);
            if (_DropEffect != null) {
                Destroy(_DropEffect.gameObject);
            }
        }
    }
    
    /// <summary>
    /// Adds a Ceji effect to each listed live person; empty or destroyed slots are skipped.
    /// </summary>
    private void start_ceji(object Ceji) {
        int _Ceji_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(Ceji, typeof(Array)))));
        for (int i = 0; i < _Ceji_len; i++) {
            int _l_Ceji = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(Ceji, typeof(Array)))), i));
            if (People[_l_Ceji] == null) {
                continue;
            }
            Transform __l_CejiAimModel3D = ((V_PeopleDoll) (RuntimeServices.Coerce(People[_l_Ceji].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll)))).Model3D;
            StartCoroutine_Auto(create_ceji_effect(__l_CejiAimModel3D));
        }
    }
    
    /// <summary>
    /// True for thirteen effect names; any other name, including null, gives false.
    /// </summary>
    private bool is_single_attack(string _EffectName) {
        string _t = _EffectName;
        switch (_t) {
        case "fx_24":
        case "fx_23":
        case "fx_5":
        case "fx_12":
        case "fx_20":
        case "fx_17":
        case "fx_7":
        case "fx_6":
        case "fx_14":
        case "fx_19":
        case "fx_1":
        case "fx_15":
        case "fx_16":
            return true;
        default:
            return false;
        }
    }
    
    /// <summary>
    /// Chooses sprite sheet offsets for an "attack2" skill name and applies them to
    /// JinBaoTextFxName. For example "fx_4" gives SpriteX 241 and SpriteY 61.
    /// </summary>
    private void create_aim_effect_text(string _EffectName) {
        int _xpos = -100;
        int _ypos = -100;
        string _t = _EffectName;
        switch (_t) {
        case "fx_20":
            _xpos = (0);
            _ypos = (488);
            break;
        case "fx_3":
            // 犀回
            _xpos = (241);
            _ypos = (0);
            break;
        case "fx_4":
            // 火焰神蛇
            _xpos = (241);
            _ypos = (61);
            break;
        case "fx_13":
            // 虎狩
            _xpos = (240);
            _ypos = (671);
            break;
        case "fx_15":
            // 狮子挽歌
            _xpos = (0);
            _ypos = (244);
            break;
        case "fx_17":
            // 影法师
            _xpos = (0);
            _ypos = (366);
            break;
        case "fx_9":
            // 柔力强化
            _xpos = (241);
            _ypos = (427);
            break;
        case "fx_8":
            // 芳香气息
            _xpos = (241);
            _ypos = (366);
            break;
        case "fx_12":
            // 足空独行
            _xpos = (0);
            _ypos = (122);
            break;
        case "fx_10":
            // 超级海洋
            _xpos = (0);
            _ypos = (61);
            break;
        case "fx_2":
            // 鹰波
            _xpos = (0);
            _ypos = (427);
            break;
        case "fx_16":
            // 恶魔风脚
            _xpos = (0);
            _ypos = (305);
            break;
        case "fx_14":
            // 幻想妖精
            _xpos = (0);
            _ypos = (183);
            break;
        case "fx_19":
            // 鸦魔猎杀
            _xpos = (240);
            _ypos = (794);
            break;
        case "fx_6":
            // 颓废甜风
            _xpos = (241);
            _ypos = (183);
            break;
        case "fx_11":
            // 八尺镜
            _xpos = (241);
            _ypos = (488);
            break;
        case "fx_7":
            // 灭裂斩
            _xpos = (241);
            _ypos = (244);
            break;
        case "fx_18":
            // 闪耀战甲
            _xpos = (240);
            _ypos = (732);
            break;
        case "fx_1":
            // 最终审判
            _xpos = (0);
            _ypos = (0);
            break;
        case "fx_5":
            // 浸蚀轮回
            _xpos = (241);
            _ypos = (122);
            break;
        case "fx_22":
            // 武装霸气
            _xpos = (240);
            _ypos = (854);
            break;
        case "fx_21":
            // 混乱空间
            _xpos = (0);
            _ypos = (549);
            break;
        case "fx_28":
            // 致命一击
            _xpos = (0);
            _ypos = (915);
            break;
        case "fx_25":
            // 巨人印章
            _xpos = (0);
            _ypos = (671);
            break;
        case "fx_26":
            // 神之制裁
            _xpos = (0);
            _ypos = (732);
            break;
        case "fx_23":
            // 樱吹雪
            _xpos = (0);
            _ypos = (610);
            break;
        case "fx_27":
            // 龟派气功
            _xpos = (0);
            _ypos = (794);
            break;
        case "fx_24":
            // 梦魇重拳
            _xpos = (242);
            _ypos = (915);
            break;
        default:            
            break;
        }
        // -100 marks a name not in the table; then the sprite keeps whatever it showed before.
        if (_xpos == -100) {
            return;
        }
        The_2D_Tile_Sprite_MeshUV script = ((The_2D_Tile_Sprite_MeshUV) (RuntimeServices.Coerce(JinBaoTextFxName.GetComponent("The_2D_Tile_Sprite_MeshUV"), typeof(The_2D_Tile_Sprite_MeshUV))));
        script.SpriteX = (_xpos);
        script.SpriteY = (_ypos);
        script.set_mesh_uv();
    }
    
    /// <summary>
    /// Ends immediately for a null name, and otherwise finishes after a 0.1 second wait.
    /// </summary>
    private IEnumerator create_attack_effect(string _EffectName, int AimLocation, string _FxSkillName) {
        if (_EffectName == null) {
            yield break;
        }
        yield return new WaitForSeconds(.1f);
    }
    
    /// <summary>
    /// Converts a grid location to a world point at height YV.
    /// </summary>
    private Vector3 get_vector3_by_location(int _v) {
        Vector3 result;
        result = new Vector3();
        int _location = _v;
        // Locations 0 to 8 take XList 0 to 2, 9 to 17 take XList 4 to 6, and 18 to 20 take XList
        // 3. Any other value returns the zero vector. For example location 14 gives (XList[6], 0,
        // ZList[1]) = (-3.042019, 0, -1.415099).
        switch (_location) {
        case 0:
            result = new Vector3(XList[0], (float)YV, ZList[0]);
            break;
        case 1:
            result = new Vector3(XList[1], (float)YV, ZList[0]);
            break;
        case 2:
            result = new Vector3(XList[2], (float)YV, ZList[0]);
            break;
        case 3:
            result = new Vector3(XList[0], (float)YV, ZList[1]);
            break;
        case 4:
            result = new Vector3(XList[1], (float)YV, ZList[1]);
            break;
        case 5:
            result = new Vector3(XList[2], (float)YV, ZList[1]);
            break;
        case 6:
            result = new Vector3(XList[0], (float)YV, ZList[2]);
            break;
        case 7:
            result = new Vector3(XList[1], (float)YV, ZList[2]);
            break;
        case 8:
            result = new Vector3(XList[2], (float)YV, ZList[2]);
            break;
        case 9:
            result = new Vector3(XList[4], (float)YV, ZList[0]);
            break;
        case 10:
            result = new Vector3(XList[5], (float)YV, ZList[0]);
            break;
        case 11:
            result = new Vector3(XList[6], (float)YV, ZList[0]);
            break;
        case 12:
            result = new Vector3(XList[4], (float)YV, ZList[1]);
            break;
        case 13:
            result = new Vector3(XList[5], (float)YV, ZList[1]);
            break;
        case 14:
            result = new Vector3(XList[6], (float)YV, ZList[1]);
            break;
        case 15:
            result = new Vector3(XList[4], (float)YV, ZList[2]);
            break;
        case 16:
            result = new Vector3(XList[5], (float)YV, ZList[2]);
            break;
        case 17:
            result = new Vector3(XList[6], (float)YV, ZList[2]);
            break;
        case 18:
            result = new Vector3(XList[3], (float)YV, ZList[0]);
            break;
        case 19:
            result = new Vector3(XList[3], (float)YV, ZList[1]);
            break;
        case 20:
            result = new Vector3(XList[3], (float)YV, ZList[2]);
            break;
        }
        return result;
    }
    
    /// <summary>
    /// Linear scan of the two wing slots; -1 fills empty slots, so a location of -1 would match
    /// them.
    /// </summary>
    private bool check_location_has_wang(int _location) {
        for (int i = 0; i < HasWangLocation.Length; i++) {
            if (HasWangLocation[i] == _location) {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Sets a 2D panel's depth by row on either side: z -30 for locations 0 to 2 and 9 to 11, -20
    /// for 3 to 5 and 12 to 14, and -10 for 6 to 8 and 15 to 17. Other locations keep their depth.
    /// </summary>
    private void change_people_panel_z_layer(Transform _Panel, int _people_location) {
        switch (_people_location) {
        case 0:
        case 1:
        case 2:
            Vector3 _panelPos = _Panel.transform.position;
            _panelPos.z = -30;
            _Panel.transform.position = _panelPos;
            break;
        default:            
            break;
        }
        switch (_people_location) {
        case 9:
        case 10:
        case 11:
            Vector3 _panelPos = _Panel.transform.position;
            _panelPos.z = -30;
            _Panel.transform.position = _panelPos;
            break;
        default:            
            break;
        }
        switch (_people_location) {
        case 3:
        case 4:
        case 5:
            Vector3 _panelPos = _Panel.transform.position;
            _panelPos.z = -20;
            _Panel.transform.position = _panelPos;
            break;
        default:            
            break;
        }
        switch (_people_location) {
        case 12:
        case 13:
        case 14:
            Vector3 _panelPos = _Panel.transform.position;
            _panelPos.z = -20;
            _Panel.transform.position = _panelPos;
            break;
        default:            
            break;
        }
        switch (_people_location) {
        case 6:
        case 7:
        case 8:
            Vector3 _panelPos = _Panel.transform.position;
            _panelPos.z = -10;
            _Panel.transform.position = _panelPos;
            break;
        default:            
            break;
        }
        switch (_people_location) {
        case 15:
        case 16:
        case 17:
            Vector3 _panelPos = _Panel.transform.position;
            _panelPos.z = -10;
            _Panel.transform.position = _panelPos;
            break;
        default:            
            break;
        }
    }
    
    /// <summary>
    /// Re-applied every fixed step. Because WaitForSeconds uses scaled time, at 2x every wait in
    /// this class passes in half the real time; a 1.8 second wait takes 0.9 seconds.
    /// </summary>
    public virtual void FixedUpdate() {
        Time.timeScale = TimeScale;
    }
    
    /// <summary>
    /// True turns on 2x only when the toggle is on, and never forces it on; false always returns to
    /// 1x.
    /// </summary>
    public virtual void on_ChangeFightAnimationRate(Notification e) {
        if (RuntimeServices.ToBool(e.data)) {
            if (isSpeedAni) {
                TimeScale = 2;
            }
        }
        else {
            TimeScale = 1;
        }
    }
    
    /// <summary>
    /// Flips the speed toggle and applies 1x or 2x at once.
    /// </summary>
    public virtual void on_SpeedFightAnimationOnOff(Notification e) {
        if (isSpeedAni) {
            TimeScale = 1;
            isSpeedAni = false;
        }
        else {
            isSpeedAni = true;
            TimeScale = 2;
        }
    }
    
    /// <summary>
    /// Adds a hero icon to the left board for locations below 9, or to the right board otherwise.
    /// Icons stack upward in arrival order. The icon's HeroInfoName is the location as a string and
    /// HeroPos is the side letter with the stack index. HeadPoint X and Y pick the portrait on the
    /// sprite sheet.
    /// </summary>
    private void add_hero_2d_icon(DynamicObject _v) {
        int _location = RuntimeServices.UnboxInt32(Reflect.field(_v, "Location"));
        string _animation = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AniName"), typeof(string))));
        DynamicObject _point = ((DynamicObject) (RuntimeServices.Coerce(Reflect.field(_v, "HeadPoint"), typeof(DynamicObject))));
        string _parent = null;
        HeroInfo _HeroInfo = null;
        // Throws on a location already on the board; init_fight_scence clears the map between
        // battles.
        twoDBoardH.Add(_location, _animation);
        if (_location < 9) {
            _parent = "LeftSide";
        }
        else {
            _parent = "RightSide";
        }
        Transform sonT = TwoDBoard.Find(_parent);
        // Counted before the new icon is parented, so the first icon on a side gets index 0.
        int _childNum = find_child_obj_number(sonT);
        Transform _tTran = ((Transform) (Instantiate(HeroIcon)));
        _tTran.parent = TwoDBoard.Find(_parent);
        _HeroInfo = ((HeroInfo) (RuntimeServices.Coerce(_tTran.GetComponent("HeroInfo"), typeof(HeroInfo))));
        _HeroInfo.HeroInfoName = RuntimeServices.op_Addition(_location, string.Empty);
        if (_parent == "LeftSide") {
            // Each icon is 0.5889238 higher than the last; the third icon (index 2) sits at y 2 *
            // 0.5889238 + 0.06826377 = 1.24611137.
            _tTran.localPosition = new Vector3(0.07826368f, _childNum * 0.5889238f + 0.06826377f, 0);
            _HeroInfo.HeroPos = RuntimeServices.op_Addition("L", _childNum);
        }
        else {
            _tTran.localPosition = new Vector3(-0.4589906f, _childNum * 0.5889238f + 0.06826377f, 0);
            _HeroInfo.HeroPos = RuntimeServices.op_Addition("R", _childNum);
        }
        The_2D_Tile_Sprite_MeshUV _script = ((The_2D_Tile_Sprite_MeshUV) (RuntimeServices.Coerce(_tTran.Find("HeroIcon").GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)), typeof(The_2D_Tile_Sprite_MeshUV))));
        _script.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(_point, "X"));
        _script.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(_point, "Y"));
        _script.set_mesh_uv();
    }
    
    /// <summary>
    /// Calls set_location_autoIsFalse on both side boards.
    /// </summary>
    private void fixed_2dbar_screen() {
        AutoFixScreen _script = null;
        _script = ((AutoFixScreen) (RuntimeServices.Coerce(TwoDBoard.Find("LeftSide").GetComponent(typeof(AutoFixScreen)), typeof(AutoFixScreen))));
        _script.set_location_autoIsFalse();
        _script = ((AutoFixScreen) (RuntimeServices.Coerce(TwoDBoard.Find("RightSide").GetComponent(typeof(AutoFixScreen)), typeof(AutoFixScreen))));
        _script.set_location_autoIsFalse();
    }
    
    /// <summary>
    /// Counts only direct children of t.
    /// </summary>
    private int find_child_obj_number(Transform t) {
        int _i = 0;
        {
            IEnumerator _transform_enumerator = UnityRuntimeServices.GetEnumerator(t);
            while (_transform_enumerator.MoveNext()) {
                _i++;
            }
        }
        
        return _i;
    }
    
    /// <summary>
    /// Destroying during enumeration is possible because Unity performs Object.Destroy at the end
    /// of the frame.
    /// </summary>
    private void destroy_all_child_obj(Transform t) {
        {
            IEnumerator child_enumerator = UnityRuntimeServices.GetEnumerator(t);
            while (child_enumerator.MoveNext()) {
                Transform child = (Transform) child_enumerator.Current;
                Destroy(child.gameObject);
            }
        }
        
    }
    
    /// <summary>
    /// Removes every icon from both sides but leaves twoDBoardH as it is.
    /// </summary>
    private void destroy_2d_board() {
        Transform leftT = TwoDBoard.Find("LeftSide");
        destroy_all_child_obj(leftT);
        Transform rightT = TwoDBoard.Find("RightSide");
        destroy_all_child_obj(rightT);
    }
    
    /// <summary>
    /// Sends "on_HeroInfo" updates for the side board. The attacker gets AnimationName with the
    /// display name of FxSkillName, and each target gets its own AimAnimationName. Each location
    /// with an Anger value other than -1 gets an "anger" update.
    /// </summary>
    private void play_2d_animation(DynamicObject _v) {
        object _FromLocation = Reflect.field(_v, "FromLocation");
        // 技能的名字 基础普通 特殊必杀等
        string _SKillName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "AnimationName"), typeof(string))));
        string _FxSkillName = ((string) (RuntimeServices.Coerce(Reflect.field(_v, "FxSkillName"), typeof(string))));
        object _AimLocation = Reflect.field(_v, "AimLocation");
        object _AimAnimationName = Reflect.field(_v, "AimAnimationName");
        object _Anger = Reflect.field(_v, "Anger");
        DynamicObject callChange = new DynamicObject();
        // HeroInfoParam is the location as a string, the same form add_hero_2d_icon stores in
        // HeroInfoName.
        Reflect.setField(callChange, "HeroInfoParam", RuntimeServices.op_Addition(_FromLocation, string.Empty));
        Reflect.setField(callChange, "AnimationName", _SKillName);
        Reflect.setField(callChange, "FxSkillName", (get_fx_zh_text(_FxSkillName)));
        NotificationCenter.DefaultCenter().PostNotification(this, "on_HeroInfo", callChange);
        int _AimLocation_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(_AimLocation, typeof(Array)))));
        {
            for (int _aimIndex = 0; _aimIndex < _AimLocation_len; _aimIndex++) {
                DynamicObject _l_callChange = new DynamicObject();
                object _l_AimLocation = HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(_AimLocation, typeof(Array)))), _aimIndex);
                object _l_AimAnimationName = HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(_AimAnimationName, typeof(Array)))), _aimIndex);
                Reflect.setField(_l_callChange, "HeroInfoParam", RuntimeServices.op_Addition(_l_AimLocation, string.Empty));
                Reflect.setField(_l_callChange, "AnimationName", _l_AimAnimationName);
                NotificationCenter.DefaultCenter().PostNotification(this, "on_HeroInfo", _l_callChange);
            }
        }
        // Anger is indexed by location: entry i applies to location i, and -1 or less means no
        // change.
        int _Anger_len = HxArray.getLength(((Array) (RuntimeServices.Coerce(_Anger, typeof(Array)))));
        for (int i = 0; i < _Anger_len; i++) {
            int _l_Anger = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(_Anger, typeof(Array)))), i));
            if (_l_Anger > -1) {
                DynamicObject _l_callChange = new DynamicObject();
                Reflect.setField(_l_callChange, "HeroInfoParam", RuntimeServices.op_Addition(i, string.Empty));
                Reflect.setField(_l_callChange, "AnimationName", "anger");
                Reflect.setField(_l_callChange, "anger", (_l_Anger));
                NotificationCenter.DefaultCenter().PostNotification(this, "on_HeroInfo", _l_callChange);
            }
        }
    }
    
    /// <summary>
    /// Returns the display name for an effect name, or an empty string for names not in the table.
    /// </summary>
    public virtual string get_fx_zh_text(string t) {
        string info = null;
        {
            string _fxName = t;
            switch (_fxName) {
            case "fx_1":
                info = "最终审判";
                break;
            case "fx_10":
                info = "超级海洋";
                break;
            case "fx_11":
                info = "八尺镜";
                break;
            case "fx_12":
                info = "足空独行";
                break;
            case "fx_13":
                info = "虎狩";
                break;
            case "fx_14":
                info = "幻想妖精";
                break;
            case "fx_15":
                info = "狮子挽歌";
                break;
            case "fx_16":
                info = "恶魔风脚";
                break;
            case "fx_17":
                info = "影法师";
                break;
            case "fx_18":
                info = "闪耀战甲";
                break;
            case "fx_19":
                info = "鸦魔猎杀";
                break;
            case "fx_2":
                info = "鹰波";
                break;
            case "fx_20":
                info = "火焰珍珠";
                break;
            case "fx_21":
                info = "混乱空间";
                break;
            case "fx_22":
                info = "武装霸气";
                break;
            case "fx_23":
                info = "樱吹雪";
                break;
            case "fx_24":
                info = "梦魇重拳";
                break;
            case "fx_25":
                info = "巨人印章";
                break;
            case "fx_26":
                info = "神之制裁";
                break;
            case "fx_27":
                info = "龟派气功";
                break;
            case "fx_28":
                info = "致命一击";
                break;
            case "fx_3":
                info = "犀回";
                break;
            case "fx_4":
                info = "火焰神蛇";
                break;
            case "fx_5":
                info = "浸蚀轮回";
                break;
            case "fx_6":
                info = "颓废甜风";
                break;
            case "fx_7":
                info = "灭裂斩";
                break;
            case "fx_8":
                info = "芳香气息";
                break;
            case "fx_9":
                info = "柔力强化";
                break;
            default:                
                info = string.Empty;
                break;
            }
        }
        
        return info;
    }
    
    /// <summary>
    /// Plays the close-up for an "attack2" skill. It creates a copy of the attacker's prefab 1000
    /// units along x, turns it, scales it 50 times and puts it on layer 30. The camera rig goes to
    /// its "SpPoint" or model position minus 2007 on x, and the camera turns on. After 3.5 seconds
    /// the scene's normal material returns.
    /// </summary>
    public virtual IEnumerator se_big_fight(string attacker, int fromLocation) {
        Transform _attackerPrefab = Goals.get_prefab_by_aniname(attacker);
        Transform _attacker = ((Transform) (Instantiate(_attackerPrefab)));
        Vector3 _attackerPos = _attacker.position;
        _attackerPos.x = _attacker.position.x + 1000;
        _attacker.position = _attackerPos;
        _attacker.localEulerAngles = new Vector3(0, 145.66f, 0);
        _attacker.localScale = new Vector3(50, 50, 50);
        UI.SetObjLayer(_attacker, 30);
        Transform sp_fight_camera = cam3d_big_fight.transform.parent.parent;
        V_PeopleDoll info = ((V_PeopleDoll) (RuntimeServices.Coerce(_attacker.GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
        Transform sp_show_point = info.Model3D.Find("SpPoint");
        Vector3 _cameraPos = default(Vector3);
        if (sp_show_point != null) {
            _cameraPos = sp_show_point.position;
        }
        else {
            _cameraPos = info.Model3D.position;
        }
        _cameraPos.x = _cameraPos.x - 2007;
        sp_fight_camera.position = _cameraPos;
        Animation _attackerAni = ((Animation) (RuntimeServices.Coerce(_attacker.Find("3d model").GetComponent(typeof(Animation)), typeof(Animation))));
        _attackerAni.Play("idle");
        switch_big_finght_camera(true);
        ((Animation) (RuntimeServices.Coerce(sp_fight_camera.GetComponent(typeof(Animation)), typeof(Animation)))).Play();
        // The copy is removed and the real attacker is marked by se_big_fight_sub while this
        // coroutine is still waiting.
        StartCoroutine_Auto(se_big_fight_sub(_attacker, fromLocation));
        yield return new WaitForSeconds(3.5f);
        ChangeSceneMaterial(curScene, false);
    }
    
    /// <summary>
    /// After 1.2 seconds it turns off the close-up camera, destroys the copy and starts the effect
    /// on the real attacker; 0.4 seconds later cam3d plays "NewShockCamera".
    /// </summary>
    public virtual IEnumerator se_big_fight_sub(Transform _attacker, int fromLocation) {
        yield return new WaitForSeconds(1.2f);
        switch_big_finght_camera(false);
        Destroy(_attacker.gameObject);
        create_xuli_effect(fromLocation);
        yield return new WaitForSeconds(.4f);
        cam3d.animation.Play("NewShockCamera");
    }
    
    /// <summary>
    /// Swaps scene renderers between dark and original materials. Scene 0 has one renderer, and
    /// scenes 1 to 3 have two, each taking the next two material slots. Scenes above 3 are left
    /// unchanged.
    /// </summary>
    public virtual void ChangeSceneMaterial(int scene, bool @bool) {
        Transform firstScenceTran = null;
        if (@bool) {
            switch (scene) {
            case 0:
                firstScenceTran = FightScence3DModle[0].Find("s1");
                firstScenceTran.renderer.material = SceneDarkMaterial[0];
                break;
            case 1:
                firstScenceTran = FightScence3DModle[1].Find("s2/changjing02");
                firstScenceTran.renderer.material = SceneDarkMaterial[1];
                firstScenceTran = FightScence3DModle[1].Find("s2/______001");
                firstScenceTran.renderer.material = SceneDarkMaterial[2];
                break;
            case 2:
                firstScenceTran = FightScence3DModle[2].Find("s3/changjing03");
                firstScenceTran.renderer.material = SceneDarkMaterial[3];
                firstScenceTran = FightScence3DModle[2].Find("s3/______001");
                firstScenceTran.renderer.material = SceneDarkMaterial[4];
                break;
            case 3:
                firstScenceTran = FightScence3DModle[3].Find("s4/changjing04");
                firstScenceTran.renderer.material = SceneDarkMaterial[5];
                firstScenceTran = FightScence3DModle[3].Find("s4/______001");
                firstScenceTran.renderer.material = SceneDarkMaterial[6];
                break;
            default:   
                break;
            }
        }
        else {
            switch (scene) {
            case 0:
                firstScenceTran = FightScence3DModle[0].Find("s1");
                firstScenceTran.renderer.material = SceneOriginMaterial[0];
                break;
            case 1:
                firstScenceTran = FightScence3DModle[1].Find("s2/changjing02");
                firstScenceTran.renderer.material = SceneOriginMaterial[1];
                firstScenceTran = FightScence3DModle[1].Find("s2/______001");
                firstScenceTran.renderer.material = SceneOriginMaterial[2];
                break;
            case 2:
                firstScenceTran = FightScence3DModle[2].Find("s3/changjing03");
                firstScenceTran.renderer.material = SceneOriginMaterial[3];
                firstScenceTran = FightScence3DModle[2].Find("s3/______001");
                firstScenceTran.renderer.material = SceneOriginMaterial[4];
                break;
            case 3:
                firstScenceTran = FightScence3DModle[3].Find("s4/changjing04");
                firstScenceTran.renderer.material = SceneOriginMaterial[5];
                firstScenceTran = FightScence3DModle[3].Find("s4/______001");
                firstScenceTran.renderer.material = SceneOriginMaterial[6];
                break;
            default:   
                break;
            }
        }
    }
    
    /// <summary>
    /// Shows RollingCover and plays its animation; the coroutine ends after one clip length, and
    /// on_event_out hides the cover later.
    /// </summary>
    public virtual IEnumerator Rolling_cover_animation() {
        RollingCover.gameObject.SetActive(true);
        Animation rolling_ani = ((Animation) (RuntimeServices.Coerce(RollingCover.GetComponent(typeof(Animation)), typeof(Animation))));
        rolling_ani.Play();
        yield return new WaitForSeconds(rolling_ani.clip.length);
    }
    
    /// <summary>
    /// Loads "fx_xuli" from Resources on each call and attaches an instance at the origin of the
    /// model at location _parent. _parent must unbox to an int, and nothing here removes the
    /// effect.
    /// </summary>
    public virtual void create_xuli_effect(object _parent) {
        // 持续蓄力特效
        UnityEngine.Object _pre_Xuli = Resources.Load("fx_xuli");
        GameObject _fx_Xuli = ((GameObject) (Instantiate(_pre_Xuli)));
        V_PeopleDoll _info = ((V_PeopleDoll) (RuntimeServices.Coerce(People[RuntimeServices.UnboxInt32(_parent)].GetComponent("V_PeopleDoll"), typeof(V_PeopleDoll))));
        _fx_Xuli.transform.parent = _info.Model3D;
        _fx_Xuli.transform.localPosition = new Vector3(0, 0, 0);
    }
    
    /// <summary>
    /// Posts a "hanhua" update so the side board icon for fromLocation shows the words in s.
    /// </summary>
    public virtual void TalkingBar(string s, int fromLocation) {
        DynamicObject callChange = new DynamicObject();
        Reflect.setField(callChange, "HeroInfoParam", RuntimeServices.op_Addition(fromLocation, string.Empty));
        Reflect.setField(callChange, "AnimationName", "hanhua");
        Reflect.setField(callChange, "FxSkillName", s);
        NotificationCenter.DefaultCenter().PostNotification(this, "on_HeroInfo", callChange);
    }
    
    /// <summary>
    /// hanhua and rolePoint are parallel arrays: entry i gives a speech bar to location
    /// rolePoint[i], except where the location is -1 or the words are empty.
    /// </summary>
    public virtual void NewHanhua(object hanhua, object rolePoint) {
        int _r_Len = HxArray.getLength(((Array) (RuntimeServices.Coerce(rolePoint, typeof(Array)))));
        for (int i = 0; i < _r_Len; i++) {
            object _point = HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(rolePoint, typeof(Array)))), i);
            if (!RuntimeServices.EqualityOperator(_point, -1)) {
                object _words = HxArray.getChildByIndex(((Array) (RuntimeServices.Coerce(hanhua, typeof(Array)))), i);
                if (!RuntimeServices.EqualityOperator(_words, string.Empty)) {
                    TalkingBar(((string) (RuntimeServices.Coerce(_words, typeof(string)))), RuntimeServices.UnboxInt32(_point));
                }
            }
        }
    }
}
