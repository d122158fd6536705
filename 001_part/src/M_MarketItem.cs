/*
 * Fills one market entry from a dynamic item record and turns clicks on its picture or buy button
 * into "main_on_event" notifications. Start wires both buttons to on_button_click. create_item
 * then stores the item id, places or hides the level tag, and sets the picture, name and price.
 * type_tag picks the level tag's sprite cell using the rows in arry_float. Clicks send the id
 * stored by create_item, so create_item should run before the buttons are used.
 */
using UnityEngine;
public class M_MarketItem : MonoBehaviour
{
	public V_MarketItem Viewer;
	public NotificationCenter Msger;
	private object ItemId;
	public virtual void  Start (){
		this.init ();
	}
	
	private void  init (){
		this.Viewer.Market_Item_pic_Btn.AddObserver (this, "on_button_click");
		this.Viewer.Market_buy_btn_Btn.AddObserver (this, "on_button_click");
		M_MarketItem.arry_float = (new int[]{(279), (302), (325), (346), (368)});
	}
	
	public virtual void  create_item (GameObject drag_back_obj, object itemInfo){
		this.ItemId = Reflect.field (itemInfo, "ItemId");
		this.Viewer.Market_Item_pic_Btn.set_drag_back (drag_back_obj);
		this.Viewer.Market_buy_btn_Btn.set_drag_back (drag_back_obj);
		// A truthy Level shows the tag at local y 1.133718 and picks its cell through type_tag;
		// otherwise the tag is parked at local y -2000.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool (Reflect.field (itemInfo, "Level"))) {
			float _tmp=1.133718f;
			float tmpPos=_tmp;
			Vector3 _tmp1=this.Viewer.LevelTag.localPosition;
			Vector3 tempPos=_tmp1;
			tempPos.y = tmpPos;
			this.Viewer.LevelTag.localPosition = tempPos;
			this.type_tag (this.Viewer.LevelTag, (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32 (Reflect.field (itemInfo, "Level")));
		} else {
			int _tmp=-2000;
			int tmpPos=_tmp;
			Vector3 _tmp1=this.Viewer.LevelTag.localPosition;
			Vector3 tempPos=_tmp1;
			tempPos.y = tmpPos;
			this.Viewer.LevelTag.localPosition = tempPos;
		}
		this.Viewer.Market_Item_pic.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle (Reflect.field (Reflect.field (itemInfo, "point"), "X"));
		this.Viewer.Market_Item_pic.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle (Reflect.field (Reflect.field (itemInfo, "point"), "Y"));
		this.Viewer.Market_Item_pic.set_mesh_uv ();
		this.Viewer.Market_item_name_text.text = ColorFont.getColorTextByQuality ((string)Reflect.field (itemInfo, "IteamNameColor"), (string)Reflect.field (itemInfo, "IteamName"));
		// Concatenating with string.Empty turns the boxed price into its text form.
		this.Viewer.Market_item_price_text.text = Boo.Lang.Runtime.RuntimeServices.op_Addition (Reflect.field (itemInfo, "IteamPrice"), string.Empty);
	}
	
	private void  type_tag (Transform obj, int t){
		The_2D_Tile_Sprite_MeshUV iconMeshUV = null;
		iconMeshUV = (The_2D_Tile_Sprite_MeshUV)(((Component)(obj)).GetComponent ("The_2D_Tile_Sprite_MeshUV"));
		// Levels 1–5 use column 441 and levels 6–10 use column 477, and both halves share the five
		// rows in arry_float. For example, t 3 gives index 3-1=2 (325), t 8 gives 8%6=2 (also
		// 325), and t 10 gives index 4 (368). Values outside 0–10 fall to the fixed cell 477, 258.
		if (t >= (int)(0) && t <= (int)(10)) {
			if (t > (int)(5)) {
				iconMeshUV.SpriteX = (float)(477);
			} else {
				iconMeshUV.SpriteX = (float)(441);
			}
			if (t < (int)(6)) {
				iconMeshUV.SpriteY = (float)(M_MarketItem.arry_float [t % (int)(6) - (int)(1)]);
			} else {
				iconMeshUV.SpriteY = (float)(M_MarketItem.arry_float [t % (int)(6)]);
			}
			iconMeshUV.set_mesh_uv ();
		} else {
			iconMeshUV.SpriteX = (float)(477);
			iconMeshUV.SpriteY = (float)(258);
			iconMeshUV.set_mesh_uv ();
		}
	}
	
	private void  on_button_click (Notification e){
		string name = ((GameObject)(e.data)).name;
		// Only the buy button and the picture are recognised; a click with any other name sends
		// nothing.
		if (name == "Market_buy_btn") {
			this.sendData ("QuickBuy", this.ItemId);
		} else {
			if (name == "Market_Item_pic") {
				this.sendData ("CheckInfo", this.ItemId);
			}
		}
	}
	
	private void  sendData (string EventThingsName, object EventParam){
		// Every click is wrapped as a "click" event from "UIMarket" on node "Market", with the
		// action name and the item id as its parameter.
		object data = new haxe.lang.DynamicObject();
		Reflect.setField (data, "EventType", "click");
		Reflect.setField (data, "EventNode", "Market");
		Reflect.setField (data, "EventFrom", "UIMarket");
		Reflect.setField (data, "EventThingsName", EventThingsName);
		Reflect.setField (data, "EventParam", EventParam);
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", data);
	}
	public M_MarketItem (){
	}
	/// <summary>
	/// Row Y coordinates indexed by type_tag; init assigns the same five values again.
	/// </summary>
	private static int[] arry_float = {279, 302, 325, 346, 368};
}
