/*
 * Builds and drives one hero card in a paged group-buy grid. create_item takes entry i from the
 * hero array and sets the head sprite, name, price and grade. It chooses the button state from
 * BuyStatus, places the card by index, and subscribes to the PageDrag so that CurrentPage follows
 * the visible page. The buy button either opens the purchase tip or posts an "Active" event, and
 * the head opens the detail panel. Each panel controller is built on first click, reused on later
 * clicks, and destroyed in M_Destroy.
 */
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class M_GroupBuy_Item : MonoBehaviour {
	public V_GroupBuy_Item Viewer;
	public NotificationCenter Msger;
	
	private string ButtonName;
	private string SampleId;
	
	/// <summary>
	/// Grid steps used by create_item: rowSpacing moves a card along x from one column to the next,
	/// and lineSpacing moves it along y from one row to the next within a page.
	/// </summary>
	private float rowSpacing = 0.3f;
	private float lineSpacing = 0.022f;
	
	/// <summary>
	/// row is the number of cards per row; with EachPageShowNum at 8, each page holds two rows.
	/// </summary>
	private int row = 4;
	private int line = 2;
	
	private int EachPageShowNum = 8;
	
	/// <summary>
	/// EachPageDis is the y offset added for each full page of cards. CurrentPage starts at 1 and
	/// is then overwritten by PageDrag notifications.
	/// </summary>
	private float EachPageDis = 0.0604f;
	private int CurrentPage = 1;
	
	/// <summary>
	/// Set by create_item and passed to both panels on click; a click before create_item would pass
	/// null.
	/// </summary>
	private DynamicObject ItemInfo=null;
	
	private C_GroupBuy_HeroExplain _HeroInfo_C;

	private C_GroupBuyHeroTip _HeroBuyTip_C;
	
	public virtual void Start() {
		init();
	}
	
	private void init() {
		Viewer.GroupBuyItem_Head_Btn.AddObserver(this,"on_button_click");
		Viewer.GroupBuyItem_Button_Buy_Btn.AddObserver(this,"on_button_click");
	}
	
	/// <summary>
	/// PageDrag sends the page number as a string, so it is parsed back to an int here.
	/// </summary>
	private void on_drag_over_page_change(Notification e){
		string str = (string)e.data;
		CurrentPage = UnityScript.Lang.UnityBuiltins.parseInt(str);
	}
	
	/// <summary>
	/// heroInfo must be an Array of DynamicObject hero records; i selects both the record and the
	/// card's grid slot.
	/// </summary>
	public virtual void create_item(int i,GameObject drag_back_obj,object heroInfo) {
		
		The_2D_Tile_Sprite_MeshUV sp = null;
		
		PageDrag pageDrag = (PageDrag)drag_back_obj.GetComponent("PageDrag");
		pageDrag.AddObserver(this,"on_drag_over_page_change");
		
		
		ItemInfo = (DynamicObject)HxArray.getChildByIndex((Array)heroInfo,i);
		
		SampleId = (string)Reflect.field(ItemInfo, "SampleId");
		
				
		sp = (The_2D_Tile_Sprite_MeshUV)Viewer.GroupBuyItem_Head.GetComponent("The_2D_Tile_Sprite_MeshUV");
		sp.SpriteX = (float)Reflect.field(Reflect.field(ItemInfo,"HeadPoint"), "X");	
		sp.SpriteY = (float)Reflect.field(Reflect.field(ItemInfo,"HeadPoint"), "Y");	
		
		sp.set_mesh_uv();
		
		ButtonMove b_move = (ButtonMove)Viewer.GroupBuyItem_Head.GetComponent("ButtonMove");
		b_move.set_drag_back(drag_back_obj);
		
		Viewer.GroupBuyItem_name_text.text = ColorFont.getColorTextByQuality((string)Reflect.field(ItemInfo,"Quality"),(string)Reflect.field(ItemInfo,"HeroName"));
		Viewer.GroupBuyItem_Text_Price.text = Reflect.field(ItemInfo,"GesteBuy").ToString();
		
		// sp is reused here for the buy icon. The status branches below may set its SpriteX, and
		// the set_mesh_uv call further down applies it.
		sp = (The_2D_Tile_Sprite_MeshUV)Viewer.GroupBuyItem_BuyIco.GetComponent("The_2D_Tile_Sprite_MeshUV");
	
		int status = (int)Reflect.field(ItemInfo,"BuyStatus");
		
		UtilTools.get_Materials_Grade(Viewer.GroupBuyItem_Hero_Score,(string)Reflect.field(ItemInfo,"Quality"));

		Viewer.GroupBuyItem_Text_BuyTf.text = ColorFont.getColorText("#317800", "购 买");
		
		// Hidden elements are moved to y 10000 instead of being deactivated. Statuses 1 and 4 hide
		// the buy button and show the icon, with SpriteX 813 or 692, and 4 also brings the lock
		// button to y 0. Status 0 shows the button with the activate label and sets ButtonName to
		// "Active". Status 2 shows it with the buy label. Any other value leaves ButtonName and
		// the positions as they were.
		if(status == 1){  //已购买
			ButtonName = "Buy";
			set_local_y(Viewer.GroupBuyItem_Button_Buy.transform, 10000);
			set_local_y(Viewer.GroupBuyItem_BuyIco.transform, 0.9804313f);
			set_local_y(Viewer.GroupBuyItem_Button_Lock.transform, 10000);
			
			sp.SpriteX = 813;
		}else if (status == 0){ //没解锁
			ButtonName = "Active";
			set_local_y(Viewer.GroupBuyItem_Button_Buy.transform, 2.22556f);
			set_local_y(Viewer.GroupBuyItem_BuyIco.transform, 10000);
			set_local_y(Viewer.GroupBuyItem_Button_Lock.transform, 10000);
			
			Viewer.GroupBuyItem_Text_BuyTf.text = ColorFont.getColorText("#317800", "激 活");
		}else if (status == 4){
			ButtonName = "Buy";
			set_local_y(Viewer.GroupBuyItem_Button_Buy.transform, 10000);
			set_local_y(Viewer.GroupBuyItem_BuyIco.transform, 0.9804313f);
			set_local_y(Viewer.GroupBuyItem_Button_Lock.transform, 0);
			
			sp.SpriteX = 692;
		}else if (status == 2){ //激活了还没买
			ButtonName = "Buy";
			set_local_y(Viewer.GroupBuyItem_Button_Buy.transform, 2.22556f);
			set_local_y(Viewer.GroupBuyItem_BuyIco.transform, 10000);
			set_local_y(Viewer.GroupBuyItem_Button_Lock.transform, 10000);
			
			Viewer.GroupBuyItem_Text_BuyTf.text = ColorFont.getColorText("#317800", "购 买");
		}
		
		ButtonMove c_move = (ButtonMove)Viewer.GroupBuyItem_Button_Buy.GetComponent("ButtonMove");
		c_move.set_drag_back(drag_back_obj);
		
		// Applies whatever SpriteX the branch chose. For statuses 0 and 2 the icon keeps its
		// previous SpriteX, but it sits at y 10000.
		sp.set_mesh_uv();
		
		// Integer division splits i into page, row and column. For i = 13: 13%8 = 5, and column
		// 5%4 = 1 gives x = -0.12 + 0.3 = 0.18. Page 13/8 = 1 and row 5/4 = 1 give y = -0.009 +
		// 0.0604 + 0.022 = 0.0734. z is forced to 0.
		Vector3 item_pos = Viewer.transform.localPosition;
		item_pos.x = -0.12f + (i%EachPageShowNum)%row * rowSpacing;
		Viewer.transform.localPosition = item_pos;
		item_pos = Viewer.transform.localPosition;
		item_pos.y = -0.009f + (i/EachPageShowNum) * EachPageDis + (i%EachPageShowNum)/row * lineSpacing;
		Viewer.transform.localPosition = item_pos;
		item_pos = Viewer.transform.localPosition;
		item_pos.z = 0;
		Viewer.transform.localPosition = item_pos;
	}
	
	private void set_local_y(Transform target, float y) {
		Vector3 pos = target.localPosition;
		pos.y = y;
		target.localPosition = pos;
	}
	
	/// <summary>
	/// ButtonName, set by the last create_item, decides what the buy button does.
	/// </summary>
	private void on_button_click(Notification e) {
		string button_name = (e.data as GameObject).name;
		if (button_name == "GroupBuyItem_Button_Buy") {
			if (ButtonName == "Buy") {
				// The tip controller is built only on the first click; later clicks refill the
				// same one with the current page and item.
				if(_HeroBuyTip_C != null){
					_HeroBuyTip_C.SetTipContent(CurrentPage,ItemInfo);
				}else{
					_HeroBuyTip_C = new C_GroupBuyHeroTip();
					_HeroBuyTip_C.Build();
					_HeroBuyTip_C.SetTipContent(CurrentPage,ItemInfo);
				}
			}else if(ButtonName == "Active"){
								
				DynamicObject action = new DynamicObject();
				Reflect.setField( action, "SampleId", SampleId);
				Reflect.setField( action, "CurPage", CurrentPage);
				
				// Activation is posted at once without a confirmation tip, carrying SampleId and
				// CurrentPage.
				sendData("Active",action);
			}
		}else if (button_name == "GroupBuyItem_Head") {
			if(_HeroInfo_C != null){
				_HeroInfo_C.SetInfoData(ItemInfo);
			}else{
				_HeroInfo_C = new C_GroupBuy_HeroExplain();
				_HeroInfo_C.Build();
				_HeroInfo_C.SetInfoData(ItemInfo);
			}
		}
	}
	
	
	/// <summary>
	/// Destroys only the panel controllers that were actually built by a click.
	/// </summary>
	public virtual void M_Destroy() {
		if(_HeroInfo_C != null)
			_HeroInfo_C.Destroy();
		if(_HeroBuyTip_C != null)
			_HeroBuyTip_C.Destroy();
	}
	
	
	/// <summary>
	/// Wraps the name and parameter in the GroupBuy click envelope and posts it as main_on_event on
	/// the default center.
	/// </summary>
	private void sendData(string EventThingsName,object EventParam){
		DynamicObject action = new DynamicObject();
		
		Reflect.setField(action,"EventType","click");
		Reflect.setField(action,"EventNode","GroupBuy");
		Reflect.setField(action,"EventFrom","UIGroupBuy");
		
		Reflect.setField(action,"EventThingsName",EventThingsName);
		Reflect.setField(action,"EventParam",EventParam);

		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",action);
	}
}
