/*
 * Drives the bag pop-up for combining and using items. It listens on the shared
 * NotificationCenter, fills one of three panels (pill combine, prop combine, use) from a dynamic
 * event object, and turns button clicks into requests. Panels are hidden by pushing them to world
 * z=-1100 and shown by setting their local z to 0 or 10. Two counter pairs hold the chosen amount:
 * nums/maxNum for combining and use_Num/use_MaxNum for using, and the fill methods reset them from
 * the event before the buttons adjust them. Close, combine and use clicks are wrapped by
 * sendMessage in a common envelope and posted as main_on_event.
 */
using UnityEngine;
using System;

[Serializable()]
	
public class M_BagGoodsCombine : MonoBehaviour
{
	/// <summary>
	/// Holds the panel transforms, buttons, number texts and sprite widgets that every method here
	/// reads or moves.
	/// </summary>
	public V_BagGoodsCombine Viewer;
	/// <summary>
	/// Used only to announce CreateCombinePopDone and bagCombinePopHide; all other traffic goes
	/// through NotificationCenter.DefaultCenter().
	/// </summary>
	public NotificationCenter Msger;
	
	/// <summary>
	/// Copied from the event's Index by each fill method and echoed back unchanged in every Combine
	/// and Use request.
	/// </summary>
	int indexNum;
	
	/// <summary>
	/// Use amount and its upper bound, shared by the pill panel's bottom counter and the use panel.
	/// </summary>
	int use_MaxNum;
	int use_Num;
	
	/// <summary>
	/// Combine amount and its upper bound, shared by the pill panel's top counter and the prop
	/// panel, so whichever panel was filled last sets the range.
	/// </summary>
	int nums;
	int maxNum;
	
	/// <summary>
	/// Both ids are read from ItemId.Id; the pill fill sets both, the prop fill only
	/// Combine_ID_Num, the use fill only Use_ID_Num.
	/// </summary>
	string Combine_ID_Num;
	string Use_ID_Num;
	
	/// <summary>
	/// Five Y rows of the level-tag sheet, read by type_tag for levels 1 to 5 and reused for 6 to
	/// 10.
	/// </summary>
	[NonSerialized]
	static int[] arry_float={279,302,325,346,368};
	
	public void Start() {
		AddEventListeners ();
		
	}
	public void Hide(){//先隐藏 
		// Hiding moves the world position, while the show paths set localPosition, so the hidden z
		// of -1100 is in world space.
		Viewer.AllPopCommonObj.position =new Vector3(Viewer.AllPopCommonObj.position.x,Viewer.AllPopCommonObj.position.y,-1100);
		Viewer.UseGoodsPop.position =new Vector3(Viewer.UseGoodsPop.position.x,Viewer.UseGoodsPop.position.y,-1100);
		Viewer.PillCombinePop.position =new Vector3(Viewer.PillCombinePop.position.x,Viewer.PillCombinePop.position.y,-1100);
		Viewer.StuffCombinePop.position =new Vector3(Viewer.StuffCombinePop.position.x,Viewer.StuffCombinePop.position.y,-1100);
	}		
	public void AddEventListeners ()
	{
		// Each string given here is also the name of the handler method in this class.
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxBagPopFrameShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxBagPopFrameContentInit");
		
		// Readiness is announced only after the two default-center observers above are in place.
		Msger.PostNotification(this,"CreateCombinePopDone");
		// Every button routes to on_release, which tells them apart by comparing e.data with each
		// button's gameObject.
		Viewer.HideBtn.AddObserver(this,"on_release");
		Viewer.PillCombineBottomPlusBtn.AddObserver(this,"on_release");
		Viewer.PillCombineBottomPlusUpBtn.AddObserver(this,"on_release");
		Viewer.PillCombineBottomReduseBtn.AddObserver(this,"on_release");
		
		Viewer.PillCombineTopPlusUpBtn.AddObserver(this,"on_release");
		Viewer.PillCombineTopPlusBtn.AddObserver(this,"on_release");
		Viewer.PillCombineTopReduseBtn.AddObserver(this,"on_release");
		Viewer.PillCombineTopCombineBtn.AddObserver(this,"on_release");
		
		Viewer.PillCombineBottomUseBtn.AddObserver(this,"on_release");
		Viewer.PropCombinePlusBtn.AddObserver(this,"on_release");
		Viewer.PropCombinePlusUpBtn.AddObserver(this,"on_release");
		Viewer.PropCombineReduseBtn.AddObserver(this,"on_release");
		
		Viewer.PropCombineBtn.AddObserver(this,"on_release");
		Viewer.UseItemPlusBtn.AddObserver(this,"on_release");
		Viewer.UseItemPlusUpBtn.AddObserver(this,"on_release");
		Viewer.UseItemReduseBtn.AddObserver(this,"on_release");
		
		Viewer.Usebtn.AddObserver(this,"on_release");		
	}
	void on_HxBagPopFrameShowClose(Notification e){
		object _thingsName=Reflect.field(e.data,"EventThingsName");
		// Show sets click layer 2 and brings only the common frame forward; the individual panels
		// stay hidden until content init. Any other EventThingsName than Show or Hide changes
		// nothing.
		if(object.Equals(_thingsName,"Show")){
			ClickLayer.NowClickLayer=2;
			Viewer.AllPopCommonObj.localPosition=new Vector3(Viewer.AllPopCommonObj.localPosition.x,Viewer.AllPopCommonObj.localPosition.y,0);
		}else if(object.Equals(_thingsName,"Hide")){
			ClickLayer.NowClickLayer=1;
			Hide();
		}
	}
	void on_release(Notification e){
		// Only the combine and use branches allocate a payload; the counter branches just update
		// fields and text.
		haxe.lang.DynamicObject _S_Object = null;
		if(Viewer.HideBtn.gameObject==e.data){
			// Close sends its envelope with a null param and then notifies Msger listeners; it
			// does not call Hide() itself.
			sendMessage(null,"UIBagpopPropCombineShowHide","Hide");
			Msger.PostNotification(this,"bagCombinePopHide",null);
		}
		else if(Viewer.PillCombineBottomPlusBtn.gameObject==e.data){
			use_Num++;
			// Clamp after the increment: with use_MaxNum 5, use_Num 5 becomes 6 and is set back to
			// 5; with use_MaxNum 0 it goes 0, 1, back to 0.
			if(use_MaxNum<=use_Num)use_Num=use_MaxNum;
			Viewer.PillCombineBottomNumText.text=ColorFont.getColorText("#ffffff",use_Num+string.Empty);
		}else if(Viewer.PillCombineBottomPlusUpBtn.gameObject==e.data){
			use_Num=use_MaxNum;
			Viewer.PillCombineBottomNumText.text=ColorFont.getColorText("#ffffff",use_MaxNum+string.Empty);
		}else if(Viewer.PillCombineBottomReduseBtn.gameObject==e.data){
			use_Num--;
			// Floor after the decrement: with use_MaxNum 3, use_Num 1 becomes 0 and is raised to
			// 1; with use_MaxNum 0, 0 becomes -1 and is raised to 0.
			if(use_Num<=1 && use_MaxNum>0) use_Num=1;
			else if(use_Num<1 && use_MaxNum<1)  use_Num=0;			
			Viewer.PillCombineBottomNumText.text=ColorFont.getColorText("#ffffff",use_Num+string.Empty);
		}
		else if(Viewer.PillCombineTopPlusBtn.gameObject==e.data){
			nums++;
			// Same clamp and floor rules as the use counter, applied to the shared nums/maxNum.
			if(maxNum<=nums)nums=maxNum;
			Viewer.PillCombineTopNumText.text=ColorFont.getColorText("#ffffff",nums+string.Empty);
		}else if(Viewer.PillCombineTopPlusUpBtn.gameObject==e.data){
			nums=maxNum;
			Viewer.PillCombineTopNumText.text=ColorFont.getColorText("#ffffff",nums+string.Empty);
		}else if(Viewer.PillCombineTopReduseBtn.gameObject==e.data){
			nums--;
			if(nums<=1 && maxNum>0) nums=1;
			else if(nums<1 && maxNum<1)  nums=0;			
			Viewer.PillCombineTopNumText.text=ColorFont.getColorText("#ffffff",nums+string.Empty);
		}else if(Viewer.PillCombineTopCombineBtn.gameObject==e.data){
			// nums is sent as it stands, so it can be 0 when maxNum is 0.
			_S_Object=new haxe.lang.DynamicObject();
			Reflect.setField(_S_Object,"ItemId",Combine_ID_Num);
			Reflect.setField(_S_Object,"Nums",nums);
			
			Reflect.setField(_S_Object,"Index",indexNum);
			sendMessage(_S_Object,"UIBagCombine","Combine");
		}else if(Viewer.PillCombineBottomUseBtn.gameObject==e.data){
			// Use requests key the item as Id, while combine requests use ItemId.
			_S_Object=new haxe.lang.DynamicObject();
			Reflect.setField(_S_Object,"Id",Use_ID_Num);
			Reflect.setField(_S_Object,"Nums",use_Num);
			Reflect.setField(_S_Object,"Index",indexNum);
			sendMessage(_S_Object,"UIUse","Use");
		}
		else if(Viewer.PropCombinePlusBtn.gameObject==e.data){
			// The prop counter repeats the pill top counter's rules on the same nums/maxNum
			// fields.
			nums++;
			if(maxNum<=nums)nums=maxNum;
			Viewer.PropCombineNumText.text=ColorFont.getColorText("#ffffff",nums+string.Empty);
		}else if(Viewer.PropCombinePlusUpBtn.gameObject==e.data){
			nums=maxNum;
			Viewer.PropCombineNumText.text=ColorFont.getColorText("#ffffff",nums+string.Empty);
		}else if(Viewer.PropCombineReduseBtn.gameObject==e.data){
			nums--;
			if(nums<=1 && maxNum>0) nums=1;
			else if(nums<1 && maxNum<1)  nums=0;			
			Viewer.PropCombineNumText.text=ColorFont.getColorText("#ffffff",nums+string.Empty);
		}else if(Viewer.PropCombineBtn.gameObject==e.data){
			// Same payload and target as the pill panel's combine button.
			_S_Object=new haxe.lang.DynamicObject();
			Reflect.setField(_S_Object,"ItemId",Combine_ID_Num);
			Reflect.setField(_S_Object,"Nums",nums);
			
			Reflect.setField(_S_Object,"Index",indexNum);
			sendMessage(_S_Object,"UIBagCombine","Combine");
		}
		else if(Viewer.UseItemPlusBtn.gameObject==e.data){
			// Mirrors the pill panel's bottom counter on use_Num/use_MaxNum, only writing to the
			// use panel's text.
			use_Num++;
			if(use_MaxNum<=use_Num)use_Num=use_MaxNum;
			Viewer.UseItemNumText.text=ColorFont.getColorText("#ffffff",use_Num+string.Empty);
		}else if(Viewer.UseItemPlusUpBtn.gameObject==e.data){
			use_Num=use_MaxNum;
			Viewer.UseItemNumText.text=ColorFont.getColorText("#ffffff",use_Num+string.Empty);
		}else if(Viewer.UseItemReduseBtn.gameObject==e.data){
			use_Num--;
			if(use_Num<=1 && use_MaxNum>0) use_Num=1;
			else if(use_Num<1 && use_MaxNum<1)  use_Num=0;			
			Viewer.UseItemNumText.text=ColorFont.getColorText("#ffffff",use_Num+string.Empty);
		}else if(Viewer.Usebtn.gameObject==e.data){
			_S_Object=new haxe.lang.DynamicObject();
			Reflect.setField(_S_Object,"Id",Use_ID_Num);
			Reflect.setField(_S_Object,"Nums",use_Num);
			Reflect.setField(_S_Object,"Index",indexNum);
			sendMessage(_S_Object,"UIUse","Use");
		}		
	}
	void on_HxBagPopFrameContentInit(Notification e){
		// A Type outside Pill, Prop and Use leaves every panel where it is.
		haxe.lang.DynamicObject _event=Reflect.field(e.data,"EventParam") as haxe.lang.DynamicObject;
		object _type=Reflect.field(_event,"Type");
		if(object.Equals(_type,"Pill")){
			// The panel is filled before it is brought to z=10, so it appears with the new
			// content.
			setPillInfoShow(_event);
			
			Viewer.PillCombinePop.localPosition=new Vector3(Viewer.PillCombinePop.localPosition.x,Viewer.PillCombinePop.localPosition.y,10);
		}else if(object.Equals(_type,"Prop")){
			setPropInfoShow(_event);
			Viewer.StuffCombinePop.localPosition=new Vector3(Viewer.StuffCombinePop.localPosition.x,Viewer.StuffCombinePop.localPosition.y,10);
		}else if(object.Equals(_type,"Use")){
			setUseInfoShow(_event);
			Viewer.UseGoodsPop.localPosition=new Vector3(Viewer.UseGoodsPop.localPosition.x,Viewer.UseGoodsPop.localPosition.y,10);
		}
	}
	void setUseInfoShow(haxe.lang.DynamicObject ev){
		// The counter starts at 1 whatever OwnNums is; the pill fill instead starts it at 0 when
		// nothing is owned.
		use_Num=1;
		use_MaxNum=Convert.ToInt32(Reflect.field(ev,"OwnNums"));
		indexNum=Convert.ToInt32(Reflect.field(ev,"Index"));
		Viewer.UseItemNumText.text=ColorFont.getColorText("#ffffff",use_Num+string.Empty);
		// get_color_num gives null for an unknown color, and string concatenation treats null as
		// empty, so the name then gets no color tag of its own.
		string str1=get_color_num(Reflect.field(ev,"ItemColor") as string);
		// One markup string holds the colored item name, a break tag, then the description in a
		// second color.
		string str2="<s:0.052>"+str1+Reflect.field(ev,"ItemName")+"<n><c:fff400>"+Reflect.field(ev,"ItemUserInfor");
		Viewer.UseItemColorFont.change_text(str2);
		// The level badge is shown at local x=0 only when CurrentLevel is present; otherwise it is
		// pushed out to world x=-1100.
		if(Reflect.field(ev,"CurrentLevel")!=null){
			Viewer.UseItemLevelObj.localPosition=new Vector3(0,Viewer.UseItemLevelObj.localPosition.y,Viewer.UseItemLevelObj.localPosition.z);
			type_tag(Viewer.UseItemLevelSpriteMeshUV,Convert.ToInt32(Reflect.field(ev,"CurrentLevel")));
		}else {
			Viewer.UseItemLevelObj.position=new Vector3(-1100,Viewer.UseItemLevelObj.position.y,Viewer.UseItemLevelObj.position.z);
		}
		// Both coordinates are set before set_mesh_uv, which applies them to the icon.
		Viewer.UseItemBmpSpriteMeshUV.SpriteX = Convert.ToSingle(Reflect.field(Reflect.field(ev,"Point"),"X"));
		Viewer.UseItemBmpSpriteMeshUV.SpriteY = Convert.ToSingle(Reflect.field(Reflect.field(ev,"Point"),"Y"));				
		Viewer.UseItemBmpSpriteMeshUV.set_mesh_uv();
		
		object _item_ = Reflect.field(ev,"ItemId");
		// The as cast leaves Use_ID_Num null when Id is not a string.
		Use_ID_Num = Reflect.field(_item_,"Id") as string;
	}
	void setPropInfoShow(haxe.lang.DynamicObject ev){
		// The combine counter starts full: ItemNameNumsAfter 4 gives nums 4 and maxNum 4, so Plus
		// has no effect until Reduce is pressed.
		nums=maxNum=Convert.ToInt32(Reflect.field(ev,"ItemNameNumsAfter"));
		indexNum=Convert.ToInt32(Reflect.field(ev,"Index"));
		
		Viewer.PropCombineNumText.text=ColorFont.getColorText("#ffffff",maxNum+string.Empty);
		string str1=get_color_num(Reflect.field(ev,"ItemColor") as string);
		string str2=get_color_num(Reflect.field(ev,"ItemAfterColor") as string);
		
		// The first line says NeedNums of the source item make one result; the second gives the
		// owned count and how many results can be made. Each <c:FFFFFF> returns to white after a
		// colored name.
		string str3="<s:0.052><c:FFFFFF>"+Reflect.field(ev,"NeedNums")+"个"+str1+Reflect.field(ev,"ItemName")+"<c:FFFFFF>可以合成1个"+str2+Reflect.field(ev,"ItemNameAfter");
		string str4="<s:0.052><c:FFFFFF>你当前拥有"+Reflect.field(ev,"OwnNums")+"个"+str1+Reflect.field(ev,"ItemName")+"<c:FFFFFF>可以合成"+Reflect.field(ev,"ItemNameNumsAfter")+"个"+str2+Reflect.field(ev,"ItemNameAfter");
		
		Viewer.PropCombineColorFont1.change_text(str3);
		Viewer.PropCombineColorFont2.change_text(str4);
		// object.Equals with true matches only a boxed bool true, so a string "true" or a missing
		// field hides the name object.
		if(object.Equals(Reflect.field(ev,"Sp"),true)){
			Viewer.PropCombineNameObj.localPosition=new Vector3(0,Viewer.PropCombineNameObj.localPosition.y,Viewer.PropCombineNameObj.localPosition.z);
		}else {
			Viewer.PropCombineNameObj.position=new Vector3(-1100,Viewer.PropCombineNameObj.position.y,Viewer.PropCombineNameObj.position.z);
		}
		Viewer.PropCombineBmpOneSpriteMeshUV.SpriteX = Convert.ToSingle(Reflect.field(Reflect.field(ev,"Point"),"X"));
		Viewer.PropCombineBmpOneSpriteMeshUV.SpriteY = Convert.ToSingle(Reflect.field(Reflect.field(ev,"Point"),"Y"));				
		Viewer.PropCombineBmpOneSpriteMeshUV.set_mesh_uv();
		
		// The second icon uses PointAfter, the combined result, while the first uses Point.
		Viewer.PropCombineBmpTwoSpriteMeshUV.SpriteX = Convert.ToSingle(Reflect.field(Reflect.field(ev,"PointAfter"),"X"));
		Viewer.PropCombineBmpTwoSpriteMeshUV.SpriteY = Convert.ToSingle(Reflect.field(Reflect.field(ev,"PointAfter"),"Y"));				
		Viewer.PropCombineBmpTwoSpriteMeshUV.set_mesh_uv();
		
		object _item_ = Reflect.field(ev,"ItemId");
		Combine_ID_Num = Reflect.field(_item_,"Id") as string;
	}
	void setPillInfoShow(haxe.lang.DynamicObject ev){
		// Same start-full rule as the prop panel, on the shared nums/maxNum.
		nums=maxNum=Convert.ToInt32(Reflect.field(ev,"ItemNameNumsAfter"));
		Viewer.PillCombineTopNumText.text=ColorFont.getColorText("#ffffff",nums+string.Empty);
		
		indexNum=Convert.ToInt32(Reflect.field(ev,"Index"));
		
		string str1=get_color_num(Reflect.field(ev,"ItemColor") as string);
		string str2=get_color_num(Reflect.field(ev,"ItemAfterColor") as string);
		
		Viewer.PillCombineTopColorFont1.change_text(Reflect.field(ev,"Content1") as string);
		Viewer.PillCombineTopColorFont2.change_text(Reflect.field(ev,"Content2") as string);
		
		// Appending string.Empty turns a null ItemUserInfor into empty text before fomat_text
		// runs.
		Viewer.PillCombineBottomText.or_text=Reflect.field(ev,"ItemUserInfor")+string.Empty;
		Viewer.PillCombineBottomText.fomat_text();
		
		// The two badges show the current and the combined level; values outside 1 to 10 fall back
		// to type_tag's fixed cell.
		type_tag(Viewer.PillCombineTopBmpLevelOneSpriteMeshUV,Convert.ToInt32(Reflect.field(ev,"CurrentLevel")));
		type_tag(Viewer.PillCombineTopBmpLevelTwoSpriteMeshUV,Convert.ToInt32(Reflect.field(ev,"CombinedLevel")));
		
		use_MaxNum=Convert.ToInt32(Reflect.field(ev,"OwnNums"));
		// With OwnNums 0 the bottom counter starts and stays at 0; with OwnNums 3 it starts at 1.
		if(0<use_MaxNum) use_Num=1;
		else use_Num=0;			
		Viewer.PillCombineBottomNumText.text=ColorFont.getColorText("#ffffff",use_Num+string.Empty);
		Viewer.PillCombineTopBmpOneSpriteMeshUV.SpriteX = Convert.ToSingle(Reflect.field(Reflect.field(ev,"Point"),"X"));
		Viewer.PillCombineTopBmpOneSpriteMeshUV.SpriteY = Convert.ToSingle(Reflect.field(Reflect.field(ev,"Point"),"Y"));				
		Viewer.PillCombineTopBmpOneSpriteMeshUV.set_mesh_uv();
		Viewer.PillCombineTopBmpTwoSpriteMeshUV.SpriteX = Convert.ToSingle(Reflect.field(Reflect.field(ev,"PointAfter"),"X"));
		Viewer.PillCombineTopBmpTwoSpriteMeshUV.SpriteY = Convert.ToSingle(Reflect.field(Reflect.field(ev,"PointAfter"),"Y"));				
		Viewer.PillCombineTopBmpTwoSpriteMeshUV.set_mesh_uv();
		
		object _item_ = Reflect.field(ev,"ItemId");
		// The same Id feeds both the combine and the use requests from this panel.
		Combine_ID_Num = Reflect.field(_item_,"Id") as string;
		Use_ID_Num = Reflect.field(_item_,"Id") as string;
	}
	/// <summary>
	/// _form becomes EventFrom and _thingsName becomes EventThingsName; _param may be null, as the
	/// close button sends.
	/// </summary>
	void sendMessage(object _param,string _form,string _thingsName){
		var _S_Object = new haxe.lang.DynamicObject();
		Reflect.setField(_S_Object,"EventType","click");
		Reflect.setField(_S_Object,"EventNode","Bag");
		Reflect.setField(_S_Object,"EventFrom",_form);
		Reflect.setField(_S_Object,"EventThingsName",_thingsName);
		Reflect.setField(_S_Object,"EventParam",_param);
		
		// Posted on the default center, not through Msger.
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",_S_Object);
	}
	
	
	/// <summary>
	/// Maps a level 1 to 10 onto a cell of the level-tag sprite sheet. Levels 1 to 5 use column
	/// X=441 and levels 6 to 10 use column X=477, and both halves reuse the same five rows from
	/// arry_float. For example, t=3 gives (441, 325) and t=8 gives (477, 325). Anything above 10 or
	/// below 1 falls back to the fixed cell (477, 258).
	/// </summary>
	void type_tag(The_2D_Tile_Sprite_MeshUV _spriteMeshUV,int t){
		if(0<t&&t<=10){
			if(5<t){
				_spriteMeshUV.SpriteX=477;
			}else{
				_spriteMeshUV.SpriteX=441;
			}
			if(t<6){
				// For t 1 to 5 the index is t-1, giving 0 to 4; for t 6 to 10, t%6 gives 0 to 4
				// again, so t=6 reads 279 and t=10 reads 368.
				_spriteMeshUV.SpriteY=arry_float[(t%6)-1];
			}else{
				_spriteMeshUV.SpriteY=arry_float[t%6];	
			}
			_spriteMeshUV.set_mesh_uv();
		}else{
			_spriteMeshUV.SpriteX=477;
			_spriteMeshUV.SpriteY=258;
			_spriteMeshUV.set_mesh_uv();
		}
	}
	
	string get_color_num(string ColorString){
		string _str=null;
		// An unmatched name, including null, hits no case and returns null, since a switch on a
		// null string just falls through.
		switch(ColorString){
			case "Green":_str="<c:00ff00>";break;
			case "Blue":_str="<c:00c8ff>";break;
			case "Purple":_str="<c:ff00ff>";break;
			case "Orange":_str="<c:ff6400>";break;
			case "Red":_str="<c:ff0000>";break;
			case "Gold":_str="<c:ffd700>";break;
		}
		return _str;
	}	
}
