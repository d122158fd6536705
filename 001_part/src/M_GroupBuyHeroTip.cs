/*
 * Shows a purchase confirmation tip for one hero and, when Confirm is pressed, posts a "Buy"
 * event. on_HeroItemInfo fills the tip from a dynamic hero record, keeps its SampleId and page
 * index, raises ClickLayer to 2 and plays the show animation. on_release later reads those two
 * kept fields, so on_HeroItemInfo must have run for the hero being bought before Confirm is
 * pressed. Both buttons feed one handler, which tells them apart by GameObject name.
 */
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class M_GroupBuyHeroTip : MonoBehaviour {
	public V_GroupBuyHeroTip Viewer;
	public NotificationCenter Msger;
	private string SampleId;
	private int CurPage = 0;
	
	public virtual void Start() {
		init();
	}
	
	private void init() {
		Viewer.CommonTip_cannel_btn.AddObserver(this, "on_release");
		Viewer.GroupBuyHero_Button_Confirm.AddObserver(this, "on_release");
	}

	/// <summary>
	/// index is stored as CurPage only so that the posted Buy event can report which page the
	/// purchase came from.
	/// </summary>
	public virtual void on_HeroItemInfo(int index, object HeroItemInfo) {
		CurPage = index;
		SampleId = (string)Reflect.field(HeroItemInfo, "SampleId");
		
		// The balance is read once, when the tip opens; the text is not refreshed while the tip
		// stays open.
		string gold = HxRoleUser.instance().getgold().ToString();
		
		// HeadPoint holds the sprite's X and Y, and set_mesh_uv must follow both assignments for
		// the head mesh to show them.
		Viewer.GroupBuyHero_HeroHead.SpriteX = (float)Reflect.field(Reflect.field(HeroItemInfo, "HeadPoint"), "X");	
		Viewer.GroupBuyHero_HeroHead.SpriteY = (float)Reflect.field(Reflect.field(HeroItemInfo, "HeadPoint"), "Y");
		
		Viewer.GroupBuyHero_HeroHead.set_mesh_uv();
		
		string Cost = Reflect.field(HeroItemInfo, "GesteBuy").ToString();
		string HeroName = Reflect.field(HeroItemInfo, "HeroName").ToString();
		
		// The same markup string is assigned to Text and also passed to change_text, so an edit to
		// one must be made to the other.
		Viewer.GroupBuyHero_Content.Text = "<s:0.042><c:ffffff>您需要<c:ffff00>"+ Cost +"钻石<c:ffffff>才能将[<c:00ff00>"+HeroName+"<c:ffffff>]纳入麾下<n>你当前拥有钻石：<c:ffff00>"+gold+"钻石";
		Viewer.GroupBuyHero_Content.change_text(
			"<s:0.042><c:ffffff>您需要<c:ffff00>"+ Cost +"钻石<c:ffffff>才能将[<c:00ff00>"+HeroName+"<c:ffffff>]纳入麾下<n>你当前拥有钻石：<c:ffff00>"+gold+"钻石"
		); 
		// Raised to 2 while the tip is open; common_deal sets it back to 1 on either button.
		ClickLayer.NowClickLayer = 2;
		Viewer.CommonTip_bg.animation.Play("Windows_Show");
	}
	
	private void on_release(Notification e) {
		string button_name = (e.data as GameObject).name;
		if (button_name == "GroupBuyHero_Button_Cancel") {
			common_deal();
		}else if (button_name == "GroupBuyHero_Button_Confirm") {
			common_deal();
			// action carries the SampleId and CurPage stored by the most recent on_HeroItemInfo
			// call.
			DynamicObject action = new DynamicObject();
			
			Reflect.setField(action, "SampleId", SampleId);
			Reflect.setField(action, "CurPage", CurPage);
		
			DynamicObject readyNotify = new DynamicObject();
			
			Reflect.setField(readyNotify, "EventType", "click");
			Reflect.setField(readyNotify, "EventNode", "GroupBuy");
			Reflect.setField(readyNotify, "EventFrom", "UIGroupBuy");
			
			Reflect.setField(readyNotify, "EventThingsName", "Buy");
			Reflect.setField(readyNotify, "EventParam", action);
			
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",readyNotify);
			
		}
	}
	/// <summary>
	/// Shared close path for Cancel and Confirm: sets ClickLayer to 1 and plays Windows_Hide, so
	/// both buttons leave the same state.
	/// </summary>
	private void common_deal() {
		ClickLayer.NowClickLayer = 1;
		Viewer.CommonTip_bg.animation.Play("Windows_Hide");
	}
}
