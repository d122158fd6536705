/*
 * Runs a wing-inheritance screen. M_WingCc lists wings page by page in fifteen reused item slots,
 * sends button clicks on as "main_on_event" notifications, and fills the left and right sides of
 * the inheritance panel. Start must build the slots before an item-list "Init" event arrives,
 * because filling reads them by index. An "Exp" refresh opens a pop-up, and the answer comes back
 * as "WingCcPopConfirmed". M_WingCcPop is a confirm dialog that posts exactly that notification
 * with true or false.
 */
using System;
using System.Collections;

using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityScript.Lang;
[Serializable]
public class M_WingCc : MonoBehaviour
{
	/// <summary>
	/// Viewer supplies the scene objects through HashMap keys. Msger carries this screen's own
	/// notifications, while item data and refresh events arrive on
	/// NotificationCenter.DefaultCenter().
	/// </summary>
	public V_Wing Viewer;
	public NotificationCenter Msger;
	
	/// <summary>
	/// Page size. The slot pool holds three pages of this many side by side: the previous, current
	/// and next page.
	/// </summary>
	private int max_wing_num_per_page = 5;
	private float EachPageDis = 0.1443334f;
	/// <summary>
	/// Horizontal spacing between slots, so slot i sits i * 0.866 to the right of the start point.
	/// </summary>
	private float V_length = 0.866f;
	private int LastPage = 1;
	private int NowPage = 1;
	private int StartPage = 1;
	
	/// <summary>
	/// Slot Transforms in creation order; wing_set_wingItem_show_nums reads indexes 0 to 14 from
	/// it.
	/// </summary>
	private ArrayList HeadMapObjArr;
	/// <summary>
	/// Wing array from the last "Init" event; each element is read for Name, Id and
	/// Point.X/Point.Y.
	/// </summary>
	private object WingInfo;
	
	//Page
	private PageDrag pageDrag;
	
	private int item_l;
	/// <summary>
	/// Set to ceil(item_l / 5) on each "Init" event and compared against NowPage when the list is
	/// refilled.
	/// </summary>
	private int TotalPage;
	private Transform _wing_Inherit_Prompt;
	
	#region default
	public virtual void Start()
	{
		this.HeadMapObjArr = new ArrayList();
		
		this.pageDrag = ((PageDrag)(((GameObject)this.Viewer.HashMap[("drag_back")].GameObj).GetComponent(typeof(PageDrag))));  //dragback of wing
		
		// Builds 3 * 5 = 15 slots; later filling indexes up to slot 14, so the pool must not be
		// smaller.
		this.init_Create_all_Prop(3 * this.max_wing_num_per_page);
		//AddEventListeners
		this.AddEventListeners();
	}
	
	public virtual void Destroy()
	{
		// The pop-up is only created on the first "Exp" refresh, so it may still be null.
		if (this.c_ccPop != null)
			this.c_ccPop.Destroy();
	}
	#endregion

	#region event_d
	public virtual void AddEventListeners()
	{
		this.Msger.AddObserver(this, "on_HxWing_switch_show");
		this.pageDrag.AddObserver(this, "on_drag_over_page_change");
		this.Viewer.HashMap[("btn_cc")].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap[("check_box_btn")].Button.AddObserver(this, "on_release");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxWing_itemList_init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxInherit_RefreshInfo");
		// Posted after the observers above are registered, so a notification sent in answer to it
		// can already be received here.
		this.Msger.PostNotification(this, "WingInheritCreateDone", null);
		this.Msger.AddObserver(this, "WingCcPopConfirmed");
	}
	#endregion
	#region erase
	public virtual void on_release(Notification e)
	{	
		// Both buttons report to this one handler with the clicked GameObject in e.data.
		if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap[("btn_cc")].GameObj))
		{
			this.sendMessage(null, "Inherit");
		}
		else if (RuntimeServices.EqualityOperator(e.data, this.Viewer.HashMap[("check_box_btn")].GameObj))
		{
			// The message carries 0 while the check box's tick is visible and 1 while it is
			// hidden; the click then turns the tick over.
			if (this.Viewer.HashMap[("check_box")].GameObj.renderer.enabled)
			{
				this.sendMessage(0, "ClickGold");
			}
			else
			{
				this.sendMessage(1, "ClickGold");
			}
			this.Viewer.HashMap[("check_box")].GameObj.renderer.enabled = !this.Viewer.HashMap[("check_box")].GameObj.renderer.enabled;
		}

	}
	
	private void WingCcPopConfirmed(Notification e)
	{
		if (RuntimeServices.UnboxBoolean(e.data))
			this.sendMessage(null, "ComfirmInherit");
		// Restores the click layer that the "Exp" branch raised to 3, whether the answer was
		// confirm or cancel.
		ClickLayer.NowClickLayer = 1;
	}
	
	private void sendMessage(object _param, object _thingName)
	{
		// Packs a click into the fields the "main_on_event" listener reads; "Inherit" passes a
		// null parameter.
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "EventType", "click");
		Reflect.setField(o, "EventNode", "Sobriquet");
		Reflect.setField(o, "EventFrom", "UIInherit");
		Reflect.setField(o, "EventThingsName", _thingName);
		Reflect.setField(o, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", o);
	}
	
	public virtual void on_HxWing_switch_show(Notification e)
	{
		if (RuntimeServices.EqualityOperator("Inherit", e.data))
		{
			this.Viewer.transform.localPosition = new Vector3(0, 0, 1);	// in the UI Camera
			
			// Only done when the screen is shown; hiding just moves the viewer to (-20, -10, 1).
			this.wingPageAutoFixCameraSet();
		}
		else
		{
			this.Viewer.transform.localPosition = new Vector3(-20, -10, 1);	// out of UI Camera
		}
	}

	#endregion
	#region Create region
	public virtual void init_Create_all_Prop(int num_p)
	{
		Transform ItemList_startPoint = this.Viewer.HashMap["ItemList_startPoint"].GameObj.transform;
		Transform _wing = this.Viewer.HashMap["wingItem"].GameObj.transform;
	
		for (int i = 0; (i < num_p); i++)
		{
			Vector3 p = new Vector3();
			p.x = ItemList_startPoint.transform.position.x + i * this.V_length;
			// New slots start at y = 20, the same parked height that wing_set_wingItem_show_nums
			// gives unused slots.
			p.y = 20;
			p.z = ItemList_startPoint.transform.position.z;
			
			Transform temp_wing = UnityEngine.Object.Instantiate(_wing, p, Quaternion.identity) as Transform;
			temp_wing.parent = this.Viewer.HashMap["drag_back"].GameObj.transform;
			temp_wing.gameObject.name = "Wing_cut_prop" + i;
			
			HeadMapObjArr.Add(temp_wing);
		}
	}
	
	public virtual void on_HxWing_itemList_init(Notification e)
	{
		// Item-list events other than "Init" are ignored.
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			return;
		}

		this.WingInfo = Reflect.field(e.data, "EventParam");
		
		this.item_l = HxArray.getLength((global::Array)this.WingInfo);
		
		PageDrag pageDrag = ((PageDrag)(((GameObject)this.Viewer.HashMap[("drag_back")].GameObj).GetComponent("PageDrag")));

		// Example: 12 wings give 12 / 5 = 2.4, rounded up to 3 pages; 0 wings give 0 pages.
		TotalPage = (int)Mathf.Ceil(UnityBuiltins.parseFloat(item_l) / UnityBuiltins.parseFloat(max_wing_num_per_page));
		pageDrag.init_page_info(TotalPage, 1, EachPageDis);
		NowPage = 1;

		// Page 1 has no previous page, so slots 0-4 stay parked and slots 5-14 take items 0 up to
		// min(item_l, 10). With 7 wings, slots 5-11 show items 0-6 and slots 12-14 stay parked.
		wing_set_wingItem_show_nums(max_wing_num_per_page, max_wing_num_per_page * 3, 0,
						(item_l <= max_wing_num_per_page * 2) ? item_l : max_wing_num_per_page * 2);
	}
	
	private void wing_set_wingItem_show_nums(int start_pos, int end_pos, int item_startpos, int item_endpos)
	{
		// Slots before start_pos are parked. Later slots take consecutive items from item_startpos
		// until item_endpos is reached, and any slots left after that are parked too.
		int item_num = item_startpos;
		Transform ItemList_startPoint = this.Viewer.HashMap["ItemList_startPoint"].GameObj.transform;
		
		for (int i = 0; (i < end_pos); i++)
		{
			Transform temp_wing = (HeadMapObjArr[i] as Transform);
			if (i >= start_pos && item_num < item_endpos)
			{
				Vector3 temp_pos = temp_wing.position;
				temp_pos.y = ItemList_startPoint.position.y;
				temp_wing.position = temp_pos;
				object wingInfoChild = HxArray.getChildByIndex((global::Array)this.WingInfo, item_num);
				
				TextMesh wing_title = ((TextMesh)(((Transform)temp_wing.Find("Wing_title_text")).GetComponent(typeof(TextMesh))));
				wing_title.text = ColorFont.getColorText("#f2f1a7", (string)Reflect.field(wingInfoChild, "Name"));
				
				// Point.X and Point.Y pick the sprite tile; they are unboxed as float for the mesh
				// UV and as int for Wing_ItemList_Wing_Info.
				var _x = Reflect.field(Reflect.field(wingInfoChild, "Point"), "X");
				var _y = Reflect.field(Reflect.field(wingInfoChild, "Point"), "Y");
				The_2D_Tile_Sprite_MeshUV _mesh_uv = ((The_2D_Tile_Sprite_MeshUV)(((Transform)temp_wing.Find("Show_Bmp")).GetComponent("The_2D_Tile_Sprite_MeshUV")));
				_mesh_uv.SpriteX = RuntimeServices.UnboxSingle(_x);
				_mesh_uv.SpriteY = RuntimeServices.UnboxSingle(_y);
				_mesh_uv.set_mesh_uv();
				
				Wing_ItemList_Wing_Info _wingItem = ((Wing_ItemList_Wing_Info)(((Transform)temp_wing.Find("Wing_Head_Bmp_Btn")).GetComponentInChildren(typeof(Wing_ItemList_Wing_Info))));
				_wingItem.WingId = (string)Reflect.field(wingInfoChild, "Id");
				_wingItem.WingPointX = RuntimeServices.UnboxInt32(_x);
				_wingItem.WingPointY = RuntimeServices.UnboxInt32(_y);
				
				ButtonMove button_move = ((ButtonMove)(((Transform)temp_wing.Find("Wing_Head_Bmp_Btn")).GetComponentInChildren(typeof(ButtonMove))));
				button_move.set_drag_back(Viewer.HashMap["drag_back"].GameObj);
				
				ButtonMoveParamObj _obj = new ButtonMoveParamObj();
				_obj.CanDragObj = Viewer.WingCcCanDragobj;
				// This is a scene-wide lookup by name, not the Show_Bmp child of this slot.
				_obj.DragBmpSpriteMeshUV = (The_2D_Tile_Sprite_MeshUV)GameObject.Find("Show_Bmp").GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
				_obj.Vec2 = new Vector2(23, 34);
				button_move.SetDragObject(_obj, false);
				// Background dragging is only enabled when there is more than one page to move to.
				if (TotalPage > 1)
					button_move.set_back_can_drag(true);
				else
					button_move.set_back_can_drag(false);
				
				item_num++;
			}
			else
			{
				int tempY = 20;
				Vector3 temp_pos = temp_wing.position;
				temp_pos.y = tempY;
				temp_wing.position = temp_pos;
			}
		}
	}
	
	#endregion
	#region  Page
	
	public virtual void on_drag_over_page_change(Notification e)
	{
		// PageDrag reports the settled page as a numeric string, and int.Parse turns it into a
		// number.
		string drag_page_change_info = (string)e.data;
		
		int now_page = int.Parse(drag_page_change_info);
		
		// An unchanged page means the drag snapped back, so only the list position is reset.
		if (NowPage != now_page)
		{ 
			NowPage = now_page;
			
			this.set_list_back_pos_after_drag();
		}
		else
		{
			this.reset_list_back_pos();
		}
	}
	
	public virtual void reset_list_back_pos()
	{
		//reset
		UnityTween temp_tween = (UnityTween)Viewer.HashMap["drag_back"].GameObj.GetComponent(typeof(UnityTween));
		// Stops the tween keyed by drag_back's name before x is set to the origin marker, so that
		// tween does not move the list afterwards.
		temp_tween.StopTweenById(Viewer.HashMap["drag_back"].GameObj.transform.name);
		float orgin_x = Viewer.HashMap["Drag_Back_Orgin_Pos"].GameObj.transform.position.x;
		Vector3 temp = Viewer.HashMap["drag_back"].GameObj.transform.position;
		temp.x = orgin_x;
		Viewer.HashMap["drag_back"].GameObj.transform.position = temp;
	}

	private void set_list_back_pos_after_drag()
	{
		// The list is snapped back to its origin on every page change, and the slot contents are
		// moved to match instead.
		this.reset_list_back_pos();
		
		if (this.NowPage == 1)
		{
			this.wing_set_wingItem_show_nums(this.max_wing_num_per_page, this.max_wing_num_per_page * 3, 0,
							(this.item_l <= this.max_wing_num_per_page * 2) ? this.item_l : this.max_wing_num_per_page * 2);
		}
		else if (this.NowPage == this.TotalPage)
		{
			// Other pages start at the first item of the previous page, (NowPage - 2) * 5. On page
			// 3 that is item 5, so slots 0-14 take items 5-19. On the last page the items run out
			// before the next-page slots, and those stay parked.
			this.wing_set_wingItem_show_nums(0, this.max_wing_num_per_page * 3, (this.NowPage - 2) * 5, this.item_l);
		}
		else
		{
			this.wing_set_wingItem_show_nums(0, this.max_wing_num_per_page * 3, (this.NowPage - 2) * 5, this.item_l);
		}
	}
	
	#endregion
	#region HxInherit UiWing
	/// <summary>
	/// As an iterator, none of this body runs until the returned enumerator is advanced; the "Exp"
	/// branch pauses there for 0.1 s.
	/// </summary>
	public virtual IEnumerator on_HxInherit_RefreshInfo(Notification e)
	{
		var eventThingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventThingsName, "ShowChange"))  //更新信息的区域
		{
			DynamicObject refresh_info = (DynamicObject)Reflect.field(e.data, "EventParam");
			string passLev = (string)Reflect.field(refresh_info, "passLev");
			string passDes = (string)Reflect.field(refresh_info, "passDes");
			string passName = (string)Reflect.field(refresh_info, "passName");

			string acceptLev = (string)Reflect.field(refresh_info, "acceptLev");
			string acceptDes = (string)Reflect.field(refresh_info, "acceptDes");
			string acceptName = (string)Reflect.field(refresh_info, "acceptName");

			string gold = (string)Reflect.field(refresh_info, "gold");

			//左边的属性
			ColorTextMain leftAtt = ((ColorTextMain)(((GameObject)this.Viewer.HashMap[("wingDes_left")].GameObj).GetComponent("ColorTextMain")));
			// Each label changes only for a non-empty value and otherwise keeps its old text.
			// change_text is still called with the raw description, even when it is empty.
			if (!String.IsNullOrEmpty(passLev))
				this.Viewer.HashMap[("wingLv_left")].text.text = ColorFont.getColorText("#f3f1a7", "翅膀等级：Lv." + passLev);

			if (!String.IsNullOrEmpty(passName))
				this.Viewer.HashMap[("wingName_left")].text.text = ColorFont.getColorText("#bea679", passName);

			if (!String.IsNullOrEmpty(passDes))
				leftAtt.Text = passDes;
			leftAtt.change_text(passDes);

			//右边的属性

			ColorTextMain rightAtt = ((ColorTextMain)(((GameObject)this.Viewer.HashMap[("wingDes_right")].GameObj).GetComponent("ColorTextMain")));
			if (!String.IsNullOrEmpty(acceptLev))
				this.Viewer.HashMap[("wingLv_right")].text.text = ColorFont.getColorText("#f3f1a7", "传承等级：Lv." + acceptLev);

			if (!String.IsNullOrEmpty(acceptName))
				this.Viewer.HashMap[("wingName_right")].text.text = ColorFont.getColorText("#bea679", acceptName);

			if (!String.IsNullOrEmpty(acceptDes))
				rightAtt.Text = acceptDes;
			rightAtt.change_text(acceptDes);

			if (!String.IsNullOrEmpty(gold))
				this.Viewer.HashMap[("usrGold_text")].text.text = ColorFont.getColorText("#ffff00", "消耗 " + gold);
		}
		else if (RuntimeServices.EqualityOperator(eventThingsName, "Exp"))
		{
			// Raises the click layer to 3 while the pop-up is open; WingCcPopConfirmed sets it
			// back to 1.
			ClickLayer.NowClickLayer = 3;
			if (c_ccPop == null)
			{
				c_ccPop = new C_WingCcPop();
				c_ccPop.Build(Msger);
			}
			yield return new WaitForSeconds(0.1f);
			string exp = (string)Reflect.field(e.data, "EventParam");
			// The check box tick state decides which inheritance percentage the pop-up text
			// states.
			bool isSelected = Viewer.HashMap["check_box"].GameObj.renderer.enabled;
			c_ccPop.SetInfo(exp, isSelected);
			c_ccPop.Show();
		}
	}
	#endregion
	//摄像机的自适应属性
	private void wingPageAutoFixCameraSet()
	{
		AutoFixScreen afs = ((AutoFixScreen)(((GameObject)Viewer.FixObj).GetComponent("AutoFixScreen")));
		// Turns off automatic location fitting on the viewer's FixObj.
		afs.set_location_autoIsFalse();
	}
	
	private C_WingCcPop c_ccPop;
}
[Serializable]
public class M_WingCcPop : MonoBehaviour
{
	public V_WingCcPop Viewer;
	public NotificationCenter Msger;
	public virtual void Start()
	{
		AddEventListeners();
	}
	#region event_d
	public virtual void AddEventListeners()
	{
		Viewer.ConfirmBtn.AddObserver(this, "on_release");
		Viewer.CancelBtn.AddObserver(this, "on_release");
	}
	#endregion
	/// <summary>
	/// The dialog is shown or hidden only by moving its local y, to 0 or to -1100.
	/// </summary>
	public virtual void Show()
	{
		int y = 0;
		Vector3 temp = Viewer.transform.localPosition;
		temp.y = y;
		Viewer.transform.localPosition = temp;
	}
	public virtual void Hide()
	{
		int y = -1100;
		Vector3 temp = Viewer.transform.localPosition;
		temp.y = y;
		Viewer.transform.localPosition = temp;
	}
	
	private void on_release(Notification e)
	{
		// Both buttons post "WingCcPopConfirmed" on Msger with a bool, true for confirm and false
		// for cancel, then hide the dialog.
		if (RuntimeServices.EqualityOperator(Viewer.ConfirmBtn.gameObject, e.data))
		{
			Msger.PostNotification(this, "WingCcPopConfirmed", true);
			this.Hide();
		}
		else if (RuntimeServices.EqualityOperator(Viewer.CancelBtn.gameObject, e.data))
		{
			Msger.PostNotification(this, "WingCcPopConfirmed", false);
			this.Hide();
		}
	}
	
	public virtual void SetInfo(string _exp, bool _flag)
	{
		// A true _flag gives the 100% line and false gives the 50% line; M_WingCc passes the check
		// box tick state here.
		if (_flag)
			Viewer.Tips1Text.text = ColorFont.getColorText("#ffff00", "传承后，会自动传承100%的经验值，");
		else
			Viewer.Tips1Text.text = ColorFont.getColorText("#ffff00", "传承后，会自动传承50%的经验值，");
		Viewer.Tips2Text.text = ColorFont.getColorText("#ffff00", "继承经验值为" + _exp + "点，确定传承吗？");
	}
}
