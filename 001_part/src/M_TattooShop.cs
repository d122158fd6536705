/*
 * Drives a tattoo shop window. It listens on the default NotificationCenter for list data, popup
 * data and show/hide events, and it turns button clicks into "main_on_event" notifications built
 * by sendMessage. Start must run first, because it registers the observers and builds the
 * C_AllInfoRightUp object that Destroy relies on. The first list update creates a fixed pool of
 * item views laid out in pages of six, and later updates reuse that pool, showing or hiding slots
 * and refilling their data. The purchase popup keeps its own state (id, index, unit price,
 * quantity and maximum), set by its Init event and changed by the plus, minus and buy buttons.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_TattooShop : MonoBehaviour{
	public V_TattooShop Viewer;
	public NotificationCenter Msger;

	private C_AllInfoRightUp c_AllInfoRightUp;
	
	/// <summary>
	/// Horizontal step between the two columns of a page, added to x for slots in the second
	/// column.
	/// </summary>
	private float V_length;
	
	/// <summary>
	/// Vertical step between the rows within a page, added to y.
	/// </summary>
	private float H_length;
	
	/// <summary>
	/// Distance between pages on y; it is also the visible length passed to the page drag and the
	/// scroll bar.
	/// </summary>
	private float pageLength;
	
	/// <summary>
	/// Items per page; the layout puts two slots in each row, so six gives three rows.
	/// </summary>
	private int pageHasNum;
	
	/// <summary>
	/// Upper bound for Shop_NUM, read from the popup's "Max" field.
	/// </summary>
	private int Shop_Max_num;
	
	private int Shop_Index;
	
	private string Shop_ID;
	
	/// <summary>
	/// Unit price from the popup's "Point" field; the price shown is Shop_NUM times this value.
	/// </summary>
	private int point_num;
	
	/// <summary>
	/// Quantity in the buy popup, reset to 1 on each popup Init and kept between 1 and Shop_Max_num
	/// by the plus and minus buttons.
	/// </summary>
	private int Shop_NUM;
	
	private object IteamArr;
	
	/// <summary>
	/// Stays false until the first setContents call builds the item pool.
	/// </summary>
	private bool isFirst;
	
	/// <summary>
	/// Pool of C_TattooShopItem objects, indexed in the same order as the list data.
	/// </summary>
	private ArrayList AllItems;
	
	private int itemNums;

	private int windows_id;
	public M_TattooShop(){
		this.V_length = 2.734354F;
		
		this.H_length = 1.2F;
		
		this.pageLength = 3.658492F;
		
		this.pageHasNum = 6;
		
		this.windows_id = -1;
	}
	
	/// <summary>
	/// Needs init to have run through Start, because c_AllInfoRightUp is only created there.
	/// </summary>
	public virtual  void  Destroy (){
		this.c_AllInfoRightUp.Destroy();
	}
	
	public virtual  void  Start (){
		this.AddEventListeners();
		this.init();
	}
	
	/// <summary>
	/// Besides registering observers, this posts "CreatePerfabDone". All eight buttons feed the
	/// single on_release handler, which tells them apart by the game object in e.data.
	/// </summary>
	public virtual  void  AddEventListeners (){
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooShop_Show_Hide");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooShop");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooShopInfo");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_tattooShop");
		this.Viewer.HideBtn.AddObserver(this, "on_release");
		this.Viewer.TattooShopBtn1.AddObserver(this, "on_release");
		this.Viewer.TattooShopBtn2.AddObserver(this, "on_release");
		this.Viewer.BuyTattooPopHideBtn.AddObserver(this, "on_release");
		this.Viewer.BuyTattooPopBuyBtn.AddObserver(this, "on_release");
		this.Viewer.BuyTattooPopPlusNumBtn.AddObserver(this, "on_release");
		this.Viewer.BuyTattooPopReduseNumBtn.AddObserver(this, "on_release");
		this.Viewer.BuyTattooPopLookBtn.AddObserver(this, "on_release");
	}
	
	private void  init (){
		this.c_AllInfoRightUp = new C_AllInfoRightUp();
		this.c_AllInfoRightUp.Build(this.Msger, 4, 0, 0);
	}
	
	/// <summary>
	/// Compares the clicked object against each button in turn, and only the first match acts. A
	/// click from any other object does nothing.
	/// </summary>
	private void  on_release ( Notification e ){
		if (RuntimeServices.EqualityOperator(this.Viewer.HideBtn.gameObject, e.data))
			{
				this.sendMessage(null, "UITattooShop", "Hide");
			}
		else
			{
				if (RuntimeServices.EqualityOperator(this.Viewer.TattooShopBtn1.gameObject, e.data))
					{
						// Switching tabs sends the point type as the parameter and swaps which
						// button is drawn as selected, so one tab looks active and the other does
						// not.
						this.sendMessage("GOLD_POINT", "UITattooShop", "Tag");
						this.setBtnStatus(this.Viewer.TattooShopBtn1SpriteMeshUV, this.Viewer.TattooShopBtn1Text, "日耀积分", true);
						this.setBtnStatus(this.Viewer.TattooShopBtn2SpriteMeshUV, this.Viewer.TattooShopBtn2Text, "月耀积分", false);
					}
				else
					{
						if (RuntimeServices.EqualityOperator(this.Viewer.TattooShopBtn2.gameObject, e.data))
							{
								this.sendMessage("COPPER_POINT", "UITattooShop", "Tag");
								this.setBtnStatus(this.Viewer.TattooShopBtn1SpriteMeshUV, this.Viewer.TattooShopBtn1Text, "日耀积分", false);
								this.setBtnStatus(this.Viewer.TattooShopBtn2SpriteMeshUV, this.Viewer.TattooShopBtn2Text, "月耀积分", true);
							}
						else
							{
								if (RuntimeServices.EqualityOperator(this.Viewer.BuyTattooPopHideBtn.gameObject, e.data))
									{
										this.sendMessage(null, "UITattooShopInfo", "Hide");
									}
								else
									{
										if (RuntimeServices.EqualityOperator(this.Viewer.BuyTattooPopBuyBtn.gameObject, e.data))
											{
												// Buying sends the id and the chosen quantity of the
												// item set by the last popup Init.
												DynamicObject dataObj6 = new DynamicObject();
												Reflect.setField(dataObj6, "Shop_ID", this.Shop_ID);
												Reflect.setField(dataObj6, "Shop_NUM", this.Shop_NUM);
												this.sendMessage(dataObj6, "UITattooShopInfo", "Sure");
											}
										else
											{
												if (RuntimeServices.EqualityOperator(this.Viewer.BuyTattooPopPlusNumBtn.gameObject, e.data))
													{
														// Plus stops at Shop_Max_num, and both texts are
														// rewritten even when the value did not change. With
														// point_num 50, quantity 2 becomes 3 and the price
														// shows 150.
														if (this.Shop_NUM < this.Shop_Max_num)
															{
																this.Shop_NUM += 1;
															}
														
														this.Viewer.BuyTattooPopItemNumText.text = ColorFont.getColorText("#f2f1a7", System.Convert.ToString(this.Shop_NUM));
														this.Viewer.BuyTattooPopPricesText.text = ColorFont.getColorText("#f2f1a7", System.Convert.ToString(this.Shop_NUM * this.point_num));
													}
												else
													{
														if (RuntimeServices.EqualityOperator(this.Viewer.BuyTattooPopReduseNumBtn.gameObject, e.data))
															{
																// Minus never goes below 1, so the price shown is
																// never less than one unit price.
																if (1 < this.Shop_NUM)
																	{
																		this.Shop_NUM -= 1;
																	}
																
																this.Viewer.BuyTattooPopItemNumText.text = ColorFont.getColorText("#f2f1a7", System.Convert.ToString(this.Shop_NUM));
																this.Viewer.BuyTattooPopPricesText.text = ColorFont.getColorText("#f2f1a7", System.Convert.ToString(this.Shop_NUM * this.point_num));
															}
														else
															{
																if (RuntimeServices.EqualityOperator(this.Viewer.BuyTattooPopLookBtn.gameObject, e.data))
																	{
																		// Tips receives Shop_Index, not Shop_ID.
																		this.sendMessage(this.Shop_Index, "UITattooShop", "Tips");
																	}
															}
													}
											}
									}
							}
					}
			}
	}
	
	private void  on_HxTattooShop_Show_Hide ( Notification e ){
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		
		// "Show" is ignored here; only "Hide" has an effect.
		if (RuntimeServices.EqualityOperator(EventThingsName, "Show"))
			{
				return ;
			}
		else
			{
				if (RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
					{
						// Hiding moves the window to z -1100 instead of disabling it. It then
						// updates the window id and posts two follow-up notifications for other
						// listeners.
						Vector3 viewPos = this.Viewer.transform.position;
						viewPos.z = -1100;
						this.Viewer.transform.position = viewPos;
						Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), 14);
						NotificationCenter.DefaultCenter().PostNotification(this, "onTattooTurnShow", "m_tattooShop");
						NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_tattooShop");
					}
			}
	}
	
	private void  on_HxTattooShop ( Notification e ){
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		
		if (RuntimeServices.EqualityOperator(EventThingsName, "Init"))
			{
				// EventParam must coerce to a DynamicObject holding List, CurTag, Points and
				// Length, which setContents reads.
				DynamicObject data = (DynamicObject) RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject));
				
				this.setContents(data);
			}
	}
	
	private void  on_HxTattooShopInfo ( Notification e ){
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		
		if (RuntimeServices.EqualityOperator(EventThingsName, "Init"))
			{
				DynamicObject data = (DynamicObject) RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject));
				
				this.on_HxTattooShopInfo_Init(data);
			}
		else
			{
				if (RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
					{
						// The popup is hidden and shown only by its z position (-1100 versus 12).
						// ClickLayer.NowClickLayer is set to 2 while the popup is up and back to 1
						// afterwards.
						Vector3 buyTattooPopObjPos = this.Viewer.BuyTattooPopObj.position;
						buyTattooPopObjPos.z = -1100;
						this.Viewer.BuyTattooPopObj.position = buyTattooPopObjPos;
						ClickLayer.NowClickLayer = 1;
					}
				else
					{
						if (RuntimeServices.EqualityOperator(EventThingsName, "Show"))
							{
								Vector3 buyTattooPopObjPos = this.Viewer.BuyTattooPopObj.position;
								buyTattooPopObjPos.z = 12;
								this.Viewer.BuyTattooPopObj.position = buyTattooPopObjPos;
								ClickLayer.NowClickLayer = 2;
							}
					}
			}
	}
	
	private void  on_HxTattooShopInfo_Init ( DynamicObject _v ){
		// Reads these fields from the popup data: Max, Index, Id, Map (with X and Y), Quality,
		// Name, NeedActivate, Point and Type.
		this.Shop_Max_num = RuntimeServices.UnboxInt32(Reflect.field(_v, "Max"));
		
		this.Shop_Index = RuntimeServices.UnboxInt32(Reflect.field(_v, "Index"));
		
		this.Shop_ID = (string) RuntimeServices.Coerce(Reflect.field(_v, "Id"), typeof(string));
		
		DynamicObject Map = (DynamicObject) RuntimeServices.Coerce(Reflect.field(_v, "Map"), typeof(DynamicObject));
		
		this.Viewer.BuyTattooPopItemBmpSpriteMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Map, "X"));
		
		this.Viewer.BuyTattooPopItemBmpSpriteMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Map, "Y"));
		
		this.Viewer.BuyTattooPopItemBmpSpriteMeshUV.set_mesh_uv();
		
		int[] quality_bg_obj = (int[]) null;
		
		// The background frame follows the item's quality, using the mapping in
		// get_color_change_bg.
		quality_bg_obj = this.get_color_change_bg((string) RuntimeServices.Coerce(Reflect.field(_v, "Quality"), typeof(string)));
		
		this.Viewer.BuyTattooPopItemBmpBgSpriteMeshUV.SpriteX = quality_bg_obj[0];
		
		this.Viewer.BuyTattooPopItemBmpBgSpriteMeshUV.SpriteY = quality_bg_obj[1];
		
		this.Viewer.BuyTattooPopItemBmpBgSpriteMeshUV.set_mesh_uv();
		
		this.Viewer.BuyTattooPopNameText.change_text((string) RuntimeServices.Coerce(Reflect.field(_v, "Name"), typeof(string)));
		
		// When NeedActivate is true the activation marker sits at local z 0.1; otherwise it is
		// parked at -1100.
		if (RuntimeServices.ToBool(Reflect.field(_v, "NeedActivate")))
			{
				Vector3 buyTattooPopItemActivateObjLocalPos = this.Viewer.BuyTattooPopItemActivateObj.localPosition;
				buyTattooPopItemActivateObjLocalPos.z = 0.1f;
				this.Viewer.BuyTattooPopItemActivateObj.localPosition = buyTattooPopItemActivateObjLocalPos;
			}
		else
			{
				Vector3 buyTattooPopItemActivateObjLocalPos = this.Viewer.BuyTattooPopItemActivateObj.localPosition;
				buyTattooPopItemActivateObjLocalPos.z = -1100;
				this.Viewer.BuyTattooPopItemActivateObj.localPosition = buyTattooPopItemActivateObjLocalPos;
			}
		
		// Quantity resets to 1, so the first price shown equals point_num. The later plus and
		// minus updates redraw both texts in #f2f1a7 instead of the colours used here.
		this.Shop_NUM = 1;
		
		this.point_num = RuntimeServices.UnboxInt32(Reflect.field(_v, "Point"));
		
		this.Viewer.BuyTattooPopPricesText.text = ColorFont.getColorText("#ffff00", System.Convert.ToString(this.point_num));
		
		this.Viewer.BuyTattooPopItemNumText.text = ColorFont.getColorText("#ffffff", System.Convert.ToString(this.Shop_NUM));
		
		this.Viewer.BuyTattooPopTypeText.text = ColorFont.getColorText("#ffffff", System.Convert.ToString(Reflect.field(_v, "Type")));
	}
	
	/// <summary>
	/// Both states use the same sprite column, 546. The row picks the look: 282 with white text
	/// when _flag is true, and 352 with #f9a339 text otherwise.
	/// </summary>
	private void  setBtnStatus ( The_2D_Tile_Sprite_MeshUV _spriteMeshUV , TextMesh _text , string _str , bool _flag ){
		if (_flag)
			{
				_spriteMeshUV.SpriteX = 546;
				
				_spriteMeshUV.SpriteY = 282;
				
				_spriteMeshUV.set_mesh_uv();
				
				_text.text = ColorFont.getColorText("#ffffff", _str);
			}
		else
			{
				_spriteMeshUV.SpriteX = 546;
				
				_spriteMeshUV.SpriteY = 352;
				
				_spriteMeshUV.set_mesh_uv();
				
				_text.text = ColorFont.getColorText("#f9a339", _str);
			}
	}
	
	private void  setContents ( DynamicObject _v ){
		// The list is kept in IteamArr and coerced to an Array both for the count and for each
		// per-index read.
		this.IteamArr = Reflect.field(_v, "List");
		
		string curTag = this.tagString((string) RuntimeServices.Coerce(Reflect.field(_v, "CurTag"), typeof(string)));
		
		// The label is tagString's prefix joined with the points value; tagString returns null for
		// any tag other than GOLD_POINT and COPPER_POINT.
		this.Viewer.OwnGoldText.text = ColorFont.getColorText("#ffff00", RuntimeServices.op_Addition(curTag, Reflect.field(_v, "Points")));
		
		int Length = RuntimeServices.UnboxInt32(Reflect.field(_v, "Length"));
		
		// The pool size is fixed by the Length of the first call, and later calls do not resize
		// it.
		if (!this.isFirst)
			{
				this.Create_all_Ietm((int) Length);
				
				this.isFirst = true;
			}
		
		double itemCount = HxArray.getLength((Array) RuntimeServices.Coerce(this.IteamArr, typeof(Array)));
		
		// Slots below the list count are shown and all others are hidden.
		if (itemCount <= Length)
			{
				this.Create_Ietm((int) HxArray.getLength((Array) RuntimeServices.Coerce(this.IteamArr, typeof(Array))));
			}
		
		// itemCount is a double, so the division is not truncated. For example, 13 items give
		// 13 / 6 = 2.17, which rounds up to 3 pages.
		this.Viewer.PageDrag.init_page_info((int) System.Math.Ceiling(itemCount / this.pageHasNum), 1, this.pageLength);
		
		C_TattooShopItem item_obj = null;
		
		int i = default(int);
		
		// Fills slot i with list entry i. Only the first itemCount slots are touched, so hidden
		// slots keep their older data.
		for (i = 0; i < itemCount; i++)
					{
						item_obj = this.AllItems[i] as C_TattooShopItem;
						
						object itemData = HxArray.getChildByIndex((Array) RuntimeServices.Coerce(this.IteamArr, typeof(Array)), i);
						
						item_obj.SetItemData((DynamicObject) RuntimeServices.Coerce(itemData, typeof(DynamicObject)));
					}
		
		// The scroll bar gets the total content length and the visible length. For example, 13
		// items give 3 pages, so 3 × 3.658492 = 10.975476 against 3.658492.
		this.Viewer.PageDragBar.scroll_bar_init(new object[]{ this.pageLength * System.Math.Ceiling(itemCount / this.pageHasNum)
					, this.pageLength
					, 1 });
		
		// Posted at the end of every list refresh.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "TattooShop_cut_set_Show_Area");
	}
	
	/// <summary>
	/// Builds _nums item views from the TattooShopItem prefab, parents them under DragBackParentObj
	/// and hooks each one to the page drag object. Slot i sits on page i / 6 (integer division) at
	/// column i % 6 % 2 and row i % 6 / 2. For i = 7 that is page 1, column 1, row 0, so x = start
	/// + 2.734354 and y = start + 3.658492.
	/// </summary>
	private void  Create_all_Ietm ( int _nums ){
		this.AllItems = new ArrayList();
		
		C_TattooShopItem item_obj = null;
		
		for (int i = 0; i < _nums; i++)
					{
						Vector3 currv = new Vector3();
						
						currv.x = this.Viewer.StartPoint.position.x + i % this.pageHasNum % 2 * this.V_length;
						
						currv.y = this.Viewer.StartPoint.position.y + i / this.pageHasNum * this.pageLength + i % this.pageHasNum / 2 * this.H_length;
						
						currv.z = this.Viewer.StartPoint.position.z;
						
						Transform item_parent_transform = UnityEngine.Object.Instantiate(this.Viewer.TattooShopItem, currv, Quaternion.identity) as Transform;
						
						item_parent_transform.parent = this.Viewer.DragBackParentObj;
						
						item_obj = new C_TattooShopItem();
						
						item_obj.Build(this.Msger, item_parent_transform.gameObject, this.transform);
						
						item_obj.SetDragBack(this.Viewer.PageDrag.gameObject);
						
						this.AllItems.Add(item_obj);
					}
		
		this.itemNums = this.AllItems.Count;
	}
	
	/// <summary>
	/// Walks the whole pool, so every slot is set to shown or hidden on each call.
	/// </summary>
	private void  Create_Ietm ( int _nums ){
		C_TattooShopItem item_obj = null;
		
		int Count760 = this.AllItems.Count;
		
		for (int i = 0; i < Count760; i++)
					{
						item_obj = this.AllItems[i] as C_TattooShopItem;
						
						if (i < _nums)
							{
								item_obj.Show();
							}
						else
							{
								item_obj.Hide();
							}
					}
	}
	
	/// <summary>
	/// Builds the prefix for the points label from the tag; any other tag yields null.
	/// </summary>
	private string  tagString ( string tagStr ){
		string str_1 = null;
		
		if (tagStr == "GOLD_POINT")
			{
				str_1 = "日耀积分:";
			}
		else
			{
				if (tagStr == "COPPER_POINT")
					{
						str_1 = "月耀积分:";
					}
			}
		
		return str_1;
	}
	
	/// <summary>
	/// Maps a quality name to the background sprite's X and Y. Every case uses Y 772, Green and
	/// Blue share one X, Yellow and Gold share another, and any other name, null included, falls
	/// through to X 490. For "Purple" the result is {198, 772}.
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
	
	/// <summary>
	/// Wraps each outgoing event in a DynamicObject with EventType "click" and EventNode
	/// "TattooShop". _eventForm goes into EventFrom, and the result is posted as "main_on_event".
	/// </summary>
	private void  sendMessage ( object _param , string _eventForm , string _eventThingsName ){
		DynamicObject dataObj9 = new DynamicObject();
		Reflect.setField(dataObj9, "EventType", "click");
		Reflect.setField(dataObj9, "EventNode", "TattooShop");
		Reflect.setField(dataObj9, "EventFrom", _eventForm);
		Reflect.setField(dataObj9, "EventThingsName", _eventThingsName);
		Reflect.setField(dataObj9, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dataObj9);
	}
}
