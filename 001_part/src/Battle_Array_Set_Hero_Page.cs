/*
 * Runs a hero-lineup screen with two parts: a scrolling grid of owned heroes on the left and a
 * fixed set of equip slots on the right. Data arrives through NotificationCenter. Page info builds
 * the grid, the collection bar, the slots and the yell text. Later equip info rebuilds the slots
 * and refreshes the equipped marks on the grid. User actions such as dragging a hero between sides
 * or editing the yell text are packed into "main_on_event" notifications; only the yell text is
 * also updated locally. Each frame, Update decides which of the two Slip scroll areas keeps a
 * working collider.
 */
using System.Collections;
using haxe.lang;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Battle_Array_Set_Hero_Page : MonoBehaviour
{
    /// <summary>
    /// Shared helper fetched in Awake. set_single_hero_info uses it to pick the name-text material,
    /// so no head can be built before Awake has run.
    /// </summary>
    private Common_Param_function Common_param_function;
    public GameObject BaseHeadMap;
    public int max_hero_num_per_page;
    public int max_hero_num_per_line;
    public Transform SheildDragBox;
    public float HeroDisX;
    public float HeroDisY;
    /// <summary>
    /// Private, so Unity never serializes it and it keeps the constructor's value of 3. This count,
    /// not max_hero_num_per_line, sets how many heads go on each grid row.
    /// </summary>
    private float EachLineHeroNum;
    public float HeadMapDisX;
    public float HeadMapDisY;
    public float EachPageDis;
    public Transform color_t;
    public Transform slipT;
    public GameObject StartPoint;
    public GameObject ErrorMsgTip;
    public GameObject HeroCanEquipNumText;
    public GameObject UserYellText;
    public string UserYellWords;
    public GameObject HeroCollectProgressObj;
    /// <summary>
    /// Captured once in Awake, before any bar update. set_progress_bar scales from these originals
    /// each time, so repeated updates never shrink the bar further.
    /// </summary>
    private Vector3 HeroCollectProgressObjOrginScale;
    private float HeroCollectProgressObjOrginSpriteX;
    public GameObject HeroCollectProgressText;
    /// <summary>
    /// Read from page info. It is the denominator in the "equipped/max" text that set_hero_in_equip
    /// writes.
    /// </summary>
    public int MaxEquipHeroNum;
    public int NowEquipHeroNum;
    /// <summary>
    /// Sent as EventNode in every main_on_event envelope. Because it is private, it always holds
    /// the constructor's "Battle_Array".
    /// </summary>
    private string MsgType;
    /// <summary>
    /// Right-side slots. Table entries address them by TableId − 1, so TableId 1 is element 0.
    /// </summary>
    public GameObject[] EquipHeroPosition;
    /// <summary>
    /// Filled in Awake with each slot's center-point child. It must be at least as long as
    /// EquipHeroPosition.
    /// </summary>
    public GameObject[] EquipHeroCenterPoint;
    /// <summary>
    /// Pool of right-side head GameObjects, in the order they are used. Only set_hero_in_equip adds
    /// entries, and it reuses, creates or destroys them so the count matches the number of equipped
    /// heroes.
    /// </summary>
    private ArrayList EquipHeroInfo;
    public Material[] TextColor;
    private int TotalHeroNum;
    private int TotalPage;
    private int LastPage;
    private int NowPage;
    private int StartPage;
    /// <summary>
    /// Left-grid head objects, appended in the same index order as entries in HeadMapArr.
    /// </summary>
    private ArrayList HeadMapObjArr;
    /// <summary>
    /// Raw hero array from the last page info. It is coerced to Array at each use and gets its
    /// IsEquip fields rewritten by refresh_hero_list_data.
    /// </summary>
    private object HeadMapArr;
    private int HeadMapArrLen;
    private bool FirstTimeInit;
    /// <summary>
    /// MySlip scrolls the left grid on this object; OtherSlip sits on slipT. Update reads both to
    /// decide which collider stays live.
    /// </summary>
    private Slip MySlip;
    private Slip OtherSlip;
    /// <summary>
    /// Sprite-sheet cells for the profession icon, chosen by get_profession_position.
    /// </summary>
    [System.NonSerialized]
    public static Vector2[] ProfessionXY = new Vector2[]{new Vector2(783, 168), new Vector2(783, 199), new Vector2(783, 225), new Vector2(783, 255), new Vector2(826, 168), new Vector2(826, 199), new Vector2(826, 225), new Vector2(826, 255)};

    public static Vector2 get_profession_position(int _pro)
    {
        // Maps a career code to a cell: 3→0, 7→1, 2→2, 5→3, 4→4, 6→5, 1→6, and 8 or more→7. Any
        // other code, such as 0 or a negative, falls back to index 0, the same cell as code 3. For
        // example, Career 5 gives ProfessionXY[3] = (783, 255).
        return _pro == 3L ? Battle_Array_Set_Hero_Page.ProfessionXY[0] : _pro == 7L ? Battle_Array_Set_Hero_Page.ProfessionXY[1] : _pro == 2L ? Battle_Array_Set_Hero_Page.ProfessionXY[2] : _pro == 5L ? Battle_Array_Set_Hero_Page.ProfessionXY[3] : _pro == 4L ? Battle_Array_Set_Hero_Page.ProfessionXY[4] : _pro == 6L ? Battle_Array_Set_Hero_Page.ProfessionXY[5] : _pro == 1L ? Battle_Array_Set_Hero_Page.ProfessionXY[6] : _pro >= 8L ? Battle_Array_Set_Hero_Page.ProfessionXY[7] : Battle_Array_Set_Hero_Page.ProfessionXY[0];
    }
    
    /// <summary>
    /// Returns a one-character profession label. It checks the codes in the same order as
    /// get_profession_position, so the label and the icon cell stay paired.
    /// </summary>
    public static string get_profession_string(int _pro)
    {
        // Stays null for codes that match no branch, which is 0 and negatives; for those,
        // get_profession_position still returns cell 0.
        string res = null;
        if (_pro == 3L)
        {
            res = "群";
        }
        
        else
        {
            if (_pro == 7L)
            {
                res = "强";
            }
            
            else
            {
                if (_pro == 2L)
                {
                    res = "先";
                }
                
                else
                {
                    if (_pro == 5L)
                    {
                        res = "晕";
                    }
                    
                    else
                    {
                        if (_pro == 4L)
                        {
                            res = "贯";
                        }
                        
                        else
                        {
                            if (_pro == 6L)
                            {
                                res = "毒";
                            }
                            
                            else
                            {
                                if (_pro == 1L)
                                {
                                    res = "盾";
                                }
                                
                                else
                                {
                                    if (_pro >= 8L)
                                    {
                                        res = "特";
                                    }
                                    
                                }
                                
                            }
                            
                        }
                        
                    }
                    
                }
                
            }
            
        }
        
        // The caller assigns the result straight to a TextMesh, so an unmatched code passes null
        // into the label.
        return res;
    }
    
    /// <summary>
    /// Two star sprite cells. A level of N draws the first N stars from StarXY[0] and the rest from
    /// StarXY[1].
    /// </summary>
    [System.NonSerialized]
    public static Vector2[] StarXY = new Vector2[]{new Vector2(235, 1), new Vector2(297, 1)};

    /// <summary>
    /// Draws a 0–3 star rating on three star sprites. Each star is switched to one of the two
    /// StarXY cells and its mesh UVs are rebuilt.
    /// </summary>
    public static void set_star_state(GameObject Star1, GameObject Star2, GameObject Star3, int StarLv)
    {
        The_2D_Tile_Sprite_MeshUV star1_mesh_uv = null;
        // All three renderers are switched on first, so only level −1 ends with hidden stars. A
        // level outside −1..3 leaves them visible with their previous sprites.
        Star1.renderer.enabled = true;
        Star2.renderer.enabled = true;
        Star3.renderer.enabled = true;
        // Three: every star takes StarXY[0].
        if (StarLv == 3L)
        {
            star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star1.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
            star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[0].x;
            star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[0].y;
            star1_mesh_uv.set_mesh_uv();
            star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star2.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
            star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[0].x;
            star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[0].y;
            star1_mesh_uv.set_mesh_uv();
            star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star3.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
            star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[0].x;
            star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[0].y;
            star1_mesh_uv.set_mesh_uv();
        }
        
        else
        {
            // Two: stars 1 and 2 take StarXY[0] and star 3 takes StarXY[1].
            if (StarLv == 2L)
            {
                star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star1.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[0].x;
                star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[0].y;
                star1_mesh_uv.set_mesh_uv();
                star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star2.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[0].x;
                star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[0].y;
                star1_mesh_uv.set_mesh_uv();
                star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star3.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[1].x;
                star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[1].y;
                star1_mesh_uv.set_mesh_uv();
            }
            
            else
            {
                // One: only star 1 takes StarXY[0].
                if (StarLv == 1L)
                {
                    star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star1.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                    star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[0].x;
                    star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[0].y;
                    star1_mesh_uv.set_mesh_uv();
                    star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star2.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                    star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[1].x;
                    star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[1].y;
                    star1_mesh_uv.set_mesh_uv();
                    star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star3.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                    star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[1].x;
                    star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[1].y;
                    star1_mesh_uv.set_mesh_uv();
                }
                
                else
                {
                    // Zero: every star takes StarXY[1] but stays visible.
                    if (StarLv == 0L)
                    {
                        star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star1.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                        star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[1].x;
                        star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[1].y;
                        star1_mesh_uv.set_mesh_uv();
                        star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star2.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                        star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[1].x;
                        star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[1].y;
                        star1_mesh_uv.set_mesh_uv();
                        star1_mesh_uv = (The_2D_Tile_Sprite_MeshUV) Star3.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
                        star1_mesh_uv.SpriteX = Battle_Array_Set_Hero_Page.StarXY[1].x;
                        star1_mesh_uv.SpriteY = Battle_Array_Set_Hero_Page.StarXY[1].y;
                        star1_mesh_uv.set_mesh_uv();
                    }
                    
                    else
                    {
                        // −1 hides all three stars, undoing the enable above.
                        if (StarLv == -1L)
                        {
                            Star1.renderer.enabled = false;
                            Star2.renderer.enabled = false;
                            Star3.renderer.enabled = false;
                        }
                        
                    }
                    
                }
                
            }
            
        }
        
    }
    
    /// <summary>
    /// Prepares shared state before any notification can arrive. The observers are registered here,
    /// and the lists they fill are created in the same method.
    /// </summary>
    public virtual void Awake()
    {
        // The baseline must be read from the untouched bar; set_progress_bar later multiplies it
        // by the collection ratio.
        this.HeroCollectProgressObjOrginScale = this.HeroCollectProgressObj.transform.localScale;
        this.HeroCollectProgressObjOrginSpriteX = ((The_2D_Tile_Sprite_MeshUV) this.HeroCollectProgressObj.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV))).SpriteWidth;
        this.Common_param_function = Common_Param_function.Instance();
        // Each registered name matches a public method on this class that takes a Notification.
        NotificationCenter.DefaultCenter().AddObserver(this, "battle_array_on_receive_page_info");
        NotificationCenter.DefaultCenter().AddObserver(this, "battle_array_on_receive_equip_hero_info");
        NotificationCenter.DefaultCenter().AddObserver(this, "right_to_left_send_equip_info");
        NotificationCenter.DefaultCenter().AddObserver(this, "left_to_right_replace_hero");
        NotificationCenter.DefaultCenter().AddObserver(this, "change_yell_words");
        // OtherSlip must exist on slipT and MySlip on this object; Update dereferences both every
        // frame.
        this.OtherSlip = (Slip) this.slipT.GetComponent(typeof(Slip));
        this.MySlip = (Slip) this.transform.GetComponent(typeof(Slip));
        this.HeadMapObjArr = new ArrayList();
        this.EquipHeroInfo = new ArrayList();
        // Loops over EquipHeroPosition but writes into EquipHeroCenterPoint, which therefore must
        // not be shorter.
        for (int i = 0; i < this.EquipHeroPosition.Length; i++)
        {
            this.EquipHeroCenterPoint[i] = this.EquipHeroPosition[i].transform.FindChild("Battle_Array_Empty_Head_Bmp_CenterPoint").gameObject;
        }
    }
    
    /// <summary>
    /// Runs every frame. It moves SheildDragBox to one of three fixed positions and sets the two
    /// Slip colliders according to which area is scrolling.
    /// </summary>
    public virtual void Update()
    {
        bool isSlipIng = true;
        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
        // MySlip is tested first, so if both report sliding at once the left-grid branch wins.
        // set_slip_boxcollider(false, false) then collapses only the other area's collider.
        if (self_.MySlip.IsSliping == isSlipIng)
        {
            self_.SheildDragBox.transform.position = new Vector3(-6.249561f, 3.890517f, 12.0f);
            self_.set_slip_boxcollider(false, false);
        }
        
        else
        {
            // Only the other area is scrolling. SheildDragBox moves to the lower position and this
            // object's collider is collapsed.
            if (self_.OtherSlip.IsSliping == isSlipIng)
            {
                self_.SheildDragBox.transform.position = new Vector3(-6.249561f, -3.085532f, 11.0f);
                self_.set_slip_boxcollider(true, false);
            }
            
            else
            {
                // Nothing is scrolling. Both colliders are restored through the noSet path.
                self_.SheildDragBox.transform.position = new Vector3(-6.249561f, 3.890517f, 11.0f);
                self_.set_slip_boxcollider(false, true);
            }
            
        }
        
    }
    
    /// <summary>
    /// isSet picks which collider is shrunk to zero size: this object's when true, slipT's when
    /// false. noSet then resets both to 1×1 afterwards. With (false, true), slipT's box is zeroed
    /// and then immediately restored, so both end at size 1.
    /// </summary>
    private void set_slip_boxcollider(bool isSet, bool noSet)
    {
        BoxCollider MySlipbox = (BoxCollider) this.transform.GetComponent(typeof(BoxCollider));
        BoxCollider OtherSlipbox = (BoxCollider) this.slipT.GetComponent(typeof(BoxCollider));
        // A zero-sized BoxCollider takes no touches, which keeps the non-scrolling area from
        // catching a drag.
        if (isSet)
        {
            MySlipbox.size = new Vector3(0.0f, 0.0f, 0.0f);
        }
        
        else
        {
            OtherSlipbox.size = new Vector3(0.0f, 0.0f, 0.0f);
        }
        
        // The restore runs after the shrink, so when noSet is true it overrides whatever isSet
        // did.
        if (noSet)
        {
            OtherSlipbox.size = new Vector3(1.0f, 1.0f, 0.0f);
            MySlipbox.size = new Vector3(1.0f, 1.0f, 0.0f);
        }
        
    }
    
    /// <summary>
    /// Attaches a freshly made left-grid head to this page, wires its drag handler back to both
    /// areas, and fills its visuals from one hero entry.
    /// </summary>
    private void set_hero_list_info(DynamicObject hero_info, GameObject _p, int _index)
    {
        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
        Vector3 pos = new Vector3(this.StartPoint.gameObject.transform.position.x, this.StartPoint.gameObject.transform.position.y, this.StartPoint.gameObject.transform.position.z);
        pos.x += (float)(_index + 1) % this.EachLineHeroNum * this.HeadMapDisX;
        if ((_index + 1) % this.EachLineHeroNum == 0f)
        {
            pos.y = this.StartPoint.transform.position.y + (float)(_index + 1) / this.EachLineHeroNum * this.HeadMapDisY;
        }
        
        // Reparenting to this page makes the head scroll with the left grid's Slip.
        _p.transform.parent = this.gameObject.transform;
        BattleArrayHeadButtonMove shi_ta = (BattleArrayHeadButtonMove) _p.GetComponentInChildren(typeof(BattleArrayHeadButtonMove));
        // Passes this page and slipT to the drag handler, so a dragged head knows both the list it
        // came from and the right-side area.
        shi_ta.set_drag_back(this.gameObject, this.slipT);
        // issetPosition is false, so set_single_hero_info leaves the head where create_item placed
        // it. set_state is true, so the IsEquip field drives the equipped icon and shield.
        self_.set_single_hero_info(_p, pos, hero_info, true, false, "Left");
    }
    
    /// <summary>
    /// Lays out length heads in rows of EachLineHeroNum. x advances by HeroDisX per head; after
    /// each full row x returns to StartPoint and y shifts by HeroDisY. addToBottom totals those row
    /// shifts for the scroll limit.
    /// </summary>
    private void creat_hero_head_list(int length)
    {
        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
        Vector3 pos = this.StartPoint.transform.position;
        float addToBottom = 0.0f;
        // Example with 7 heads and 3 per row: heads 0–2 form the first row, x wraps after i=2 and
        // i=5, so addToBottom ends at 2 × 1.34 = 2.68 with the default HeroDisY.
        for (int i = 0; i < length; i++)
        {
            // create_item contains no yield, so its body runs right here when it is called.
            // StartCoroutine only receives its empty enumerator. pos is a struct copied into the
            // call, so the changes below do not move heads already created.
            this.StartCoroutine(self_.create_item(i, pos));
            pos.x = pos.x + this.HeroDisX;
            // EachLineHeroNum is a float, so (i + 1) % 3.0 is exactly 0 only after every third
            // head.
            if ((i + 1) % this.EachLineHeroNum == 0f)
            {
                pos.x = this.StartPoint.transform.position.x;
                pos.y = pos.y + this.HeroDisY;
                addToBottom += this.HeroDisY;
            }
            
        }
        // Nine or fewer heads set GUI2D to 9 and leave the scroll extent alone. More than nine set
        // GUI2D to 8, reset the page position and set an end edge.
        if (length <= 9)
        {
            this.MySlip.GUI2D = 9;
        }
        
        else
        {
            // Example with 12 heads: x wraps after i = 2, 5, 8 and 11, so addToBottom = 5.36. The
            // end edge is then 5.36 − 1.34 + 0.4204808 = 4.4404808 on y.
            this.MySlip.GUI2D = 8;
            this.MySlip.reset_page_pos();
            this.MySlip.set_end_edge_pos_dis(new Vector3(0.0f, addToBottom - this.HeroDisY + 0.4204808f, 0.0f));
        }
        
    }
    
    /// <summary>
    /// Instantiates one head prefab at the given position under this page, fills it from entry i of
    /// HeadMapArr, and records it in HeadMapObjArr. It runs synchronously despite its IEnumerator
    /// return type.
    /// </summary>
    private IEnumerator create_item(int i, Vector3 _pos)
    {
        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
        GameObject _p = (GameObject) UnityEngine.Object.Instantiate(this.BaseHeadMap);
        _p.transform.parent = this.transform;
        _p.transform.position = _pos;
        // Entry i of the raw page array, so the grid order follows the server order.
        DynamicObject hero_info = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(this.HeadMapArr, typeof(Array)), i), typeof(DynamicObject));
        self_.set_hero_list_info(hero_info, _p, i);
        // Appended in call order, which is index order, so HeadMapObjArr[k] shows HeadMapArr entry
        // k.
        this.HeadMapObjArr.Add(_p);
        return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
    }
    
    /// <summary>
    /// Equip info rebuilds the right slots first, then recomputes the IsEquip data and the equipped
    /// icons on every left head against the same table.
    /// </summary>
    public virtual void battle_array_on_receive_equip_hero_info(Notification e)
    {
        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
        self_.set_hero_in_equip(e.data);
        self_.refresh_equip_state(e.data);
    }
    
    /// <summary>
    /// Handles the full page payload. It caches the hero array, builds the grid, sets the
    /// collection bar and count, fills the slots and yell text, and opens two screen masks half a
    /// second apart.
    /// </summary>
    public virtual IEnumerator battle_array_on_receive_page_info(Notification e)
    {
        DynamicObject PageInfo = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(DynamicObject));
        object AllHeroInfo = (object) Reflect.field(PageInfo, "AllHeroInfo");
        // Cached for refresh_hero_list_data, which later rewrites IsEquip on these same entries.
        this.HeadMapArr = AllHeroInfo;
        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
        self_.HeadMapArrLen = HxArray.getLength((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(this.HeadMapArr, typeof(Array)));
        object HeroTableInfo = (object) Reflect.field(PageInfo, "HeroTableInfo");
        // HeroTotalNum is only used as the denominator of the collection ratio.
        int HeroTotalNum = (int) Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(PageInfo, "HeroTotalNum"));
        // Must be set before set_hero_in_equip below, which writes it into the "n/max" text.
        this.MaxEquipHeroNum = (int) Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(PageInfo, "MaxEquipHeroNum"));
        string UserYellWords = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(PageInfo, "UserYellWords"), typeof(string));
        // Page count rounds up: 16 heroes at 15 per page gives ceil(1.0667) = 2, and an empty list
        // gives 0. Both sides go through string parsing only to reach float division.
        this.TotalPage = (int) Mathf.Ceil((float) UnityBuiltins.parseFloat(self_.HeadMapArrLen.ToString()) / (float) UnityBuiltins.parseFloat(self_.max_hero_num_per_page.ToString()));
        self_.creat_hero_head_list(self_.HeadMapArrLen);
        // Shows owned heroes against HeroTotalNum. For example, 12 of 48 draws the bar at a
        // quarter of its original width and x-scale.
        Battle_Array_Set_Hero_Page.set_progress_bar(this.HeroCollectProgressObj, self_.HeadMapArrLen, HeroTotalNum, this.HeroCollectProgressObjOrginScale.x, this.HeroCollectProgressObjOrginSpriteX);
        TextMesh _text = (TextMesh) this.HeroCollectProgressText.GetComponent(typeof(TextMesh));
        // The count text shows only the owned number, without the total.
        _text.text = self_.HeadMapArrLen.ToString();
        // Only the slots are built here; refresh_equip_state is not called. The left heads'
        // equipped marks therefore come from the IsEquip values already present in AllHeroInfo.
        self_.set_hero_in_equip(HeroTableInfo);
        self_.set_user_yell_text(UserYellWords);
        self_.set_tip_slip();
        // The first mask notification goes out right after the layout is built; the second follows
        // after the 0.5-second wait.
        NotificationCenter.DefaultCenter().PostNotification(self_, "mask_screen_set_all_shield_open", "Battle_Array_Lef_Show_Area");
        yield return new WaitForSeconds(0.5f);

        NotificationCenter.DefaultCenter().PostNotification(self_, "mask_screen_set_all_shield_open", "Battle_Array_Tips_cut_Area");
    }
    
    /// <summary>
    /// Sets the fixed scroll end edge of slipT's Slip to 1.34 on y.
    /// </summary>
    private void set_tip_slip()
    {
        this.OtherSlip.set_end_edge_pos_dis(new Vector3(0.0f, 1.34f, 0.0f));
    }
    
    /// <summary>
    /// Shrinks the bar horizontally to cur_num / total_num, capped at 1. Both the sprite's UV width
    /// and the object's x-scale are scaled from the originals passed in.
    /// </summary>
    public static void set_progress_bar(GameObject ChangObj, int cur_num, int total_num, float orgin_size_x, float orgin_sprite_x)
    {
        // Example: 12 of 48 gives p = 0.25. With an original sprite width of 200 and x-scale of 2,
        // the bar becomes 50 wide at scale 0.5.
        float p = (float) float.Parse(cur_num.ToString()) / (float) float.Parse(total_num.ToString());
        // The cap also catches a zero total. n/0 is Infinity, and 0/0 is NaN, for which p <= 1 is
        // false, so both show a full bar. Negative ratios are not clamped.
        p = p <= 1.0f ? p : 1.0f;
        The_2D_Tile_Sprite_MeshUV Changobject_Mesh_uv = (The_2D_Tile_Sprite_MeshUV) ChangObj.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
        // Setting SpriteWidth alone does nothing visible; set_mesh_uv must follow to push the new
        // UVs onto the mesh.
        Changobject_Mesh_uv.SpriteWidth = (float) orgin_sprite_x * p;
        Changobject_Mesh_uv.set_mesh_uv();
        Vector3 Reshape = (Vector3) ChangObj.transform.localScale;
        Reshape.x = (float) orgin_size_x * p;
        ChangObj.transform.localScale = Reshape;
    }
    
    /// <summary>
    /// Float overload with the same steps, for callers whose counts are not whole numbers.
    /// </summary>
    public static void set_progress_bar(GameObject ChangObj, float cur_num, float total_num, float orgin_size_x, float orgin_sprite_x)
    {
        float p = (float) float.Parse(cur_num.ToString()) / (float) float.Parse(total_num.ToString());
        p = p <= 1.0f ? p : 1.0f;
        The_2D_Tile_Sprite_MeshUV Changobject_Mesh_uv = (The_2D_Tile_Sprite_MeshUV) ChangObj.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
        Changobject_Mesh_uv.SpriteWidth = (float) orgin_sprite_x * p;
        Changobject_Mesh_uv.set_mesh_uv();
        Vector3 Reshape = (Vector3) ChangObj.transform.localScale;
        Reshape.x = (float) orgin_size_x * p;
        ChangObj.transform.localScale = Reshape;
    }
    
    /// <summary>
    /// Rebuilds the right slots from a table array. Each entry carries a TableId, an IsUnlock flag
    /// and an optional EquipHeroInfo. Equipped entries reuse pooled heads in order or create new
    /// ones. Extra pooled heads are destroyed, then the equipped count text is updated.
    /// </summary>
    public virtual void set_hero_in_equip(object right_table_info)
    {
        int HaveEquipedHeroNum = 0;
        int created_count = 0;
        {
            int i = 0;
            // The loop position i, not TableId, later decides the depth and scale tier of each
            // head.
            int table_count = HxArray.getLength((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(right_table_info, typeof(Array)));
            for (; i < table_count; i++)
            {
                DynamicObject Equip_Hero_Info = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(right_table_info, typeof(Array)), i), typeof(DynamicObject));
                // TableId is 1-based. Every TableId must lie between 1 and
                // EquipHeroPosition.Length, and each slot must carry the
                // Battle_Array_Right_Box_Equip_Hero_Info component and the
                // Battle_Array_Empty_Head_Bmp_Lock child.
                int table_id = (int) Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(Equip_Hero_Info, "TableId"));
                Battle_Array_Right_Box_Equip_Hero_Info _equip_script = (Battle_Array_Right_Box_Equip_Hero_Info) this.EquipHeroPosition[table_id - 1].GetComponent("Battle_Array_Right_Box_Equip_Hero_Info");
                bool is_unlock = (bool) Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(Equip_Hero_Info, "IsUnlock"));
                GameObject lock_spirit = ((Transform) this.EquipHeroPosition[table_id - 1].transform.Find("Battle_Array_Empty_Head_Bmp_Lock")).gameObject;
                GameObject lock_spirit_bg = ((Transform) lock_spirit.transform.Find("Battle_Array_Empty_Head_Bmp_Bg")).gameObject;
                // The lock sprite and its background are shown for locked slots and hidden for
                // unlocked ones, whether or not a hero is equipped.
                if (is_unlock)
                {
                    lock_spirit.renderer.enabled = false;
                    lock_spirit_bg.renderer.enabled = false;
                }
                
                else
                {
                    lock_spirit.renderer.enabled = true;
                    lock_spirit_bg.renderer.enabled = true;
                }
                
                // Only entries with a non-null EquipHeroInfo count as equipped; the others only
                // clear the slot script in the else branch.
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(Equip_Hero_Info, "EquipHeroInfo"), null))
                {
                    HaveEquipedHeroNum++;
                    GameObject equip_hero_object = null;
                    Battle_Array_Hero_Info equip_hero_info = null;
                    GameObject bg_object = null;
                    Vector3 equip_pos;
                    Vector3 position;
                    GameObject tmpObjBg;
                    // created_count and HaveEquipedHeroNum both grow only inside this branch, so
                    // the n-th equipped hero reuses pool entry n when one exists. Otherwise a new
                    // head is built and appended.
                    if (created_count < this.EquipHeroInfo.Count)
                    {
                        equip_hero_object = this.EquipHeroInfo[created_count] as GameObject;
                        equip_hero_info = (Battle_Array_Hero_Info) equip_hero_object.GetComponentInChildren(typeof(Battle_Array_Hero_Info));
                        equip_hero_info.HeroId = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(Reflect.field(Equip_Hero_Info, "EquipHeroInfo"), "HeroId"), typeof(string));
                        equip_hero_info.HeroType = "Right";
                        equip_hero_info.HeroCurrenType = "Right";
                        equip_hero_info.HeroId = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(Reflect.field(Equip_Hero_Info, "EquipHeroInfo"), "HeroId"), typeof(string));
                        // Target is the slot's world position pushed 10 units deeper in z.
                        // set_single_hero_info moves the head there because issetPosition is true.
                        equip_pos = new Vector3(this.EquipHeroPosition[table_id - 1].transform.position.x, this.EquipHeroPosition[table_id - 1].transform.position.y, this.EquipHeroPosition[table_id - 1].transform.position.z + 10.0f);
                        equip_hero_object.transform.parent = this.EquipHeroPosition[table_id - 1].transform;
                        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
                        self_.set_single_hero_info(equip_hero_object, equip_pos, (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(Equip_Hero_Info, "EquipHeroInfo"), typeof(DynamicObject)), false, true, "Right");
                        // Local x and then local y are zeroed, keeping local z, so the head sits
                        // on the slot's origin regardless of where it was placed.
                        equip_pos = new Vector3(new Vector3(0.0f, 0.0f, 0.0f).x, equip_hero_object.transform.localPosition.y, equip_hero_object.transform.localPosition.z);
                        equip_hero_object.transform.localPosition = equip_pos;
                        equip_pos = new Vector3(equip_hero_object.transform.localPosition.x, new Vector3(0.0f, 0.0f, 0.0f).y, equip_hero_object.transform.localPosition.z);
                        equip_hero_object.transform.localPosition = equip_pos;
                        // The background child is switched on for every equipped head.
                        tmpObjBg = ((GameObject) ((Transform) equip_hero_object.transform.Find("Battle_Array_Head_Bmp_Bg")).gameObject);
                        tmpObjBg.renderer.enabled = true;
                        // Depth and scale tiers are by loop index in groups of three: 0–2 get z 10
                        // and scale 0.85, 3–5 get z 10.1 and scale 0.95, and 6 or more get z 10.2
                        // and scale 1.05. For example, i = 4 gives z 10.1 at scale 0.95.
                        if (i < 3L)
                        {
                            position = new Vector3(equip_hero_object.transform.localPosition.x, equip_hero_object.transform.localPosition.y, 10.0f);
                            equip_hero_object.transform.localPosition = position;
                            equip_hero_object.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                        }
                        else
                        {
                            if (i < 6L)
                            {
                                position = new Vector3(equip_hero_object.transform.localPosition.x, equip_hero_object.transform.localPosition.y, 10.1f);
                                equip_hero_object.transform.localPosition = position;
                                equip_hero_object.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
                            }
                            else
                            {
                                position = new Vector3(equip_hero_object.transform.localPosition.x, equip_hero_object.transform.localPosition.y, 10.2f);
                                equip_hero_object.transform.localPosition = position;
                                equip_hero_object.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
                            }
                            
                        }
                        
                        _equip_script.HeroInfo = equip_hero_object;
                        _equip_script.Is_Equiped_Hero = true;
                        created_count++;
                    }
                    else
                    {
                        // New head: it is instantiated directly at the slot position and then gets
                        // the same placement steps as a reused head.
                        equip_pos = new Vector3(this.EquipHeroPosition[table_id - 1].transform.position.x, this.EquipHeroPosition[table_id - 1].transform.position.y, this.EquipHeroPosition[table_id - 1].transform.position.z + 10.0f);
                        bg_object = (GameObject) UnityEngine.Object.Instantiate(this.BaseHeadMap, equip_pos, Quaternion.identity);
                        BattleArrayHeadButtonMove shi_ta = (BattleArrayHeadButtonMove) bg_object.GetComponentInChildren(typeof(BattleArrayHeadButtonMove));
                        shi_ta.set_drag_back(this.gameObject, this.slipT);
                        // Set only on heads created here. The pool is filled only by this branch,
                        // so reused heads already carry the same false value.
                        shi_ta.JudgeBackDrag = false;
                        bg_object.transform.parent = this.EquipHeroPosition[table_id - 1].transform;
                        equip_hero_info = (Battle_Array_Hero_Info) bg_object.GetComponentInChildren(typeof(Battle_Array_Hero_Info));
                        equip_hero_info.HeroId = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(Reflect.field(Equip_Hero_Info, "EquipHeroInfo"), "HeroId"), typeof(string));
                        equip_hero_info.HeroType = "Right";
                        equip_hero_info.HeroCurrenType = "Right";
                        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
                        self_.set_single_hero_info(bg_object, equip_pos, (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(Equip_Hero_Info, "EquipHeroInfo"), typeof(DynamicObject)), false, true, "Right");
                        equip_pos = new Vector3(new Vector3(0.0f, 0.0f, 0.0f).x, bg_object.transform.localPosition.y, bg_object.transform.localPosition.z);
                        bg_object.transform.localPosition = equip_pos;
                        equip_pos = new Vector3(bg_object.transform.localPosition.x, new Vector3(0.0f, 0.0f, 0.0f).y, bg_object.transform.localPosition.z);
                        bg_object.transform.localPosition = equip_pos;
                        // Appended so that the next rebuild can reuse this object at the same pool
                        // index.
                        this.EquipHeroInfo.Add(bg_object);
                        GameObject tmpObj = ((GameObject) ((Transform) bg_object.transform.Find("Battle_Array_Head_Bmp_Bg")).gameObject);
                        tmpObj.renderer.enabled = true;
                        if (i < 3L)
                        {
                            position = new Vector3(bg_object.transform.localPosition.x, bg_object.transform.localPosition.y, 10.0f);
                            bg_object.transform.localPosition = position;
                            bg_object.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                        }
                        else
                        {
                            if (i < 6L)
                            {
                                position = new Vector3(bg_object.transform.localPosition.x, bg_object.transform.localPosition.y, 10.1f);
                                bg_object.transform.localPosition = position;
                                bg_object.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
                            }
                            else
                            {
                                position = new Vector3(bg_object.transform.localPosition.x, bg_object.transform.localPosition.y, 10.2f);
                                bg_object.transform.localPosition = position;
                                bg_object.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
                            }
                            
                        }
                        
                        // The slot script keeps a reference to its head and the equipped flag,
                        // both read outside this method.
                        _equip_script.HeroInfo = bg_object;
                        _equip_script.Is_Equiped_Hero = true;
                        created_count++;
                    }
                    
                    
                }
                else
                {
                    // Empty slot: the flag and the head reference are cleared, but no pooled
                    // object is moved.
                    _equip_script.Is_Equiped_Hero = false;
                    _equip_script.HeroInfo = null;
                }
                
            }
        }
        // Pool entries from index HaveEquipedHeroNum onward belong to no slot any more and are
        // removed.
        if (HaveEquipedHeroNum < this.EquipHeroInfo.Count)
        {
            {
                int i = HaveEquipedHeroNum;
                int equip_count = this.EquipHeroInfo.Count;
                for (; i < equip_count; i++)
                {
                    GameObject UnusedBg = this.EquipHeroInfo[i] as GameObject;
                    // Destroy is deferred until the end of the frame, so the head is first moved
                    // far off and unparented to keep it out of sight and out of the slot's
                    // hierarchy in the meantime.
                    UnusedBg.transform.position = new Vector3(-1000.0f, -1000.0f, -1000.0f);
                    UnusedBg.transform.parent = null;
                    UnityEngine.Object.Destroy(UnusedBg);
                }
            }
            // The count simplifies to Count − HaveEquipedHeroNum. For example, a pool of 5 with 3
            // equipped destroys indexes 3 and 4 and removes 2 entries.
            this.EquipHeroInfo.RemoveRange(HaveEquipedHeroNum, this.EquipHeroInfo.Count - 1 - (HaveEquipedHeroNum - 1));
        }
        
        // Public count of filled slots after the rebuild.
        this.NowEquipHeroNum = HaveEquipedHeroNum;
        // Shown as, for example, "3/9" for three equipped heroes with MaxEquipHeroNum 9.
        string EquipNumStr = HaveEquipedHeroNum.ToString() + "/" + this.MaxEquipHeroNum.ToString();
        TextMesh _text = (TextMesh) this.HeroCanEquipNumText.GetComponent(typeof(TextMesh));
        _text.text = EquipNumStr;
        // Posts a head-clicked event whose HeroId and Type are both the literal string "Null", not
        // a null reference.
        DynamicObject temp_info = new DynamicObject();
        Reflect.setField(temp_info, "HeroId", "Null");
        Reflect.setField(temp_info, "Type", "Null");
        NotificationCenter.DefaultCenter().PostNotification(this, "battle_hero_head_map_clicked", temp_info);
    }
    
    /// <summary>
    /// Stores the words so change_yell_words can detect an unchanged value, then shows them on the
    /// yell TextMesh.
    /// </summary>
    public virtual void set_user_yell_text(string words)
    {
        this.UserYellWords = words;
        TextMesh _text = (TextMesh) this.UserYellText.GetComponent(typeof(TextMesh));
        _text.text = words;
    }
    
    /// <summary>
    /// Fills one head prefab from a hero entry. It sets the optional position, strengthen level,
    /// head sprite, stars, profession icon and label, name text and color, and, when set_state is
    /// true, the equipped icon and shield. Each child looked up by name must exist, because
    /// .gameObject is read from every lookup.
    /// </summary>
    private void set_single_hero_info(GameObject HeroHeadMap, Vector3 _position, DynamicObject _hero_info, bool set_state, bool issetPosition, string Type)
    {
        // Only the right-side slots pass true; the left grid relies on the position set in
        // create_item.
        if (issetPosition)
        {
            HeroHeadMap.transform.position = _position;
        }
        
        GameObject HeroHeadMap_ = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Head_Bmp")).gameObject);
        GameObject HeroStar1 = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Level1")).gameObject);
        GameObject HeroStar2 = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Level2")).gameObject);
        GameObject HeroStar3 = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Level3")).gameObject);
        GameObject HeroNameText = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Name_Text")).gameObject);
        GameObject HeroProfessionBmp = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Profession")).gameObject);
        GameObject HeroProfessionText = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Profession_Text")).gameObject);
        GameObject HeroEquipState = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Equip_State")).gameObject);
        GameObject HeroEquipShield = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Head_Shield")).gameObject);
        GameObject HeroStrengthenText = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Strengthen_Text")).gameObject);
        TextMesh strenththen_text = (TextMesh) HeroStrengthenText.GetComponentInChildren(typeof(TextMesh));
        // If StrengthenLevel is absent, the text is left unchanged. A reused pooled head then
        // keeps whatever it showed before.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(_hero_info, "StrengthenLevel"), null))
        {
            // Read as a double and truncated: 3.0 shows "+3", while 0 or a negative clears the
            // text.
            int strengthenLevel = (int) Std.@int(Boo.Lang.Runtime.RuntimeServices.UnboxDouble(Reflect.field(_hero_info, "StrengthenLevel")));
            if (strengthenLevel > 0)
            {
                strenththen_text.text = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.op_Addition("+", strengthenLevel), typeof(string));
            }
            else
            {
                strenththen_text.text = string.Empty;
            }
            
        }
        
        // The hero id and side tag are stored on the head's Battle_Array_Hero_Info, which
        // refresh_equip_state later matches by HeroId.
        Battle_Array_Hero_Info herop_info_script = (Battle_Array_Hero_Info) HeroHeadMap.GetComponentInChildren(typeof(Battle_Array_Hero_Info));
        herop_info_script.HeroId = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_hero_info, "HeroId"), typeof(string));
        herop_info_script.HeroType = Type;
        herop_info_script.HeroCurrenType = Type;
        // The head image is a sprite-sheet cell addressed by HeadMap.X and HeadMap.Y. set_mesh_uv
        // must run after both are set.
        The_2D_Tile_Sprite_MeshUV tmp_uv = (The_2D_Tile_Sprite_MeshUV) HeroHeadMap_.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
        tmp_uv.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_hero_info, "HeadMap"), "X"));
        tmp_uv.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(_hero_info, "HeadMap"), "Y"));
        tmp_uv.set_mesh_uv();
        // HeroStarLevel must be −1 to 3 for set_star_state to redraw the stars.
        Battle_Array_Set_Hero_Page.set_star_state(HeroStar1, HeroStar2, HeroStar3, (int) Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_hero_info, "HeroStarLevel")));
        // The same Career value picks both the icon cell and the label, so the two agree.
        Vector2 pro_position = Battle_Array_Set_Hero_Page.get_profession_position((int) Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_hero_info, "Career")));
        tmp_uv = (The_2D_Tile_Sprite_MeshUV) HeroProfessionBmp.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
        tmp_uv.SpriteX = pro_position.x;
        tmp_uv.SpriteY = pro_position.y;
        tmp_uv.set_mesh_uv();
        TextMesh pro_text = (TextMesh) HeroProfessionText.GetComponentInChildren(typeof(TextMesh));
        pro_text.text = Battle_Array_Set_Hero_Page.get_profession_string((int) Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_hero_info, "Career")));
        GameObject HeroNameText2 = ((GameObject) ((Transform) HeroHeadMap.transform.Find("Battle_Array_Hero_Name_Text")).gameObject);
        TextMesh _hero_name_text_ = (TextMesh) HeroNameText2.GetComponentInChildren(typeof(TextMesh));
        // The Color string is mapped to a name-text material through the shared helper obtained in
        // Awake.
        string ColorStr = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_hero_info, "Color"), typeof(string));
        HeroNameText2.renderer.material = this.Common_param_function.get_text_color_mask(ColorStr);
        _hero_name_text_.text = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_hero_info, "HeroName"), typeof(string));
        // With set_state false, as for right-side heads, the equipped icon and shield keep
        // whatever state the prefab or an earlier fill left them in.
        if (set_state)
        {
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(_hero_info, "IsEquip")))
            {
                HeroEquipState.renderer.enabled = true;
                HeroEquipShield.renderer.enabled = true;
            }
            else
            {
                HeroEquipState.renderer.enabled = false;
                HeroEquipShield.renderer.enabled = false;
            }
            
        }
        
    }
    
    /// <summary>
    /// Refreshes the equipped marks on every left head. The IsEquip data is recomputed first; then
    /// each head's icon and shield are cleared and re-shown only if its HeroId appears in a
    /// non-empty slot of the given table.
    /// </summary>
    private void refresh_equip_state(object equip_hero_info)
    {
        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
        // Updates the cached data before the visuals, so data and icons agree after this call.
        self_.refresh_hero_list_data(equip_hero_info);
        {
            int i = 0;
            int head_count = this.HeadMapObjArr.Count;
            for (; i < head_count; i++)
            {
                // Cost grows as the number of heads times the number of slots.
                GameObject _p = this.HeadMapObjArr[i] as GameObject;
                Battle_Array_Hero_Info hero_info_script = (Battle_Array_Hero_Info) _p.GetComponentInChildren(typeof(Battle_Array_Hero_Info));
                GameObject EquipedIconSpirit = ((GameObject) ((Transform) _p.transform.Find("Battle_Array_Hero_Equip_State")).gameObject);
                GameObject EquipShield = ((GameObject) ((Transform) _p.transform.Find("Battle_Array_Head_Shield")).gameObject);
                // Cleared first so that a hero removed from every slot loses its mark.
                EquipShield.renderer.enabled = false;
                EquipedIconSpirit.renderer.enabled = false;
                {
                    int j = 0;
                    int info_count = HxArray.getLength((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(equip_hero_info, typeof(Array)));
                    for (; j < info_count; j++)
                    {
                        DynamicObject _equip_hero_info = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(equip_hero_info, typeof(Array)), j), typeof(DynamicObject));
                        DynamicObject EquipedHeroInfo = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_equip_hero_info, "EquipHeroInfo"), typeof(DynamicObject));
                        // Empty slots have no hero id to compare and are skipped.
                        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EquipedHeroInfo, null))
                        {
                            continue;
                        }
                        
                        // The first matching slot is enough; break stops the scan for this head.
                        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(hero_info_script.HeroId, Reflect.field(EquipedHeroInfo, "HeroId")))
                        {
                            EquipedIconSpirit.renderer.enabled = true;
                            EquipShield.renderer.enabled = true;
                            break;
                        }
                        
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Rewrites IsEquip on every cached hero entry: each is set to false, then to true when any
    /// non-empty slot in the table holds the same HeroId.
    /// </summary>
    private void refresh_hero_list_data(object equip_hero_info)
    {
        int info_length = HxArray.getLength((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(equip_hero_info, typeof(Array)));
        int hero_length = HxArray.getLength((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(this.HeadMapArr, typeof(Array)));
        {
            int i = 0;
            for (; i < hero_length; i++)
            {
                DynamicObject hero_info = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(this.HeadMapArr, typeof(Array)), i), typeof(DynamicObject));
                // The reset comes first so heroes no longer in any slot end up false.
                Reflect.setField(hero_info, "IsEquip", false);
                {
                    int j = 0;
                    for (; j < info_length; j++)
                    {
                        DynamicObject _equip_hero_info = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(HxArray.getChildByIndex((Array) Boo.Lang.Runtime.RuntimeServices.Coerce(equip_hero_info, typeof(Array)), j), typeof(DynamicObject));
                        DynamicObject EquipedHeroInfo = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_equip_hero_info, "EquipHeroInfo"), typeof(DynamicObject));
                        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EquipedHeroInfo, null))
                        {
                            continue;
                        }
                        
                        // Ids are compared through the Boo runtime's equality on the two field
                        // values.
                        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(EquipedHeroInfo, "HeroId"), Reflect.field(hero_info, "HeroId")))
                        {
                            Reflect.setField(hero_info, "IsEquip", true);
                            break;
                        }
                        
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Unpacks HeroId and Pos from the notification and forwards them as an equip request.
    /// </summary>
    public virtual void left_to_right_replace_hero(Notification e)
    {
        DynamicObject replace_info = (DynamicObject) Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(DynamicObject));
        Battle_Array_Set_Hero_Page self_ = (Battle_Array_Set_Hero_Page) this;
        self_.left_to_right_send_equip_info((string) Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(replace_info, "HeroId"), typeof(string)), (int) Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(replace_info, "Pos")));
    }
    
    /// <summary>
    /// Wraps a request to place a left-grid hero into slot EquipPos in the standard event envelope
    /// and posts it as "main_on_event". The slots on this page are not changed here.
    /// </summary>
    public virtual void left_to_right_send_equip_info(string HeroToEquipId, int EquipPos)
    {
        DynamicObject send_data = new DynamicObject();
        Reflect.setField(send_data, "HeroToEquipId", HeroToEquipId);
        Reflect.setField(send_data, "EquipPos", EquipPos);
        // Envelope shared by all requests from this page: EventType "click", EventNode from
        // MsgType, EventFrom "UIBattle_Array", plus a request name and its parameters.
        DynamicObject Info = new DynamicObject();
        Reflect.setField(Info, "EventType", "click");
        Reflect.setField(Info, "EventNode", this.MsgType);
        Reflect.setField(Info, "EventFrom", "UIBattle_Array");
        Reflect.setField(Info, "EventThingsName", "LeftToRight");
        Reflect.setField(Info, "EventParam", send_data);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", Info);
    }
    
    /// <summary>
    /// Posts a slot-to-slot request, storing the two given strings under EquipPos1 and EquipPos2.
    /// </summary>
    public virtual void right_to_right_send_equip_info(string HeroId1, string HeroId2)
    {
        DynamicObject send_data = new DynamicObject();
        Reflect.setField(send_data, "EquipPos1", HeroId1);
        Reflect.setField(send_data, "EquipPos2", HeroId2);
        DynamicObject Info = new DynamicObject();
        Reflect.setField(Info, "EventType", "click");
        Reflect.setField(Info, "EventNode", this.MsgType);
        Reflect.setField(Info, "EventFrom", "UIBattle_Array");
        Reflect.setField(Info, "EventThingsName", "RightToRight");
        Reflect.setField(Info, "EventParam", send_data);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", Info);
    }
    
    /// <summary>
    /// Observer for a right-to-left drag. e.data must be the hero id string, which is sent as
    /// DeleteHeroId.
    /// </summary>
    public virtual void right_to_left_send_equip_info(Notification e)
    {
        string HeroId = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(string));
        DynamicObject send_data = new DynamicObject();
        Reflect.setField(send_data, "DeleteHeroId", HeroId);
        DynamicObject Info = new DynamicObject();
        Reflect.setField(Info, "EventType", "click");
        Reflect.setField(Info, "EventNode", this.MsgType);
        Reflect.setField(Info, "EventFrom", "UIBattle_Array");
        Reflect.setField(Info, "EventThingsName", "RightToLeft");
        Reflect.setField(Info, "EventParam", send_data);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", Info);
    }
    
    /// <summary>
    /// Sends a yell-text change only when the words differ from the stored ones, so repeating the
    /// current text posts nothing.
    /// </summary>
    public virtual void change_yell_words(Notification e)
    {
        string words = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(string));
        // Compares with the value last stored by set_user_yell_text.
        if (this.UserYellWords != words)
        {
            DynamicObject send_data = new DynamicObject();
            Reflect.setField(send_data, "YellWord", words);
            DynamicObject Info = new DynamicObject();
            Reflect.setField(Info, "EventType", "click");
            Reflect.setField(Info, "EventNode", this.MsgType);
            Reflect.setField(Info, "EventFrom", "UIBattle_Array");
            Reflect.setField(Info, "EventThingsName", "Change_Yell_Words");
            Reflect.setField(Info, "EventParam", send_data);
            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", Info);
            // The display is updated locally right after posting, without waiting for any reply.
            this.set_user_yell_text(words);
        }
        
    }
    
    /// <summary>
    /// Forwards the given info unchanged as "battle_array_hero_unequip_page_show".
    /// </summary>
    public virtual void right_to_left_show_ask_page(DynamicObject _info)
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "battle_array_hero_unequip_page_show", _info);
    }
    
    public virtual void Main()
    {
    }
    
    /// <summary>
    /// Sets defaults. Unity overwrites the serialized public fields with inspector values after
    /// construction, but the private ones, such as EachLineHeroNum and MsgType, keep these values.
    /// </summary>
    public Battle_Array_Set_Hero_Page()
    {
        this.max_hero_num_per_page = 15;
        this.max_hero_num_per_line = 5;
        this.HeroDisX = 1.10f;
        this.HeroDisY = 1.34f;
        // Three heads per grid row; creat_hero_head_list and set_hero_list_info both read this.
        this.EachLineHeroNum = 3.0f;
        this.HeadMapDisX = 0.78f;
        this.HeadMapDisY = 1.05f;
        this.EachPageDis = 4.0f;
        // Starts empty, so any first non-empty yell change is treated as different and sent.
        this.UserYellWords = "";
        this.MsgType = "Battle_Array";
        this.TextColor = new Material[6];
        // Nine center-point slots by default; Awake writes one per EquipHeroPosition entry.
        this.EquipHeroCenterPoint = new GameObject[9];
        this.LastPage = 1;
        this.NowPage = 1;
        this.StartPage = 1;
        this.FirstTimeInit = true;
    }
    
}
