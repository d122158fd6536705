/*
 * Drives a gem inlay panel in Unity: it wires the view's buttons, reacts to messages from a shared
 * NotificationCenter, and turns button presses back into "main_on_event" messages. Incoming
 * "On_HxGemInlaid" messages carry dynamic Haxe objects whose fields fill the hero frames, the six
 * equipment slots, the gems set into the selected equipment and a paged grid of owned gems. Every
 * spawned gem gets helper controller objects kept in parallel ArrayLists, so tearing down a gem
 * set means destroying each controller and clearing the lists together. Awake must run before
 * Start, because Start's button wiring and teardown rely on the lists and observers Awake creates.
 */
using UnityEngine;
using System.Collections;
using Hxcs = haxe.lang;
using Boo.Lang.Runtime;
using System;

[System.Serializable]
public class M_GemInlaid : MonoBehaviour {
	/// <summary>
	/// Lookup of named view entries; every key used below, such as "Epuippng1" or "CloseBtn", must
	/// exist in Viewer.HashMap or the lookup fails.
	/// </summary>
	public V_GemInlaid Viewer;
	 
	 /// <summary>
	 /// Message center handed to every controller this class builds, so the gem buttons and the
	 /// right-hand info panel post through the same channel.
	 /// </summary>
	 public NotificationCenter Msger;
	 private C_GemButton C_GemButton;
	 private C_AllInfoRightUp c_AllInfoRightUp;
	 private Transform m_postionRightGemInlaidBG;
	 private Transform m_BGRightGemInlaid;
	 private Transform m_gamButton;
	 private Transform EquipGem;
	 private Transform m_EquipGem;
	 private Transform gemStartPoint;
	 private Transform GemInlaid_cut_bg_T;
	 private Transform GemInlaid_Equip_Bar_T;
	 private string[] leftEquip;
	 private string[] EpuippngBG;
	 private Transform Destiny_Btn;
	 private string[] heroinfo;
	 /// <summary>
	 /// Server-side index of the equipment in each of the six left slots, filled by initEquip and
	 /// sent back as EventParam when a slot is clicked.
	 /// </summary>
	 private int[] m_Index;
	 private Transform drag_page;
	 /// <summary>
	 /// Static running count of spawned pack gems; it is reset only in Awake, so it keeps counting
	 /// across repeated pack rebuilds.
	 /// </summary>
	 private static int GemNum;
	 /// <summary>
	 /// Decides which sell label is shown and which state is posted next; each GemSell click flips
	 /// it.
	 /// </summary>
	 private bool sellBtn;
     /// <summary>
     /// The pack-gem lists are parallel: index i in each refers to the same spawned gem, which
     /// Delete_AllGem relies on.
     /// </summary>
     private ArrayList AllGem;
	 private ArrayList AllGemButton;
	 private ArrayList AllGemMoveBtn;
     private ArrayList AllGemButtonClick;
     private ArrayList AllGemButtonClickEqup;
     private ArrayList AllGemMoveBtnEquip;
	 /// <summary>
	 /// Number of gems currently shown on the centre equipment, used by GemCenterHide as the loop
	 /// bound over the two equip lists.
	 /// </summary>
	 private int EquipGemNum;
	 /// <summary>
	 /// Hero list from the last "Hero" message, read by setSelectRoleName to show a name.
	 /// </summary>
	 private System.Object PeopleNameArr;
	
    public M_GemInlaid() {
        // Slot and frame names must match Viewer.HashMap keys; leftEquip and EpuippngBG share
        // index i for the same slot, and heroinfo has five entries against six equipment slots.
        this.leftEquip = new string[]{"Epuippng1", "Epuippng2", "Epuippng3", "Epuippng4", "Epuippng5", "Epuippng6"};
        this.EpuippngBG = new string[]{"EpuippngBG1", "EpuippngBG2", "EpuippngBG3", "EpuippngBG4", "EpuippngBG5", "EpuippngBG6"};
        this.heroinfo = new string[]{"Peopleframe1", "Peopleframe2", "Peopleframe3", "Peopleframe4", "Peopleframe5"};
        this.m_Index = new int[6];
        this.sellBtn = true;
	}
	    /// <summary>
	    /// V_length is the x spacing between the three gem columns and H_length the y spacing
	    /// between rows; page_length goes to PageDrag as the scroll distance of one page.
	    /// </summary>
	    private static float V_length = 0.7108481f;
	    private static float H_length = 0.6993339f;
	    private static float page_length = 2.796991f;
	    /// <summary>
	    /// Gems per page as used by initGemPack, while create_DownGem pages by 12.
	    /// </summary>
	    private static int page_has_num = 18;
	    /// <summary>
	    /// Start runs after Awake, so the lists and observers already exist when the buttons are
	    /// wired.
	    /// </summary>
	    public new void Start() {
	        this.AddEventListeners();
	    }
	
	    /// <summary>
	    /// Wires the buttons first, then announces "CreatePerfabDone" so listeners only react once
	    /// the panel can take clicks.
	    /// </summary>
	    public void AddEventListeners() {
		var __self__ = this;
		  __self__.initBtn();
	       NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	    }
	    public new void Awake() {
	        // Five sprite Y coordinates for type_tag, indexed 0 to 4.
	        M_GemInlaid.arry_float = new int[]{279, 302, 325, 346, 368};
	        M_GemInlaid.GemNum = 0;
	        this.AllGem = new ArrayList();
	        this.AllGemButton = new ArrayList();
	        this.AllGemMoveBtn = new ArrayList();
	        this.AllGemButtonClick = new ArrayList();
	        this.AllGemButtonClickEqup = new ArrayList();
	        this.AllGemMoveBtnEquip = new ArrayList();
	        // Registering here rather than in Start lets the panel receive data messages posted
	        // before its first frame.
	        NotificationCenter.DefaultCenter().AddObserver(this, "On_HxGemInlaid");
	        NotificationCenter.DefaultCenter().AddObserver(this, "On_HxGemInlaidShowHide");
	    }
	    /// <summary>
	    /// Subscribes this object's on_release to each button, then caches the transforms used when
	    /// spawning gems; the first loop stops at 5 because heroinfo has five entries, so the sixth
	    /// equipment slot is wired on its own.
	    /// </summary>
	    private void initBtn() {
	        for (int i = 0; (i < 5); i++) {
	            this.Viewer.HashMap[this.leftEquip[i]].Button.AddObserver(this, "on_release");
	            this.Viewer.HashMap[this.heroinfo[i]].Button.AddObserver(this, "on_release");
	        }  
	        this.Viewer.HashMap[this.leftEquip[5]].Button.AddObserver(this, "on_release");
	        this.Viewer.HashMap["CloseBtn"].Button.AddObserver(this, "on_release");
	        this.Viewer.HashMap["GemSell"].Button.AddObserver(this, "on_release");
	        this.Viewer.HashMap["Tianming"].Button.AddObserver(this, "on_release");
	        this.Viewer.HashMap["EquipCenter"].Button.AddObserver(this, "on_release");
	        this.Viewer.HashMap["Refine"].Button.AddObserver(this, "on_release"); 
	        this.GemInlaid_cut_bg_T = this.Viewer.HashMap["GemCutBg"].GameObj.transform;
	        this.gemStartPoint = this.Viewer.HashMap["GemStartPoint"].GameObj.transform;
	        this.m_gamButton = this.Viewer.HashMap["GemButton"].GameObj.transform;
	        this.EquipGem = this.Viewer.HashMap["CenterEquipGem"].GameObj.transform;
			// The right-hand info panel is built once here and torn down in Destroy.
			c_AllInfoRightUp = new C_AllInfoRightUp();
			c_AllInfoRightUp.Build(Msger,5,0 ,0);
	    }
	  
	
	    /// <summary>
	    /// Compares the pressed object with each known button and fills one event object, which is
	    /// always posted as "main_on_event", even if no button matched; in that case it carries
	    /// only EventNode and EventFrom.
	    /// </summary>
	    public new void on_release(Notification e) {
		         var __self__ = this;
	        haxe.lang.DynamicObject info = new Hxcs.DynamicObject();
	        Reflect.setField(info, "EventNode", "GemPanel");
	        Reflect.setField(info, "EventFrom", "UIGemPanel");
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Epuippng1"].GameObj)) {
	           Reflect.setField(info, "EventThingsName", "EquipClick");
	            // Equipment clicks send the slot's stored server index, not the slot number, and
	            // setEquipState takes the 1-based slot number.
	            Reflect.setField(info, "EventParam", this.m_Index[0]);
	            this.setEquipState(1);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Epuippng2"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "EquipClick");
	            Reflect.setField(info, "EventParam", this.m_Index[1]);
	            this.setEquipState(2);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Epuippng3"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "EquipClick");
	            Reflect.setField(info, "EventParam", this.m_Index[2]);
	            this.setEquipState(3);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Epuippng4"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "EquipClick");
	            Reflect.setField(info, "EventParam", this.m_Index[3]);
	            this.setEquipState(4);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Epuippng5"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "EquipClick");
	            Reflect.setField(info, "EventParam", this.m_Index[4]);
	            this.setEquipState(5);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Epuippng6"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "EquipClick");
	            Reflect.setField(info, "EventParam", this.m_Index[5]);
	            this.setEquipState(6);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Peopleframe1"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "HeroClick");
	            // Hero clicks send a 1-based number while setSelectRoleName takes a 0-based index,
	            // so frame 1 shows name entry 0.
	            Reflect.setField(info, "EventParam", 1);
	            __self__.SetEquipCenterState();
	            this.setSelectRoleName(0);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Peopleframe2"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "HeroClick");
	            Reflect.setField(info, "EventParam", 2);
	            __self__.SetEquipCenterState();
	            this.setSelectRoleName(1);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Peopleframe3"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "HeroClick");
	            Reflect.setField(info, "EventParam", 3);
	            __self__.SetEquipCenterState();
	            this.setSelectRoleName(2);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Peopleframe4"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "HeroClick");
	            Reflect.setField(info, "EventParam", 4);
	            __self__.SetEquipCenterState();
	            this.setSelectRoleName(3);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Peopleframe5"].GameObj)) {
	            Reflect.setField(info, "EventThingsName", "HeroClick");
	            Reflect.setField(info, "EventParam", 5);
	            __self__.SetEquipCenterState();
	            this.setSelectRoleName(4);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["CloseBtn"].GameObj)) {
	            Reflect.setField(info, "EventType", "click");
	            Reflect.setField(info, "EventThingsName", "Hide");
	            Reflect.setField(info, "EventParam", null);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["GemSell"].GameObj)) {
	            Reflect.setField(info, "EventType", "click");
	            Reflect.setField(info, "EventThingsName", "SellBtn");
	            Reflect.setField(info, "EventParam", null);
	            // The state posted is the value before the toggle; with sellBtn true, the first
	            // click posts true, shows the confirm label, and leaves sellBtn false for the next
	            // click.
	            NotificationCenter.DefaultCenter().PostNotification(this, "SetSellState", this.sellBtn);
	            this.showSellBtnState();
	            this.sellBtn = !this.sellBtn;
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["EquipCenter"].GameObj)) {
	            Reflect.setField(info, "EventType", "click");
	            Reflect.setField(info, "EventThingsName", "CheckEquipInfo");
	            Reflect.setField(info, "EventParam", null);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Tianming"].GameObj)) {
	            Reflect.setField(info, "EventType", "click");
	            // The destiny button reroutes the event to another node and source, overwriting
	            // the values set at the top.
	            Reflect.setField(info, "EventNode", "TianMing");
	            Reflect.setField(info, "EventFrom", "UITianMing");
	            Reflect.setField(info, "EventThingsName", "Show");
	            Reflect.setField(info, "EventParam", null);
	        }
	        if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap["Refine"].GameObj)) {
	            Reflect.setField(info, "EventType", "click");
	            Reflect.setField(info, "EventNode", "GemPanel");
	            Reflect.setField(info, "EventFrom", "UIGemPanel");
	            Reflect.setField(info, "EventThingsName", "Succinct");
	            Reflect.setField(info, "EventParam", null);
	        }
	        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
	
	    }
	
	    /// <summary>
	    /// Handles data pushed to the panel, dispatching on EventThingsName with EventParam as the
	    /// payload; unknown names do nothing beyond setting the click layer.
	    /// </summary>
	    public new void On_HxGemInlaid(Notification e) {
	    	{
	    		var __self__ = this;
		        // Sets the global click layer to 1 on every data message, whatever its type.
		        ClickLayer.NowClickLayer = 1;
		        Hxcs.DynamicObject info = ((Hxcs.DynamicObject)(Reflect.field(e.data, "EventParam")));
		        string type = ((string)(Reflect.field(e.data, "EventThingsName")));
		        switch (type) {
		            case "Hero":
		                __self__.on_HxPeoplePropertyPeople_gem_onlyuse(info);
		                // With DestinyOpen true the destiny button sits at y 3.277643; any other
		                // value moves it to y -20.
		                if (RuntimeServices.EqualityOperator(Reflect.field(info, "DestinyOpen"), true)) {
		                    float po = 3.277643f;
		                    Vector3 vec_com = this.Viewer.HashMap["Tianming"].GameObj.transform.localPosition;
		                    vec_com.y = po;
		                    this.Viewer.HashMap["Tianming"].GameObj.transform.localPosition = vec_com;
		                } else {
		                    int d = -20;
		                    Vector3 vec_com = this.Viewer.HashMap["Tianming"].GameObj.transform.localPosition;
		                    vec_com.y = d;
		                    this.Viewer.HashMap["Tianming"].GameObj.transform.localPosition = vec_com;
		                }
		                break;
		            case "Equip":
		                __self__.initEquip(info);
		                break;
		            case "GemEquip":
		                __self__.gemEquip(info);
		                break;
		            case "GemPack":
		                __self__.initGemPack(info);
		                // After the grid is rebuilt, a mask message naming "Gem_Show_Area" is
		                // posted.
		                NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Gem_Show_Area");
		                break;
		        }	    		
	    	}
	    }
	
	    /// <summary>
	    /// Updates the bag count label and rebuilds the gem grid from the "Gems" array.
	    /// </summary>
	    private void initGemPack(Hxcs.DynamicObject info) {
	        M_GemInlaid __self__ = this;
	        object gems = Reflect.field(info, "Gems");
	        int page = RuntimeServices.UnboxInt32(Reflect.field(info, "CurPage"));
	        object empty_uv = Reflect.field(info, "EmptyUV");
	        int capacity = RuntimeServices.UnboxInt32(Reflect.field(info, "Capacity"));
	        double gem_num = HxArray.getLength(((Array)(RuntimeServices.Coerce(gems, typeof(Array)))));
	        int num = ((int)(Mathf.Ceil(((float)((gem_num / page_has_num))))));
	        // Label reads count slash capacity; for example 7 gems and a capacity of 60 give
	        // "7/60".
	        Viewer.HashMap["BagContent"].text.text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition(gem_num, "/"), capacity));
	        __self__.create_DownGem(HxArray.getLength(((Array)(RuntimeServices.Coerce(gems, typeof(Array))))), info);
	    }
	
	    /// <summary>
	    /// Rebuilds the pack grid: it clears the old gems, tells PageDrag how many pages of 12
	    /// exist, then spawns num copies of the gem template in three columns.
	    /// </summary>
	    private void create_DownGem(int num, Hxcs.DynamicObject info) {
		{
			M_GemInlaid __self__ = this;
		    Delete_AllGem();
		    int page_num;
		    page_num = 0;
		    // Page count rounds up with a minimum of one: 0 gems give 1 page, 13 give 2, 24 give
		    // 2.
		    if ((num == 0)) {
		        page_num = 1;
		    } else if ((num % 12) != 0) {
		        page_num = ((num / 12) + 1);
		    } else {
		        page_num = (num / 12);
		    }
		    PageDrag pg_dg = ((PageDrag)(((Component)(GemInlaid_cut_bg_T)).GetComponent(typeof(PageDrag))));
		    pg_dg.init_page_info(page_num, 1, page_length);
		    C_GemInlaidGemPage gem_page = new C_GemInlaidGemPage();
		    gem_page.Build(Msger, Viewer.HashMap["cutBgBox"].GameObj);
		    for (int i = 0; (i < num); i++) {
		        Vector3 vec_com = new Vector3();
				int _lines;
				// Integer division already floors, so gem 7 sits on row 2 and column 1, at start.x
				// + V_length and start.y + 2 * H_length.
				_lines = (int)(Mathf.Floor((i/3)));
		        if (i % 3== 2) {
		            vec_com.x = gemStartPoint.position.x + (2 * M_GemInlaid.V_length);
		            vec_com.y = gemStartPoint.position.y + ( _lines * M_GemInlaid.H_length);
		        } else if (( ( i % 3 == 1) ) )  {
		            vec_com.x = gemStartPoint.position.x + (1 * M_GemInlaid.V_length);
		            vec_com.y = gemStartPoint.position.y +( _lines * M_GemInlaid.H_length );
		        } else if (( ( i % 3 == 0) ) )  {
		            vec_com.x = gemStartPoint.position.x;
		            vec_com.y = gemStartPoint.position.y + ( _lines * M_GemInlaid.H_length );
		        }
		        vec_com.z = 10;
		        // Each clone gets three controllers built from the same index i and info, and they
		        // are appended to the three lists in step so that the lists stay aligned.
		        Transform tr = ((Transform)(UnityEngine.Object.Instantiate(m_gamButton, vec_com, Quaternion.identity)));
		        AllGem.Add(tr);
		        C_GemButton = new C_GemButton();
		        C_GemButton.Build(Msger, (((Component)(tr)).gameObject), Viewer.HashMap["cutBgBox"].GameObj.transform, i, info, AllGem);
		        AllGemButton.Add(C_GemButton);
		        C_GemMoveBtn gem_mb = new C_GemMoveBtn();
		        gem_mb.Build(Msger, (((Component)(tr)).gameObject), Viewer.HashMap["cutBgBox"].GameObj.transform, true, Viewer.HashMap["CriticalPoint"].GameObj, Viewer.HashMap["ButtonMoveImageright"].GameObj, Viewer.HashMap["cutBgBox"].GameObj, i, info);
		        AllGemMoveBtn.Add(gem_mb);
		        // Parenting happens after the clone is placed in world space, so its on-screen
		        // position stays where it was spawned.
		        tr.parent = Viewer.HashMap["cutBgBox"].GameObj.transform;
		        C_GemButtonClick ggm_cb = new C_GemButtonClick();
		        ggm_cb.Build(Msger, (((Component)(tr)).gameObject), Viewer.HashMap["cutBgBox"].GameObj.transform, i, true, info);
		        AllGemButtonClick.Add(ggm_cb);
		        ((UnityEngine.Object)(((Component)(tr)).gameObject)).name = (RuntimeServices.op_Addition("GemInlaid_Gem", i));
		        M_GemInlaid.GemNum = (M_GemInlaid.GemNum + 1);
		    }  
		}
	}
	
	    /// <summary>
	    /// Chooses a sprite cell from t: values 2 to 10 pick a column and a row from arry_float,
	    /// and any other t falls back to the cell at 477, 258.
	    /// </summary>
	    public new void type_tag(Transform obj, int t) {
	        The_2D_Tile_Sprite_MeshUV meshuv = null;
	        meshuv = ((The_2D_Tile_Sprite_MeshUV)(((Component)(obj)).GetComponent("The_2D_Tile_Sprite_MeshUV")));
	        // Trace: t = 3 gives X 441 and arry_float[2] = 325; t = 7 gives X 477 and
	        // arry_float[1] = 302; t = 10 gives X 477 and arry_float[4] = 368.
	        if ((( ( (t > 1) ) ) && ( ( (t <= 10) ) ))) {
	            if (t > 5) {
	                meshuv.SpriteX = 477;
	            } else {
	                meshuv.SpriteX = 441;
	            }  
	            if (t < 6) {
	                meshuv.SpriteY = M_GemInlaid.arry_float[(t % 6 - 1)];
	            } else {
	                meshuv.SpriteY = M_GemInlaid.arry_float[(t % 6)];
	            }
	
	            meshuv.set_mesh_uv();
	
	        } else {
	            meshuv.SpriteX = 477;
	            meshuv.SpriteY = 258;
	            meshuv.set_mesh_uv();
	        }
	
	    }
	
	    /// <summary>
	    /// Shows the clicked slot's sprite in the centre view and moves the highlight onto that
	    /// slot; num is 1-based, so 1 to 6 map to leftEquip[0] to leftEquip[5].
	    /// </summary>
	    public new void setEquipState(int num) {
		{
			GameObject new_gameobj;
			new_gameobj = Viewer.HashMap[leftEquip[(num-1)]].GameObj;
	        The_2D_Tile_Sprite_MeshUV _b = ((The_2D_Tile_Sprite_MeshUV)(new_gameobj.GetComponent("The_2D_Tile_Sprite_MeshUV")));
	        GameObject _c = Viewer.HashMap["EquipCenter"].GameObj;
	        _c.renderer.enabled = true;
	        The_2D_Tile_Sprite_MeshUV _d = ((The_2D_Tile_Sprite_MeshUV)(_c.GetComponent("The_2D_Tile_Sprite_MeshUV")));
	        // Copying the slot's current sprite coordinates makes the centre image match the one
	        // clicked.
	        _d.SpriteX = _b.SpriteX;
	        _d.SpriteY = _b.SpriteY;
	        _d.set_mesh_uv();
	        Transform _e = Viewer.HashMap["EquipSelect"].GameObj.transform;
	        ((Component)(_e)).renderer.enabled = true;
	        Transform _f = Viewer.HashMap[leftEquip[(num - 1)]].GameObj.transform;
	        // The highlight sits at a fixed offset from the slot, slightly lower left and 0.5
	        // closer in z; the hero highlight uses the same offsets.
	        _e.position = new Vector3((_f.position.x - 0.049024f), _e.position.y, _e.position.z);
	        _e.position = new Vector3(_e.position.x, (_f.position.y - 0.0571951f), _e.position.z);
	        _e.position = new Vector3(_e.position.x, _e.position.y, (_f.position.z - 0.5f));
		}
	    }
	
	    /// <summary>
	    /// On a hero click, the centre equipment image and its highlight are hidden until an
	    /// equipment slot is chosen again.
	    /// </summary>
	    private void SetEquipCenterState() {
		{
		    GameObject _a = Viewer.HashMap["EquipCenter"].GameObj;
		    _a.renderer.enabled = false;
		    Viewer.HashMap["EquipSelect"].GameObj.renderer.enabled = false;
		}
	    }
	
	    /// <summary>
	    /// Replaces the gems shown on the centre equipment: the previous set is destroyed using the
	    /// old count, then the count is updated before one gem is added per entry.
	    /// </summary>
	    private void gemEquip(Hxcs.DynamicObject info) {
	    	{
	    		M_GemInlaid __self__ = this;
         	    __self__.GemCenterHide(EquipGemNum);
	            var gems = Reflect.field(info, "Gems");
	            int num =HxArray.getLength(((Array)(RuntimeServices.Coerce(gems, typeof(Array)))));
	            EquipGemNum = num;
	            for (int i = 0; (i < num); i++) {
	                object item = HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(gems, typeof(Array)))), i);
	                object loc = Reflect.field(item, "Loc");
	                int index = RuntimeServices.UnboxInt32(Reflect.field(item, "Index"));
	                object head_point = Reflect.field(item, "HeadPoint");
	                object head_point_x = Reflect.field(head_point, "X");
	                object head_point_y = Reflect.field(head_point, "Y");
	                string property = ((string)(Reflect.field(item, "Property")));
	                bool isperfect = RuntimeServices.UnboxBoolean(Reflect.field(item, "IsPerfect"));
	                int level = RuntimeServices.UnboxInt32(Reflect.field(item, "Level"));
	                // Loc picks the "EquipGem" anchor the gem sits on, and HeadPoint gives its
	                // sprite coordinates.
	                __self__.addOneGemInEquip(RuntimeServices.UnboxInt32(loc), property, new Vector2(RuntimeServices.UnboxSingle(head_point_x),RuntimeServices.UnboxSingle(head_point_y)), index, isperfect, level);
				}
	}
	    }
	
	    /// <summary>
	    /// Destroys the first num controllers in both equip lists; num must not exceed their
	    /// length, which holds while EquipGemNum tracks what gemEquip added.
	    /// </summary>
	    private void GemCenterHide(int num) {
	      for (int i = 0; (i < num); i++) {
	            C_GemButtonClickEqup _eggcbtb = ((C_GemButtonClickEqup)(AllGemButtonClickEqup[i]));
	            _eggcbtb.Destroy();
	            C_GemMoveBtnEquip gemmvbtn = ((C_GemMoveBtnEquip)(AllGemMoveBtnEquip[i]));
	            gemmvbtn.Destroy();
	        }  
	        AllGemButtonClickEqup.Clear();
	        AllGemMoveBtnEquip.Clear();
	        // Zeroing the count keeps a second call, such as Destroy after a rebuild, from
	        // indexing the lists just cleared.
	        EquipGemNum = 0;
	    }
	
	    /// <summary>
	    /// Spawns one gem on the equipment anchor "EquipGem" plus pos, labels it, sets its sprite,
	    /// and attaches the equip-side click and drag controllers under the server index.
	    /// </summary>
	    public new void addOneGemInEquip(int pos, string Property, Vector2 gemVector2, int index, bool isPerfect, int GemLevel) {
	    	{
	    		M_GemInlaid __self__ = this;
	            // Instantiate with no parent, so local and world position match and the z set next
	            // is a world depth of 10.
	            Transform clone_gem_tr = ((Transform)(UnityEngine.Object.Instantiate(EquipGem, ((GameObject)(Viewer.HashMap[("EquipGem" + pos)].GameObj)).transform.position, Quaternion.identity)));
	            Vector3 _set_pos = clone_gem_tr.localPosition;
	            _set_pos.z = 10;
	            clone_gem_tr.localPosition = _set_pos;
	            TextMesh _TextMesh = ((TextMesh)(((Component)(clone_gem_tr.Find("GemInlaid_Inlay_In_Center_Text"))).GetComponent(typeof(TextMesh))));
	            _TextMesh.text = Property;
	            The_2D_Tile_Sprite_MeshUV _The_2D_Tile_Sprite_MeshUV = ((The_2D_Tile_Sprite_MeshUV)(((Component)(clone_gem_tr)).GetComponent(typeof(The_2D_Tile_Sprite_MeshUV))));
	            _The_2D_Tile_Sprite_MeshUV.SpriteX = gemVector2.x;
	            _The_2D_Tile_Sprite_MeshUV.SpriteY = gemVector2.y;
	            _The_2D_Tile_Sprite_MeshUV.set_mesh_uv();
	            Transform _Transform = ((Component)(clone_gem_tr)).transform.FindChild("GemInlaid_EquipGem_Button_perfect");
	            C_GemButtonClickEqup _c_gem_button_click_equp = new C_GemButtonClickEqup();
	            _c_gem_button_click_equp.Build(Msger, (((Component)(clone_gem_tr)).gameObject), Viewer.HashMap["cutBgBox"].GameObj.transform, index, false);
	            AllGemButtonClickEqup.Add(_c_gem_button_click_equp);
	            C_GemMoveBtnEquip _c_gem_move_btnb_equip = new C_GemMoveBtnEquip();
	            // Unlike pack gems, equip gems pass false and the left-side move image, which the
	            // drag controller receives as its side setting.
	            _c_gem_move_btnb_equip.Build(Msger, (((Component)(clone_gem_tr)).gameObject), Viewer.HashMap["cutBgBox"].GameObj.transform, false, Viewer.HashMap["CriticalPoint"].GameObj, Viewer.HashMap["ButtonMoveImageLeft"].GameObj, Viewer.HashMap["cutBgBox"].GameObj, index);
	            AllGemMoveBtnEquip.Add(_c_gem_move_btnb_equip);
	    	}
	    }
	
	    /// <summary>
	    /// Fills the six left slots from the "Equip" array; slots past its length are hidden and
	    /// unclickable, and entries past six are ignored.
	    /// </summary>
	    private void initEquip(Hxcs.DynamicObject info) {
    	{
    		var __self__ = this;
	        object eq = Reflect.field(info, "Equip");
			int num = HxArray.getLength(((Array)(RuntimeServices.Coerce(eq, typeof(Array)))));
	        for (int i = 0; (i < 6); i++) {
	            GameObject gobj = Viewer.HashMap[leftEquip[i]].GameObj;
	            The_2D_Tile_Sprite_MeshUV mesh_uv = ((The_2D_Tile_Sprite_MeshUV)(gobj.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV))));
	            GuiButtonWithEvent btn = ((GuiButtonWithEvent)(gobj.GetComponent(typeof(GuiButtonWithEvent))));
	            if (i < num) {
	                Viewer.HashMap[leftEquip[i]].GameObj.renderer.enabled = true;
	                object _eq = RuntimeServices.Coerce(eq, typeof(Array));
	                object equip = HxArray.getChildByIndex(((Array)(_eq)), i);
	                int level = RuntimeServices.UnboxInt32(Reflect.field(equip, "Level"));
	                int index = RuntimeServices.UnboxInt32(Reflect.field(equip, "Index"));
	                m_Index[i] = index;
	                // A level of zero or less shows no number and hides the slot's background
	                // frame.
	                if (level > 0) {
	                    Viewer.HashMap[leftEquip[i]].text.text = RuntimeServices.op_Addition(level, string.Empty);
	                    Viewer.HashMap[EpuippngBG[i]].GameObj.renderer.enabled = true;
	                } else {
	                    Viewer.HashMap[leftEquip[i]].text.text = string.Empty;
	                    Viewer.HashMap[EpuippngBG[i]].GameObj.renderer.enabled = false;
	                }
	                object head_point = Reflect.field(equip, "HeadPoint");
	                Hxcs.DynamicObject position = ((Hxcs.DynamicObject)(RuntimeServices.Coerce(head_point, typeof(Hxcs.DynamicObject))));
	                mesh_uv.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(position, "X"));
	                mesh_uv.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(position, "Y"));
	                mesh_uv.set_mesh_uv();
	                // Only filled slots take clicks, so on_release never sends an index from an
	                // empty slot.
	                btn.IsCanClick = true;
	            } else {
	                Viewer.HashMap[leftEquip[i]].GameObj.renderer.enabled = false;
	                Viewer.HashMap[EpuippngBG[i]].GameObj.renderer.enabled = false;
	                Viewer.HashMap[leftEquip[i]].text.text = string.Empty;
	                btn.IsCanClick = false;
	            }
	            
	        } 
		}
	    }
	
	    /// <summary>
	    /// Shows the name of hero num (0-based) from the list saved by the last "Hero" message.
	    /// </summary>
	    public new void setSelectRoleName(int num) {
			object _PeopleNameArr = PeopleNameArr;
	        object people_name = HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(_PeopleNameArr, typeof(Array)))), num); 
			Viewer.HashMap["SelectRoleName"].text.text = ((string)(Reflect.field(people_name, "Name")));
	    }
	
	    public new void sendSellState(bool state) {
	        // BroadcastMessage calls "showSellGemBar" on every component of this object and its
	        // children.
	        this.gameObject.BroadcastMessage("showSellGemBar", state);
	    }
	
	    public new void sendSellSelectStatu(Hxcs.DynamicObject _data) {
	        // Sends the selection data to any "SelectSell" method on this object or its children.
	        this.gameObject.BroadcastMessage("SelectSell", _data);
	    }
	
	    /// <summary>
	    /// Stores the hero list, moves the hero highlight onto the selected frame, and sets the
	    /// five frame sprites from ImagePoint.
	    /// </summary>
	    private void on_HxPeoplePropertyPeople_gem_onlyuse(Hxcs.DynamicObject data) {
	        object _info = Reflect.field(data, "Info");
	        PeopleNameArr = _info;
	        object image_point = Reflect.field(data, "ImagePoint");
	        int num = RuntimeServices.UnboxInt32(Reflect.field(data, "SelectedIndex"));
	        Transform viewer_select = Viewer.HashMap["PeopleSelect"].GameObj.transform;
	        // SelectedIndex 0 is treated as 1 because the frame names start at "Peopleframe1".
	        if (num == 0) {
	            num = 1;
	        }
	        Transform viewer_people = Viewer.HashMap["Peopleframe" + num].GameObj.transform; 
			viewer_select.position = new Vector3((viewer_people.position.x - 0.049024f), viewer_select.position.y, viewer_select.position.z);
	        viewer_select.position = new Vector3(viewer_select.position.x, (viewer_people.position.y - 0.0571951f), viewer_select.position.z);
	        viewer_select.position = new Vector3(viewer_select.position.x, viewer_select.position.y, (viewer_people.position.z - 0.5f));
	        for (int i = 0; (i < 5); i++) {
	            object info_arr = _info;
	            object info = HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(info_arr, typeof(Array)))), i);
	            object point_arr = image_point;
	            object point = HxArray.getChildByIndex(((Array)(RuntimeServices.Coerce(point_arr, typeof(Array)))), i);
	            GameObject gobj = Viewer.HashMap[heroinfo[i]].GameObj;
	            The_2D_Tile_Sprite_MeshUV mesh_uv = ((The_2D_Tile_Sprite_MeshUV)(gobj.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV))));
	            mesh_uv.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(point, "X"));
	            mesh_uv.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(point, "Y"));
	            mesh_uv.set_mesh_uv();
	            GuiButtonWithEvent btn = ((GuiButtonWithEvent)(gobj.GetComponent(typeof(GuiButtonWithEvent))));
	            // A frame is shown and clickable only when neither coordinate is 1945; if either
	            // is 1945 it is hidden and disabled.
	            if ((( ( mesh_uv.SpriteX != 1945) ) && ( ( mesh_uv.SpriteY != 1945) ) )) {
	                Viewer.HashMap[heroinfo[i]].GameObj.renderer.enabled = true;
	                btn.IsCanClick = true;
	            } else  {
	            	Viewer.HashMap[heroinfo[i]].GameObj.renderer.enabled = false;
	            	btn.IsCanClick = false;
   				}
	        }  
	    }
	
	    /// <summary>
	    /// Asks the main handler to select the first hero as the panel opens, the same event a
	    /// click on frame 1 would post.
	    /// </summary>
	    private void initEqup() {
	        haxe.lang.DynamicObject info = new Hxcs.DynamicObject();
	        Reflect.setField(info, "EventNode", "GemPanel");
	        Reflect.setField(info, "EventFrom", "UIGemPanel");
	        Reflect.setField(info, "EventThingsName", "HeroClick");
	        Reflect.setField(info, "EventParam", 1);
	        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
	    }
	    /// <summary>
	    /// Set after the first "Hide", so teardown and the destroy message run only once.
	    /// </summary>
	    private bool judge;
	    public new void On_HxGemInlaidShowHide(Notification e) {
		    var __self__ = this;
	        object type = Reflect.field(e.data, "EventThingsName"); 
	        // On "Show" the name shown comes from the stored hero list, so a "Hero" message must
	        // have arrived before.
	        if (RuntimeServices.EqualityOperator(type, "Show")) {
	            __self__.initEqup();
	            this.setSelectRoleName(0);
	            ClickLayer.NowClickLayer = 1;
	        } else if (RuntimeServices.EqualityOperator(type, "Hide")) {
			    if (judge == false) {
	               // Teardown happens before "On_Destory_Control" is posted and the click layer
	               // returns to 0.
	               Destroy();
	               NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_GemInlaid");
	               ClickLayer.NowClickLayer = 0;
			       judge = true;
			   }
	        }

	    }
	
 		/// <summary>
 		/// Tears down the right-hand info panel, the pack gems and the equip gems, in that order.
 		/// </summary>
 		public void Destroy() {
		        var __self__ = this;
		        c_AllInfoRightUp.Destroy();
		        Delete_AllGem();
		        __self__.GemCenterHide(EquipGemNum);

 		
 		}
	    /// <summary>
	    /// Called before sellBtn flips, so true shows the confirm label and false the plain sell
	    /// label, with the same text in two colours on the two labels.
	    /// </summary>
	    public new void showSellBtnState() {
	        if (this.sellBtn) {
	            this.Viewer.HashMap["GemSell"].text.text = (ColorFont.getColorText("#ffff03", "确认出售"));
				this.Viewer.HashMap["SellText"].text.text = (ColorFont.getColorText("#401003", "确认出售"));
	        } else {
	            this.Viewer.HashMap["GemSell"].text.text = (ColorFont.getColorText("#ffff03", "出    售"));
	            this.Viewer.HashMap["SellText"].text.text = (ColorFont.getColorText("#401003", "出    售"));
	        }
	
	    }
	
	    /// <summary>
	    /// Destroys the controllers of every pack gem, indexing the three controller lists by the
	    /// AllGem count, then clears all four lists together so they stay aligned.
	    /// </summary>
	    public new void Delete_AllGem() {
		{
		    for (int i = 0; (i < AllGem.Count); i++) {
		        C_GemButton _C_GemButton = ((C_GemButton)(AllGemButton[i]));
		        _C_GemButton.Destroy();
		        C_GemMoveBtn _C_GemMoveBtn = ((C_GemMoveBtn)(AllGemMoveBtn[i]));
		        _C_GemMoveBtn.Destroy();
		        C_GemButtonClick _C_GemButtonClick = ((C_GemButtonClick)(AllGemButtonClick[i]));
		        _C_GemButtonClick.Destroy();
		    }
		    AllGem.Clear();
		    AllGemButton.Clear();
		    AllGemMoveBtn.Clear();
		    AllGemButtonClick.Clear();

		}
	    }
			
	    /// <summary>
	    /// Filled in Awake; type_tag reads entries 0 to 4.
	    /// </summary>
	    private static int[] arry_float;
	    private GameObject gem_total_money;
}
