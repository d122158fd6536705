/*
 * Drives a sweep panel as a Unity component. It listens for two NotificationCenter events, and
 * on_HxSweepInfo dispatches on the "EventThingsName" field of each notification to rebuild the
 * item list, refresh the result text and counters, or switch the highlighted category tab. Item
 * data arrives as dynamic objects read with Reflect.field. Rows and labels are shown or hidden by
 * moving child transforms, found by path under this object, rather than by activating them. Init
 * and category events go through new_sweep_init, which fills or reuses the "newItemN" rows and
 * selects the first one. Update runs a once-per-tick cooldown display built from CoolTime and
 * TagTime while window 10 is open.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using haxe.lang;
public class Sweep_Init : MonoBehaviour {

/// <summary>
/// Indexed 0 to 6 by set_type_select_statu, so it needs at least seven entries, one per category
/// tab.
/// </summary>
public Transform[] Type_button_trans;
/// <summary>
/// Indexed through get_color_num, so slots 0 to 4 are used; any unknown color name falls back to
/// slot 0.
/// </summary>
public Material[] textMaterials;
public GameObject SweepBtn;
public GameObject SweepTenBtn;
public GameObject SweepResultObj;
public Transform Sweep_results_ColorFont_T;
public Transform Sweep_system_tips_num_text_T;
/// <summary>
/// Current list as a Haxe array, replaced by each Init or category event and read by
/// game_set_figure_select when picking selectData.
/// </summary>
public object IteamArr;
public object IteamArrCopy;
public int pages;
/// <summary>
/// Only center_set_contents recomputes currentPage and pages; the other row builders write them
/// into the page text unchanged.
/// </summary>
public int currentPage = 1;
public DynamicObject selectData;
/// <summary>
/// Prefab cloned for list rows; each clone needs a Sweep_Item_Select component and the same child
/// paths the row builders look up by name.
/// </summary>
public Transform NewItem;
public Transform slipObj;
/// <summary>
/// Pool of row transforms, built by Create_AllItem and extended by Create_Item, so an Init event
/// has to arrive before any category event.
/// </summary>
private ArrayList AllItems;
/// <summary>
/// Boxed values, unboxed to doubles in set_manua_change; MaxManualNums is only set by Init
/// payloads.
/// </summary>
public object ManualNum;
private object MaxManualNums;
/// <summary>
/// Cooldown length in the same units as HxDate.timestamp_utc, since Update adds it to TagTime and
/// subtracts the current timestamp.
/// </summary>
private double CoolTime;
private double TagTime;
private double CountdownTimer;
private GuiButton SweepBtnJs;
private GuiButton SweepTenBtnJs;
private Sweep_Result_Show_Hide SweepResultJs;
private  Common_Param_function  Common_param_function;
/// <summary>
/// Progress bar x scale at 100 percent; set_progess multiplies it by the current ratio.
/// </summary>
private double totalNums = 2.042714F;
private double progessWidth = 126;
private double _progessWidth = 3;
/// <summary>
/// nowTime and nextTime throttle the countdown refresh in Update; nextTime starts at -1 so the
/// first tick always passes.
/// </summary>
private double nowTime;
private double nextTime;
/// <summary>
/// Index of the highlighted category tab, 0 to 6.
/// </summary>
public int _vnum;
public void Awake()
{
	// Components are looked up by type name, so each referenced object must carry the named
	// component or the cast yields null.
	SweepBtnJs = ((GuiButton)(SweepBtn.GetComponent("GuiButton")));
	SweepTenBtnJs = ((GuiButton)(SweepTenBtn.GetComponent("GuiButton")));
	SweepResultJs = ((Sweep_Result_Show_Hide)(SweepResultObj.GetComponent("Sweep_Result_Show_Hide")));
	// Registers this component for the two notification names handled by the methods below.
	NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSweepInfo");
	NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSystemTipShow");
	Common_param_function = Common_Param_function.Instance();
	nowTime = 0;
	nextTime = -1;
}
public void Update()
{
	// The countdown is only recomputed while window id 10 is the current window.
	if(Und3WindowId.Get_WIN_id() == 10){
		// TagTime is reset by the Init and ResultInit events that bring a coolTime, so the countdown
		// restarts from CoolTime then. Example: CoolTime 5000, TagTime 100000, now 102000 gives 3000 left.
		CountdownTimer = CoolTime+TagTime-HxDate.timestamp_utc;
		nowTime = HxDate.timestamp_utc;
		// CountdownTimer is recomputed every frame, but the display and buttons only refresh once
		// 1000 timestamp units have passed since the last refresh.
		if((nowTime - nextTime) < 1000) return;
		nextTime = nowTime;
		if(CountdownTimer > 0){
			set_gameobject_show_hide("Sweep_right/CoolDownTip",true);
			// Above 3600000 remaining, both buttons get click layer 0 and red text; otherwise
			// layer 2 while the result panel shows, else layer 1, with green text.
			if(CountdownTimer > 3600000){
				SweepBtnJs.MyClickLayer = 0;
				SweepTenBtnJs.MyClickLayer = 0;
				set_gameobject_text_contents("Sweep_right/CoolDownTip/Sweep_DownTime_text",HxDate.time_to_string_format(CountdownTimer,"HH:mm:ss"),"Red");
			}else{
				if(SweepResultJs.isShow){
					SweepBtnJs.MyClickLayer = 2;
					SweepTenBtnJs.MyClickLayer = 2;
				}else{
					SweepBtnJs.MyClickLayer = 1;
					SweepTenBtnJs.MyClickLayer = 1;
				}
				set_gameobject_text_contents("Sweep_right/CoolDownTip/Sweep_DownTime_text",HxDate.time_to_string_format(CountdownTimer,"HH:mm:ss"),"Green");
			}
			
		}else{
			// At zero or below the text resets and the tip hides, but the button click layers keep
			// whatever the last branch set.
			set_gameobject_text_contents("Sweep_right/CoolDownTip/Sweep_DownTime_text","00:00:00",string.Empty);
			set_gameobject_show_hide("Sweep_right/CoolDownTip",false);
		}
	}
}
public void  on_HxSystemTipShow(Notification e){
	// Zeroing CoolTime makes the next tick compute TagTime minus now, which is not positive, so
	// the tip hides.
	if(RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"),"SweepCool"))  CoolTime = 0f;
}
public void  on_HxSweepInfo(Notification e)
{
	object event_str = Reflect.field(e.data,"EventThingsName");
	// TagTime is stamped before dispatch, so a cool time carried by Init or ResultInit counts from
	// the moment the event arrives.
	if(RuntimeServices.EqualityOperator(event_str,"ResultInit") || RuntimeServices.EqualityOperator(event_str,"Init")) TagTime = HxDate.timestamp_utc;
	// Writes the EventParam value, with a fixed suffix, into the system tip number text.
	if(RuntimeServices.EqualityOperator(event_str,"SystemTipInit")){
		TextMesh tag = null;
		tag = (TextMesh)Sweep_system_tips_num_text_T.GetComponent(typeof(TextMesh)); 
		tag.text = Reflect.field(e.data,"EventParam") +"钻石";
	}else 
	if(RuntimeServices.EqualityOperator(event_str,"ResultInit")){
		object EventParam_obj = Reflect.field(e.data,"EventParam");
		ColorTextMain colorTextMain = (ColorTextMain)Sweep_results_ColorFont_T.GetComponent("ColorTextMain");
		colorTextMain.change_text((string)Reflect.field(EventParam_obj,"contents"));
		CoolTime = RuntimeServices.UnboxDouble(Reflect.field(EventParam_obj,"coolTime"));
		ManualNum = Reflect.field(EventParam_obj,"manual");
		set_manua_change();
	}else
	if(RuntimeServices.EqualityOperator(event_str,"Init"))
	{
		// Init rebuilds the whole pool and maps the payload's typeInt to a tab index.
		new_sweep_init(e);
		_vnum = change_num_int(Reflect.field(Reflect.field(e.data,"EventParam"),"typeInt"));
	}else
	if(RuntimeServices.EqualityOperator(event_str,"Weapons"))
	{
		new_sweep_init(e);
		_vnum = 0;
	}else
	if(RuntimeServices.EqualityOperator(event_str,"Cloak"))
	{
		new_sweep_init(e);
		_vnum = 1;
	}else
	if(RuntimeServices.EqualityOperator(event_str,"Clothes"))
	{
		new_sweep_init(e);
		_vnum = 2;
	}else
	if(RuntimeServices.EqualityOperator(event_str,"Belt"))
	{
		new_sweep_init(e);
		_vnum = 3;
	}else
	if(RuntimeServices.EqualityOperator(event_str,"Ornaments"))
	{
		new_sweep_init(e);
		_vnum = 4;
	}else
	if(RuntimeServices.EqualityOperator(event_str,"Boots"))
	{
		new_sweep_init(e);
		_vnum = 5;
	}else
	if(RuntimeServices.EqualityOperator(event_str,"StoneStars"))
	{
		new_sweep_init(e);
		_vnum = 6;
	}
	// Runs for every event, including SystemTipInit and unknown names, which reapply the previous
	// _vnum.
	set_type_select_statu(_vnum);
}

/// <summary>
/// Maps typeInt to a tab index: 1 to 0, 6 to 1, 2 to 2, 4 to 3, 3 to 4, 5 to 5 and 903 to 6. Any
/// other value gives 0. EqualityOperator compares boxed numbers by value.
/// </summary>
public int change_num_int(object type)
{
	int num = 0;
	if(RuntimeServices.EqualityOperator(type,1)){
		num = 0;
	}else if(RuntimeServices.EqualityOperator(type,6)){
		num = 1; 
	}else if(RuntimeServices.EqualityOperator(type,2)){
		num = 2;
	}else if(RuntimeServices.EqualityOperator(type,4)){
		num = 3;
	}else if(RuntimeServices.EqualityOperator(type,3)){
		num = 4;
	}else if(RuntimeServices.EqualityOperator(type,5)){
		num = 5;
	}else if(RuntimeServices.EqualityOperator(type,903)){
		num = 6;	
	}
	return num;
}
public void set_type_select_statu(int _vnum)
{
	// Walks all seven tabs, highlighting the matching one and resetting the rest; a value outside
	// 0 to 6 leaves every tab in the normal state.
	for(int i=0;i<7;i++){
		if(i==_vnum) {HxSweep_Type_Button(i,true);}
		else{HxSweep_Type_Button(i,false);}
	}
}

/// <summary>
/// Returns a color tag for the five known names and null for anything else.
/// </summary>
public string get_color_String(string ColorString)
{
	string color_s = null;
	switch(ColorString){
		case "Green":
			color_s = "<c:00ff00>";
		break;
		case "Blue":
			color_s = "<c:00c8ff>";
		break;
		case "Purple":
			color_s = "<c:ff00ff>";
		break;
		case "Orange":
			color_s = "<c:ff6400>";
		break;
		case "Red":
			color_s = "<c:ff0000>";
		break;
	}
	
	return color_s;
}
public void set_manua_change() 
{
	// Builds text such as "30/100" from the boxed counters and sizes the bar from the same pair,
	// relying on MaxManualNums from the last Init.
	string maunalString = ManualNum + "/" + MaxManualNums;
	set_progess(RuntimeServices.UnboxDouble(ManualNum),RuntimeServices.UnboxDouble(MaxManualNums));
	set_gameobject_text_contents("Sweep_right/Sweep_All_Manual_text",maunalString,string.Empty);
	// The tip visibility here depends only on whether CoolTime is zero; Update later refines it
	// against the clock.
	if(CoolTime == 0){
		set_gameobject_show_hide("Sweep_right/CoolDownTip",false);
	}else{
		set_gameobject_show_hide("Sweep_right/CoolDownTip",true);
	}
}
/// <summary>
/// Paged variant with four fixed slots. Init payloads also refresh the counters, while any other
/// payload is taken as the list itself.
/// </summary>
public void center_set_contents(Notification e)
{
	reset();
	var eventPa = Reflect.field(e.data,"EventParam");
	
	if(RuntimeServices.EqualityOperator(Reflect.field(e.data,"EventThingsName"),"Init")){
		IteamArr = Reflect.field(eventPa,"SweepList");
		ManualNum = Reflect.field(eventPa,"manual");
		MaxManualNums = Reflect.field(eventPa,"maxManual");
		CoolTime = RuntimeServices.UnboxDouble(Reflect.field(eventPa,"coolTime"));
		set_manua_change();
	}else{
		IteamArr = eventPa;
	}
	double IteamArrLength = HxArray.getLength((Array)IteamArr);
	if(IteamArrLength > 0)
	{
		right_contents_show((DynamicObject)HxArray.getChildByIndex((Array)IteamArr,0));
		currentPage = 1;
		// Four items per page, rounded up: 9 items give 3 pages and 4 items give 1.
		pages = (int)System.Math.Ceiling(IteamArrLength/4);
		int end = 0;
		// With a single page all items are drawn, e.g. 3 items draw 3 slots; otherwise only the
		// first four are drawn.
		if(currentPage == pages){
			end = HxArray.getLength((Array)IteamArr);
		}else{
			end = 4;
		}
		for(var i=0;i<end;i++)
		{
			var fig = HxArray.getChildByIndex((Array)IteamArr,i);
			center_contents_show((DynamicObject)fig,i);
		}
		game_set_figure_select(0);
	}else{
		game_set_figure_select(-1);
		// An empty list shows page 0 and parks the highlight off screen.
		currentPage = 0;
		set_right_contents_null();
	}
	
	set_gameobject_text_contents("Sweep_middle/Sweep_page_num_text",currentPage+"/"+pages,string.Empty);
}

public void reset()
{
	// Hides the four fixed slots "one" to "four" before any are refilled.
	for(int i=0;i<4;i++)
	{
		set_gameobject_show_hide("Sweep_middle/Sweep_middle_"+get_contents_name(i),false);
	}
}
public void center_contents_show(DynamicObject e,int num)
{
	if(e != null)
	{
		string name = "Sweep_middle/Sweep_middle_"+get_contents_name(num);
		set_gameobject_show_hide(name,true);
		Transform p = this.transform.Find(name+"/Sweep_middle_Item_pic_tag");
		// The badge tag's z becomes 3 when the item's "sp" flag is true and -30 otherwise.
		if(RuntimeServices.ToBool(Reflect.field(e,"sp")))
		{
			Vector3 pos = p.transform.localPosition;
			pos.z = 3;
			p.transform.localPosition= pos;
		}else{
			
			Vector3 pos = p.transform.localPosition;
			pos.z = -30;
			p.transform.localPosition= pos;
		}
		
		pic_position_set(name+"/Sweep_middle_item_pic",(DynamicObject)Reflect.field(e,"icon"));
		set_gameobject_text_contents(name+"/Sweep_ItemName_text",(string)Reflect.field(e,"itemName"),(string)Reflect.field(e,"nameColor"));
		set_gameobject_text_contents(name+"/Sweep_address_text",(string)Reflect.field(e,"address"),(string)Reflect.field(e,"addressColor"));
		set_gameobject_text_contents(name+"/Sweep_Exp_text",(string)Reflect.field(e,"exp"),string.Empty);
		set_gameobject_text_contents(name+"/Sweep_Level_text",(string)Reflect.field(e,"level"),string.Empty);
		set_gameobject_text_contents("Sweep_middle/Sweep_page_num_text",currentPage+"/"+pages,string.Empty);
	}
}
public void right_contents_show(DynamicObject e)
{
	Transform p = this.transform.Find("Sweep_right/Sweep_Item_pic");
	Vector3 picPos = p.transform.localPosition;
	// Restores the picture's y, because set_right_contents_null hides it by moving y to -20.
	picPos.y = 0.805975f;
	p.transform.localPosition= picPos;
	Transform pp = this.transform.Find("Sweep_right/Sweep_right_Item_pic_tag");
	if(RuntimeServices.ToBool(Reflect.field(e,"sp")))
	{
		Vector3 tagPos = pp.transform.localPosition;
		tagPos.z = 5;
		pp.transform.localPosition= tagPos;
	}else{
		Vector3 tagPos = pp.transform.localPosition;
		tagPos.z = -30;
		pp.transform.localPosition= tagPos;
	}
	Sweep_Item item = ((Sweep_Item)(p.GetComponent("Sweep_Item")));
	// Stores the item id on the picture's Sweep_Item component for later use by that component.
	item.SendId = (string)Reflect.field(e,"id");
	pic_position_set("Sweep_right/Sweep_Item_pic",(DynamicObject)Reflect.field(e,"icon"));
	set_gameobject_text_contents("Sweep_right/Sweep_right_ItemName_text",(string)Reflect.field(e,"itemName"),(string)Reflect.field(e,"nameColor"));
	set_gameobject_text_contents("Sweep_right/Sweep_right_Probability_text",(string)Reflect.field(e,"probability"),string.Empty);
	// Appending string.Empty turns the boxed numbers into text.
	set_gameobject_text_contents("Sweep_right/Sweep_right_Manual_text",Reflect.field(e,"manualNums")+string.Empty,string.Empty);
	set_gameobject_text_contents("Sweep_right/Sweep_right_Blood_text",Reflect.field(e,"bloodNums")+string.Empty,string.Empty);
	set_gameobject_text_contents("Sweep_right/Sweep_right_Time_text",Reflect.field(e,"costTimes")+"分钟",string.Empty);
}
public void set_right_contents_null()
{
	// Hides the picture by moving it; right_contents_show moves it back.
	set_gameobject_show_hide("Sweep_right/Sweep_Item_pic",false);
	set_gameobject_text_contents("Sweep_right/Sweep_right_ItemName_text",string.Empty,string.Empty);
	set_gameobject_text_contents("Sweep_right/Sweep_right_Probability_text",string.Empty,string.Empty);
	set_gameobject_text_contents("Sweep_right/Sweep_right_Manual_text",string.Empty,string.Empty);
	set_gameobject_text_contents("Sweep_right/Sweep_right_Blood_text",string.Empty,string.Empty);
	set_gameobject_text_contents("Sweep_right/Sweep_right_Time_text",string.Empty,string.Empty);
}

public void HxSweep_Type_Button(int num, bool flag)
{
	// Swaps the tab's sprite atlas coordinates and label material between the highlighted and
	// normal looks, then set_mesh_uv applies the new coordinates.
	The_2D_Tile_Sprite_MeshUV sprite = ((The_2D_Tile_Sprite_MeshUV)(this.Type_button_trans[num].GetComponent("The_2D_Tile_Sprite_MeshUV")));
	Transform textM = Type_button_trans[num].transform.Find("Sweep_pifeng_text");
	if(flag){
		sprite.SpriteX=280;
		sprite.SpriteY=95;
		textM.renderer.material = Common_param_function.get_rgb_text_color(108,46,17);
	}else{
		sprite.SpriteX=281;
		sprite.SpriteY=236;
		textM.renderer.material = Common_param_function.get_text_color("White_Gold_Text");
	}
	sprite.set_mesh_uv();
}

public void game_set_figure_select(int num)
{
	// selectData follows the chosen row of IteamArr.
	selectData = (DynamicObject)HxArray.getChildByIndex((Array)IteamArr,num);
	Transform select = this.transform.Find("Sweep_middle/Sweep_tag_select_bg");
	// -1 parks the highlight at y -10, away from any row.
	if(num == -1){
		Vector3 pos = select.transform.localPosition;
		pos.y = -10;
		select.transform.localPosition= pos;
	}else{
		Vector3 pos = select.transform.localPosition;
		// Row offset math: num 0 gives 0.04619526 and num 2 gives 1.92601526, matching the row y
		// values 0.93991*i+0.04619527 set in Create_AllItem.
		pos.y = ((num-1)*0.93991F)+0.98610526F;
		select.transform.localPosition= pos;
	}
}

public void set_gameobject_text_contents(string name_s ,string text_s,string color)
{
	TextMesh tag = null;
	tag = ((TextMesh)(((this.transform.Find(name_s).GetComponent(typeof(TextMesh)))))); 
	tag.text = text_s;
	// An empty color keeps the current material; any other string picks a material through
	// get_color_num.
	if(color != string.Empty)
		((MeshRenderer)(this.transform.Find(name_s).GetComponent(typeof(MeshRenderer)))).renderer.material = textMaterials[get_color_num(color)];
}

/// <summary>
/// Slots 0 to 3 map to "one" to "four"; any other number returns null, which concatenates as an
/// empty string.
/// </summary>
public string get_contents_name(int Num)
{
	string name = null;
	switch(Num){
		case 0:
			name = "one";
		break;
		case 1:
			name = "two";
		break;
		case 2:
			name = "three";
		break;
		case 3:
			name = "four";
		break;
	}
	return name;
}


public int get_color_num(string ColorString)
{
	// Unknown names map to 0, the same slot as "Green".
	int colorNum = 0;
	switch(ColorString){
		case "Green":
			colorNum = 0;
		break;
		case "Blue":
			colorNum = 1;
		break;
		case "Purple":
			colorNum = 2;
		break;
		case "Orange":
			colorNum = 3;
		break;
		case "Red":
			colorNum = 4;
		break;
	}
	
	return colorNum;
}


public void set_gameobject_show_hide(string name_s,bool flag_s)
{
	// Shown means y 0 and hidden means y -20, so any other y the object had is overwritten.
	Transform p = this.transform.Find(name_s);
	if(flag_s)
	{
		
		Vector3 pos = p.transform.localPosition;
		pos.y = 0;
		p.transform.localPosition= pos;
	}else{
		
		Vector3 pos = p.transform.localPosition;
		pos.y = -20;
		p.transform.localPosition= pos;
	}
}

public void pic_position_set(string url,DynamicObject p)
{
	// The icon's X and Y fields are used as sprite sheet coordinates on the target's
	// The_2D_Tile_Sprite_MeshUV.
	The_2D_Tile_Sprite_MeshUV scriptJs = (The_2D_Tile_Sprite_MeshUV)this.transform.Find(url).GetComponent("The_2D_Tile_Sprite_MeshUV");
	scriptJs.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(p,"X"));
	scriptJs.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(p,"Y"));
	scriptJs.set_mesh_uv();
}

public void set_progess(double cur_num,double total_num)
{
	// Clamps the ratio to at most 1; 30 of 100 gives 0.3, and a scale of 2.042714*0.3 = 0.6128142.
	if (cur_num >= total_num) cur_num = total_num;
	double progessNum = cur_num/total_num;
	// Posts the mask notification for the bar area before resizing it.
	NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","Sweep_progressBar_Area");
	Transform progessObj = this.transform.Find("Sweep_right/Sweep_progressBar_Area");
	Vector3 localScale = progessObj.transform.localScale;
	localScale.x = (float)(totalNums*progessNum);
	progessObj.transform.localScale = localScale;
}
public void  new_sweep_init(Notification ev)
{
	double IteamArrLength = 0;
	// Init carries a full payload with list, counters and cool time; category events carry the
	// list itself as EventParam.
	if(RuntimeServices.EqualityOperator(Reflect.field(ev.data,"EventThingsName"),"Init")){
		IteamArr = Reflect.field(Reflect.field(ev.data,"EventParam"),"SweepList");
		ManualNum = Reflect.field(Reflect.field(ev.data,"EventParam"),"manual");
		MaxManualNums = Reflect.field(Reflect.field(ev.data,"EventParam"),"maxManual");
		CoolTime = RuntimeServices.UnboxDouble(Reflect.field(Reflect.field(ev.data,"EventParam"),"coolTime"));
		IteamArrLength = HxArray.getLength((Array)IteamArr);
		set_manua_change();
		// Init builds a fresh pool with Create_AllItem, while category events reuse it through
		// Create_Item.
		Create_AllItem(IteamArr,IteamArrLength);
		// The scroller's end edge is the row count times the row height, so 5 rows give 0.93991*5
		// = 4.69955; its position is reset before the edge is set.
		Vector3 _v = new Vector3(0,(float)(0.93991F*IteamArrLength),0);
		Set_Drag_Init();
		Set_Drag_nums(_v);
	}else{
		IteamArr = Reflect.field(ev.data,"EventParam");
		IteamArrLength = HxArray.getLength((Array)IteamArr);
		Create_Item(IteamArr,IteamArrLength);
		Vector3 _v = new Vector3(0,(float)(0.93991F*IteamArrLength),0);
		Set_Drag_Init();
		Set_Drag_nums(_v);
	}
	if(IteamArrLength > 0)
	{
		right_contents_show((DynamicObject)HxArray.getChildByIndex((Array)IteamArr,0));
		game_set_figure_select(0);
	}else{
		game_set_figure_select(-1);
		set_right_contents_null();
	}
	// Posts the mask notification for the info area once the list is rebuilt.
	NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","sweep_Info_Show_Area");
}


public void new_contents_show(DynamicObject e,int num)
{
	
	// Fills a fixed middle slot the same way center_contents_show does, for a non-null item.
	if(e != null)
	{
		Transform item = (Transform)Instantiate(NewItem);
		string name = "Sweep_middle/Sweep_middle_"+get_contents_name(num);
		set_gameobject_show_hide(name,true);
		Transform p = this.transform.Find(name+"/Sweep_middle_Item_pic_tag");
		if(RuntimeServices.ToBool(Reflect.field(e,"sp")))
		{
			Vector3 pos = p.transform.localPosition;
			pos.z = 3;
			p.transform.localPosition= pos;
		}else{
			Vector3 pos = p.transform.localPosition;
			pos.z = -30;
			p.transform.localPosition= pos;
		}
		
		pic_position_set(name+"/Sweep_middle_item_pic",(DynamicObject)Reflect.field(e,"icon"));
		set_gameobject_text_contents(name+"/Sweep_ItemName_text",(string)Reflect.field(e,"itemName"),(string)Reflect.field(e,"nameColor"));
		set_gameobject_text_contents(name+"/Sweep_address_text",(string)Reflect.field(e,"address"),(string)Reflect.field(e,"addressColor"));
		set_gameobject_text_contents(name+"/Sweep_Exp_text",(string)Reflect.field(e,"exp"),string.Empty);
		set_gameobject_text_contents(name+"/Sweep_Level_text",(string)Reflect.field(e,"level"),string.Empty);
		set_gameobject_text_contents("Sweep_middle/Sweep_page_num_text",currentPage+"/"+pages,string.Empty);
	}
}
private void Set_Drag_nums(Vector3 _v)
{
	
	// Both drag helpers act on the Slip component of slipObj.
	Slip slipJS = (Slip)slipObj.GetComponent("Slip");
	slipJS.set_end_edge_pos_dis(_v);
}
public void Set_Drag_Init()
{
	
	Slip slipJS = (Slip)slipObj.GetComponent("Slip");
	slipJS.reset_page_pos();
}
public void Create_AllItem(object ev,double num)
{
	// The pool is rebuilt on every Init.
	AllItems = new ArrayList();
	for(int i=0;i<num;i++)
	{
		var dataitmes = HxArray.getChildByIndex((Array)ev,i);
		Transform myLight = null;
		Transform _m = this.transform.Find("Sweep_middle/"+"newItem"+i);
		// Reuses an existing row named "newItemN" if one exists, otherwise clones the prefab.
		myLight = _m != null ? _m: (Transform)Instantiate(NewItem);
		myLight.transform.parent = this.transform.Find("Sweep_middle").transform;
		Sweep_Item_Select selectJS = (Sweep_Item_Select)myLight.GetComponent("Sweep_Item_Select");
		selectJS.selectNum = i;
		Vector3 rowPos = myLight.localPosition;
		// Row i sits at y 0.93991*i+0.04619527, so i 3 gives 2.86592527; x is fixed and z is set
		// to 5.
		rowPos.y = 0.93991F*i+0.04619527F;
		myLight.localPosition = rowPos;
		rowPos = myLight.localPosition;
		rowPos.x = 21.58844F;
		myLight.localPosition = rowPos;
		rowPos = myLight.localPosition;
		rowPos.z = 5;
		myLight.localPosition = rowPos;
		// Naming the row "newItemN" is what lets the following Find calls and later rebuilds
		// locate it.
		myLight.name = "newItem"+i;
		string name = "Sweep_middle/"+"newItem"+i;
		Transform tag = this.transform.Find(name+"/Sweep_middle_Item_pic_tag");
		if(RuntimeServices.ToBool(Reflect.field(dataitmes,"sp")))
		{
			Vector3 tagPos = tag.transform.localPosition;
			tagPos.z = 3;
			tag.transform.localPosition = tagPos;
		}else{
			Vector3 tagPos = tag.transform.localPosition;
			tagPos.z = -30;
			tag.transform.localPosition= tagPos;
		}
		pic_position_set(name+"/Sweep_middle_item_pic",(DynamicObject)Reflect.field(dataitmes,"icon"));
		set_gameobject_text_contents(name+"/Sweep_ItemName_text",(string)Reflect.field(dataitmes,"itemName"),(string)Reflect.field(dataitmes,"nameColor"));
		set_gameobject_text_contents(name+"/Sweep_address_text",(string)Reflect.field(dataitmes,"address"),(string)Reflect.field(dataitmes,"addressColor"));
		set_gameobject_text_contents(name+"/Sweep_Exp_text",(string)Reflect.field(dataitmes,"exp"),string.Empty);
		set_gameobject_text_contents(name+"/Sweep_Level_text",(string)Reflect.field(dataitmes,"level"),string.Empty);
		set_gameobject_text_contents("Sweep_middle/Sweep_page_num_text",currentPage+"/"+pages,string.Empty);
		AllItems.Add(myLight);
	}
	// Rows left from a longer earlier list stay pooled but are pushed to z -50; with 8 existing
	// rows and 5 items, newItem5 to newItem7 are parked.
	for(int j = AllItems.Count; this.transform.Find("Sweep_middle/"+"newItem"+j) != null; j++)
	{
		Transform extra = this.transform.Find("Sweep_middle/"+"newItem"+j);
		Vector3 posExtra = extra.localPosition;
		posExtra.z = -50;
		extra.localPosition = posExtra;
		AllItems.Add(extra);
	}
}

public void Create_Item(object e,double num)
{
	
	int s = 0;
	// Walks the whole pool rather than the new list length, then sorts rows by index against num.
	for(; s< AllItems.Count; s++)
	{
		var dataitmes = HxArray.getChildByIndex((Array)e,s);
		string name = "Sweep_middle/"+"newItem"+s;
		Transform tag =  this.transform.Find(name+"/Sweep_middle_Item_pic_tag");
		if(RuntimeServices.ToBool(Reflect.field(dataitmes,"sp")))
		{
			Vector3 tagPos = tag.transform.localPosition;
			tagPos.z = 3;
			tag.transform.localPosition = tagPos;
		}else{
			Vector3 tagPos = tag.transform.localPosition;
			tagPos.z = -30;
			tag.transform.localPosition= tagPos;
		}
		// Texts are only refreshed when the entry has an icon; otherwise the row keeps its
		// previous contents.
		if(Reflect.field(dataitmes,"icon") != null)
		{
		pic_position_set(name+"/Sweep_middle_item_pic",(DynamicObject)Reflect.field(dataitmes,"icon"));
		set_gameobject_text_contents(name+"/Sweep_ItemName_text",(string)Reflect.field(dataitmes,"itemName"),(string)Reflect.field(dataitmes,"nameColor"));
		set_gameobject_text_contents(name+"/Sweep_address_text",(string)Reflect.field(dataitmes,"address"),(string)Reflect.field(dataitmes,"addressColor"));
		set_gameobject_text_contents(name+"/Sweep_Exp_text",(string)Reflect.field(dataitmes,"exp"),string.Empty);
		set_gameobject_text_contents(name+"/Sweep_Level_text",(string)Reflect.field(dataitmes,"level"),string.Empty);
		set_gameobject_text_contents("Sweep_middle/Sweep_page_num_text",currentPage+"/"+pages,string.Empty);
		}
		Transform item = AllItems[s] as Transform;
		Vector3 rowPos = item.localPosition;
		rowPos.y = 0.93991F*s+0.04619527F;
		item.localPosition = rowPos;
		rowPos = item.localPosition;
		rowPos.x = 21.58844F;
		item.localPosition = rowPos;
		rowPos = item.localPosition;
		rowPos.z = 5;
		item.localPosition = rowPos;
		Transform p = AllItems[s] as Transform;
		// Rows inside the new list end at z 0 and surplus rows at z -50, overriding the z 5 set
		// just above.
		if(s < num)
		{
			Vector3 listRowPos = p.transform.localPosition;
			listRowPos.z = 0;
			p.transform.localPosition = listRowPos;
		}else{
			Vector3 extraRowPos = p.transform.localPosition;
			extraRowPos.z = -50;
			p.transform.localPosition= extraRowPos;
		}
	}
	// Grows the pool when the list is longer; rows created here keep z 5, while reused rows inside
	// the list get z 0.
	if(num > AllItems.Count){
		for(int i = AllItems.Count;i<num;i++){
				var dataitmes = HxArray.getChildByIndex((Array)e,i);
				Transform myLight = (Transform)Instantiate(NewItem);
				myLight.transform.parent = this.transform.Find("Sweep_middle").transform;
				Sweep_Item_Select selectJS = (Sweep_Item_Select)myLight.GetComponent("Sweep_Item_Select");
				selectJS.selectNum = i;
				Vector3 rowPos = myLight.localPosition;
				rowPos.y = 0.93991F*i+0.04619527F;
				myLight.localPosition = rowPos;
				rowPos = myLight.localPosition;
				rowPos.x = 21.58844F;
				myLight.localPosition = rowPos;
				rowPos = myLight.localPosition;
				rowPos.z = 5;
				myLight.localPosition = rowPos;
				myLight.name = "newItem"+i;
				string name = "Sweep_middle/"+"newItem"+i;
				Transform tag = this.transform.Find(name+"/Sweep_middle_Item_pic_tag");
				if(RuntimeServices.ToBool(Reflect.field(dataitmes,"sp")))
				{
					Vector3 tagPos = tag.transform.localPosition;
					tagPos.z = 3;
					tag.transform.localPosition = tagPos;
				}else{
					Vector3 tagPos = tag.transform.localPosition;
					tagPos.z = -30;
					tag.transform.localPosition= tagPos;
				}
				pic_position_set(name+"/Sweep_middle_item_pic",(DynamicObject)Reflect.field(dataitmes,"icon"));
				set_gameobject_text_contents(name+"/Sweep_ItemName_text",(string)Reflect.field(dataitmes,"itemName"),(string)Reflect.field(dataitmes,"nameColor"));
				set_gameobject_text_contents(name+"/Sweep_address_text",(string)Reflect.field(dataitmes,"address"),(string)Reflect.field(dataitmes,"addressColor"));
				set_gameobject_text_contents(name+"/Sweep_Exp_text",(string)Reflect.field(dataitmes,"exp"),string.Empty);
				set_gameobject_text_contents(name+"/Sweep_Level_text",(string)Reflect.field(dataitmes,"level"),string.Empty);
				set_gameobject_text_contents("Sweep_middle/Sweep_page_num_text",currentPage+"/"+pages,string.Empty);
				AllItems.Add(myLight);
		}
	
	}
}
}
