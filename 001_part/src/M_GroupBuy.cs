/*
 * Runs the group-buy panel from notifications on the default center. on_HxGroupBuyInit fills the
 * top-five rank rows, the player's current and accumulated gold, a claim button styled by whether
 * gold is waiting, and a paged hero list. Hero items are pooled in AllHeroInfoList: each HeroInit
 * hides all of them and resets NowArrayIndex, then reuses them in order and builds new ones only
 * past the pool's end. Button clicks either post a Receive event or open an explain tip, which
 * commonTip_colse closes. M_Destroy destroys every pooled item.
 */
using System;
using UnityScript.Lang;
using haxe.lang;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

	[System.Serializable]
	public class M_GroupBuy : MonoBehaviour
	{
		public M_GroupBuy()
		{
			// EachPageShowNum is the number of heroes counted as one page when the page count is
			// worked out.
			EachPageShowNum = 8;
			CurrentPage = 1;
			AllHeroInfoList = new ArrayList();
		}
		
		public V_GroupBuy Viewer;
		
		public NotificationCenter Msger;
		
		int EachPageShowNum;
		
		int CurrentPage;
		
		ArrayList AllHeroInfoList;
		
		/// <summary>
		/// Next pool slot for create_item; destoryAllList resets it to 0 before each refill.
		/// </summary>
		int NowArrayIndex;
		
		C_CommonTip GroupExplain_C;
		
	public	virtual void  Start()
		{
			var self_ = this;
self_.init();
		}
		
	void  init()
		{
			NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGroupBuyInit");
			NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGroupBuyShowClose");
			NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGroupBuy_HeroExplain_Init");
			Msger.AddObserver(this, "commonTip_colse");
			
			NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
			Viewer.HashMap["GateBtn"].Button.AddObserver(this, "on_release");
			Viewer.HashMap["ExplainBtn"].Button.AddObserver(this, "on_release");
		}
		
	void  on_HxGroupBuyInit(Notification e)
		{
			var self_ = this;
DynamicObject av = null;
if (RuntimeServices.EqualityOperator(global::Reflect.field(e.data, "EventThingsName"), "RankInit"))
{
	object EventParam = global::Reflect.field(e.data, "EventParam");
	// Each rank row is found through get_index_name, which names indices 0 to 4 only.
	var rankArrLength = HxArray.getLength((global::Array)RuntimeServices.Coerce(EventParam, typeof(global::Array)));
	V_GroupBuy curObj = null;
	for (int i = 0; i < rankArrLength; i++)
	{
		av = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((global::Array)RuntimeServices.Coerce(EventParam, typeof(global::Array)), i), typeof(DynamicObject));
		curObj = (V_GroupBuy)Viewer.HashMap[self_.get_index_name(i)].View;
		curObj.HashMap["Rank"].text.text = (i + 1).ToString();
		curObj.HashMap["Name"].text.text = (string)(global::Reflect.field(av, "Name"));
		curObj.HashMap["Reward"].text.text = (global::Reflect.field(av, "Reward")).ToString();
	}													
}
else if (RuntimeServices.EqualityOperator(global::Reflect.field(e.data, "EventThingsName"), "PlayerInit"))
{
	DynamicObject playerData = (DynamicObject) (global::Reflect.field(e.data, "EventParam"));
	int CurGold = RuntimeServices.UnboxInt32(global::Reflect.field(playerData, "CurGold"));
	int AllGold = RuntimeServices.UnboxInt32(global::Reflect.field(playerData, "AccGold"));
	Viewer.HashMap["CurGold"].text.text = (string.Empty + (CurGold));
	Viewer.HashMap["AllGold"].text.text = (string.Empty + (AllGold));
	The_2D_Tile_Sprite_MeshUV tempScript_P = (The_2D_Tile_Sprite_MeshUV)Viewer.HashMap["GateBtn"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
	// Any positive CurGold shows one sprite with dark text; zero or less shows another sprite with
	// light grey text.
	if (CurGold > 0)
	{
		tempScript_P.SpriteX = 835;
		tempScript_P.SpriteY = 212;
		Viewer.HashMap["GateBtn"].text.text = ColorFont.getColorText("#933b01","领 取");
	}
	else
	{
		tempScript_P.SpriteX = 835;
		tempScript_P.SpriteY = 283;
		Viewer.HashMap["GateBtn"].text.text = ColorFont.getColorText("#e5e5e5","领 取");
	}
	tempScript_P.set_mesh_uv();
}
else if (RuntimeServices.EqualityOperator(global::Reflect.field(e.data, "EventThingsName"), "HeroInit"))
{
	object HeroList = global::Reflect.field(global::Reflect.field(e.data, "EventParam"), "HeroList");
	// Kept as float so the page division below is not truncated.
	float HeroListLength = HxArray.getLength((global::Array)RuntimeServices.Coerce(HeroList, typeof(global::Array)));
	
	CurrentPage = RuntimeServices.UnboxInt32(global::Reflect.field(global::Reflect.field(e.data, "EventParam"), "CurPage"));
	
	self_.destoryAllList();//开始创建并更新列表数据，但是每次列表更新开始之前都要隐藏之前的数据
	
	for (int i = 0; i < HeroListLength; i++)
	{
		StartCoroutine(self_.create_item(i,HeroList));
	}
	
	// The float division is rounded up: 17 heroes give 17 / 8 = 2.125, so 3 pages, while 16 give
	// exactly 2.
	int TotalPage = (int) Mathf.Ceil(HeroListLength / EachPageShowNum);
	float page_x = 4.66f;
	Viewer.Page_drag.init_page_info(TotalPage,CurrentPage,page_x);
	
	NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open","GroupBug_Right_List_Show_Area");
}

		}
		
		
	public	virtual void  M_Destroy()
		{
			for(int i=0;i<AllHeroInfoList.Count;i++)
			{
				var EachItem= (C_GroupBuy_Item)AllHeroInfoList[i];
				EachItem.Destroy();//可销毁，不仅仅是修改
			}
			AllHeroInfoList.Clear();
		}
		
	/// <summary>
	/// Has no yield, so the body runs at the call itself and items are filled in loop order.
	/// StartCoroutine only receives an empty enumerator.
	/// </summary>
	IEnumerator  create_item(int i,object heroInfo)
		{
			var self_ = this;
		
		C_GroupBuy_Item EachItem = null;
		
		// Reuses a pooled item and shows it again.
		if(NowArrayIndex < AllHeroInfoList.Count)
		{
			EachItem=(C_GroupBuy_Item)AllHeroInfoList[NowArrayIndex];
			EachItem.Set_infoData(i,Viewer.Page_drag_Obj,heroInfo);
			EachItem.SetViewerActive(true);
		}
		else
		{
			// The pool is used up, so a new item is built; it stays in the pool for later refills.
			EachItem=new C_GroupBuy_Item();
			EachItem.Build(Msger,Viewer.Item_PartentObj);
			EachItem.Set_infoData(i,Viewer.Page_drag_Obj,heroInfo);
			AllHeroInfoList.Add(EachItem);
		}
		NowArrayIndex++;
		
		return UnityRuntimeServices.EmptyEnumerator;
		}
		
		
	/// <summary>
	/// Only hides items; they stay in AllHeroInfoList for reuse.
	/// </summary>
	void  destoryAllList()
		{
			for(int i=0;i<AllHeroInfoList.Count;i++)
			{
				var EachItem= (C_GroupBuy_Item)AllHeroInfoList[i];
				EachItem.SetViewerActive(false);
			}
			
			NowArrayIndex = 0;
		}
		
	public	virtual void  on_HxGroupBuyShowClose(Notification e)
		{
			var self_ = this;
switch ((string)(global::Reflect.field(e.data, "EventThingsName"))) {
	case "Show": 
		ClickLayer.NowClickLayer = 1;
		Viewer.animation.Play("Windows_Show");
		break;
	case "Hide": 
		// Hide does not hide the view here; it asks for the controller to be destroyed, passing
		// null.
		NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", null);
		break;
}

		}
		
	string  get_index_name(int Num)
		{
			var self_ = this;
string indexStr = null;
switch (Num) {
	case 0: 
		indexStr = "RankOne";
		break;
	case 1: 
		indexStr = "RankTwo";
		break;
	case 2: 
		indexStr = "RankThree";
		break;
	case 3: 
		indexStr = "RankFour";
		break;
	case 4: 
		indexStr = "RankFive";
		break;
	default: 
		break;
}
return indexStr;
		}
		
	void  on_release(Notification e)
		{
			var self_ = this;
// Buttons are told apart by GameObject name, so renaming them breaks these branches.
var tmp_name = ((e.data as GameObject)).name;
if (tmp_name == "GroupBuy_Button_Receive")
{
	self_.sendData("Receive", null);
}
else if(tmp_name == "GroupBuy_Explain_Button")
{
	// The click layer is 2 while the tip is open; commonTip_colse returns it to 1.
	ClickLayer.NowClickLayer = 2;
	GroupExplain_C = new C_CommonTip();
	GroupExplain_C.Build(Msger,"V_GroupBuyExplain",5);
}

		}
		
	/// <summary>
	/// Expects GroupExplain_C to have been set by opening the explain tip first.
	/// </summary>
	void  commonTip_colse(Notification e)
		{
			ClickLayer.NowClickLayer = 1;
			GroupExplain_C.Destroy();
		}
		
	/// <summary>
	/// Posts the click envelope tagged GroupBuy and UIGroupBuy as main_on_event.
	/// </summary>
	void  sendData(string EventThingsName, object EventParam)
		{
			var self_ = this;
DynamicObject data = new DynamicObject();
global::Reflect.setField(data, "EventType", "click");
global::Reflect.setField(data, "EventNode", "GroupBuy");
global::Reflect.setField(data, "EventFrom", "UIGroupBuy");
global::Reflect.setField(data, "EventThingsName", EventThingsName);
global::Reflect.setField(data, "EventParam", EventParam);
NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", data);
		}
	}
