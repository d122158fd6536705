/*
 * Controls one tattoo shop entry. SetItemData fills its background, icon, level, name and price
 * from a DynamicObject and keeps its "Index" value, and its two buttons post "main_on_event" with
 * that index as "Tips" or "Buy". Start registers the button observers, and SetDragBack passes the
 * page drag object to both buttons. Show and Hide toggle visibility by moving the view along z.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_TattooShopItem : MonoBehaviour{
	public V_TattooShopItem Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Holds the index from the last SetItemData call; it is null until that call and is sent as
	/// the event parameter on each click.
	/// </summary>
	private object itemId;
	public M_TattooShopItem(){
		
	}
	
	public virtual  void  Start (){
		this.AddEventListeners();
		this.init();
	}
	
	public virtual  void  AddEventListeners (){
		this.Viewer.BmpButtonMove.AddObserver(this, "on_button_click");
		this.Viewer.ExchangeButtonMove.AddObserver(this, "on_button_click");
	}
	
	private void  init (){
	}
	
	public virtual  void  SetDragBack ( GameObject _dragBack ){
		this.Viewer.BmpButtonMove.set_drag_back(_dragBack);
		this.Viewer.ExchangeButtonMove.set_drag_back(_dragBack);
	}
	
	/// <summary>
	/// Show sets the local z to -2, whereas Hide sets the world z to -1100.
	/// </summary>
	public virtual  void  Show (){
		Vector3 viewLocalPos = this.Viewer.transform.localPosition;
		viewLocalPos.z = -2;
		this.Viewer.transform.localPosition = viewLocalPos;
	}
	
	public virtual  void  Hide (){
		Vector3 viewPos = this.Viewer.transform.position;
		viewPos.z = -1100;
		this.Viewer.transform.position = viewPos;
	}
	
	public virtual  void  SetItemData ( DynamicObject _data ){
		this.itemId = Reflect.field(_data, "Index");
		int[] item_bg_color = (int[]) null;
		
		item_bg_color = this.get_color_change_bg((string) RuntimeServices.Coerce(Reflect.field(_data, "Quality"), typeof(string)));
		
		this.Viewer.ItemBgSpriteMeshUV.SpriteX = item_bg_color[0];
		
		this.Viewer.ItemBgSpriteMeshUV.SpriteY = item_bg_color[1];
		
		this.Viewer.ItemBgSpriteMeshUV.set_mesh_uv();
		
		// A level of "NoActive" shows the activation tag and hides the level badge with empty
		// text. Any other value hides the tag and prints the level text in white.
		if (RuntimeServices.EqualityOperator(Reflect.field(_data, "Level"), "NoActive"))
					{
						Vector3 activateTagLocalPos = this.Viewer.ActivateTag.localPosition;
						activateTagLocalPos.z = 0.5f;
						this.Viewer.ActivateTag.localPosition = activateTagLocalPos;
						Vector3 levelTextBgPos = this.Viewer.LevelTextBg.position;
						levelTextBgPos.z = -1100;
						this.Viewer.LevelTextBg.position = levelTextBgPos;
						this.Viewer.LevelText.text = string.Empty;
					}
				else
					{
						Vector3 activateTagPos = this.Viewer.ActivateTag.transform.position;
						activateTagPos.z = -1100;
						this.Viewer.ActivateTag.transform.position = activateTagPos;
						Vector3 levelTextBgLocalPos = this.Viewer.LevelTextBg.localPosition;
						levelTextBgLocalPos.z = 0.5f;
						this.Viewer.LevelTextBg.localPosition = levelTextBgLocalPos;
						this.Viewer.LevelText.text = ColorFont.getColorText("#ffffff", (string) RuntimeServices.Coerce(Reflect.field(_data, "Level"), typeof(string)));
					}
		
		// Map must provide X and Y, which become the icon's sprite coordinates.
		object map = Reflect.field(_data, "Map");
		
		this.Viewer.BmpObjSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(map, "X"));
		
		this.Viewer.BmpObjSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(map, "Y"));
		
		this.Viewer.BmpObjSpriteMeshUV.set_mesh_uv();
		
		// The name colour comes from the quality, while the price is always #ff6400 and its value
		// must coerce to a string.
		this.Viewer.NameText.text = ColorFont.getColorTextByQuality((string) RuntimeServices.Coerce(Reflect.field(_data, "Quality"), typeof(string)), (string) RuntimeServices.Coerce(Reflect.field(_data, "Name"), typeof(string)));
		
		this.Viewer.PriceText.text = ColorFont.getColorText("#ff6400", (string) RuntimeServices.Coerce(Reflect.field(_data, "Points"), typeof(string)));
	}
	
	/// <summary>
	/// The clicked object in e.data chooses between Tips and Buy. A click from any other object
	/// sends nothing.
	/// </summary>
	private void  on_button_click ( Notification e ){
		if (RuntimeServices.EqualityOperator(this.Viewer.BmpButtonMove.gameObject, e.data))
			{
				this.sendMessage(this.itemId, "Tips");
			}
		else
			{
				if (RuntimeServices.EqualityOperator(this.Viewer.ExchangeButtonMove.gameObject, e.data))
					{
						this.sendMessage(this.itemId, "Buy");
					}
			}
	}
	
	/// <summary>
	/// Uses the same envelope as the shop window's events, with EventFrom fixed to "UITattooShop".
	/// </summary>
	private void  sendMessage ( object _param , string _thingsName ){
		DynamicObject dataObj8 = new DynamicObject();
		Reflect.setField(dataObj8, "EventType", "click");
		Reflect.setField(dataObj8, "EventNode", "TattooShop");
		Reflect.setField(dataObj8, "EventFrom", "UITattooShop");
		Reflect.setField(dataObj8, "EventThingsName", _thingsName);
		Reflect.setField(dataObj8, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dataObj8);
	}
	
	/// <summary>
	/// Uses the same quality table as the shop's popup: Y is always 772, and any unlisted quality,
	/// null included, gives X 490. For example, "Red" gives {8, 772}.
	/// </summary>
	private int[] get_color_change_bg ( string _color ){
		int[] result = default(int[]);
		string switchTmp4 = _color;
		
		if (switchTmp4 == "Green" || switchTmp4 == "Blue")
			{
				result = new int[]{ 102, 772 };
			}
		else
			{
				if (switchTmp4 == "Orange")
					{
						result = new int[]{ 296, 772 };
					}
				else
					{
						if (switchTmp4 == "Purple")
							{
								result = new int[]{ 198, 772 };
							}
						else
							{
								if (switchTmp4 == "Red")
									{
										result = new int[]{ 8, 772 };
									}
								else
									{
										if (switchTmp4 == "Yellow" || switchTmp4 == "Gold")
											{
												result = new int[]{ 391, 772 };
											}
										else
											{
												result = new int[]{ 490, 772 };
											}
									}
							}
					}
			}
		
		return result;
	}
}
