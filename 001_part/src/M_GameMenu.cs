/*
 * Runs the main game menu. It builds rows of menu buttons from event data, keeps each row ordered
 * by a fixed rank for each window id, and turns clicks on fixed buttons into "main_on_event"
 * clicks. On an "Init" event, on_HxGameMenuAccept_type_id_insert maps each window id to ranks in
 * the boat row (menuList_V) and the duplicate row (menuList_V1). menuSort inserts each button by
 * rank and shifts later buttons one mene_v step along x, and creatMenuBtn creates the button plus
 * an M_GameMenu_Btn controller tied to the right slip. Each slip's end edge is then sized from its
 * row length. Other handlers switch scene panels, set hero-head tiles, forward button-state and
 * flash events, and show a timer on the first fixed button.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityScript.Lang;
using Runtime = Boo.Lang.Runtime.RuntimeServices;


[System.Serializable]
public class M_GameMenu : MonoBehaviour
{
	public V_GameMenu Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// The order matters: entry 0 is the button whose text shows the timer in on_HxLeft_Info, and
	/// on_release uses the first matching name as EventFrom.
	/// </summary>
	private string[] buttonNameList;
	/// <summary>
	/// Both rows hold Menu_Param objects sorted by ascending Gmenu_id. They are created again on
	/// each "Init".
	/// </summary>
	private UnityScript.Lang.Array menuList_V;
	private UnityScript.Lang.Array menuList_V1;
	private Menu_Param Game_Accept_param_my;
	/// <summary>
	/// The spacing between neighbouring buttons: along x in the two rows and along y in the
	/// turntable column. It also serves as the length of each button when sizing the slips.
	/// </summary>
	private float mene_v;

	public M_GameMenu ()
	{
		buttonNameList = new string[]{ "UIOnlineReward", "UIMenuMarket", "UIMenuPeopleProperty", "UIActivityCommon", "UIGiftCommon", "UIBecomeStrong", "UIMenuLineUp" };
		mene_v = 0.67f;
	}

	public virtual void Start ()
	{
		this.addEventListener ();
	}

	private void addEventListener ()
	{
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxGameMenuAccept");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxGameMenuFlash");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxLeft_Info");
		NotificationCenter.DefaultCenter ().AddObserver (this, "main_scene_set_menu_show");
		NotificationCenter.DefaultCenter ().AddObserver (this, "main_task_scene_get_heros_headmap");
		NotificationCenter.DefaultCenter ().AddObserver (this, "turnTableButtonShowHide");
		for (int i = 0; i < Extensions.get_length (buttonNameList); ++i) {
			Viewer.HashMap [buttonNameList [i]].Button.AddObserver (this, "on_release");
		}
		Viewer.HashMap ["BackBoatBtn"].Button.AddObserver (this, "on_release");
	}

	/// <summary>
	/// A data value of 0 shows the boat-scene menu and the left button. Any other value, including
	/// null, shows the game-scene menu and hides that button.
	/// </summary>
	public virtual void main_scene_set_menu_show (Notification e)
	{
		if (Runtime.EqualityOperator (e.data, 0)) {
			Viewer.GameMenu_BoatScene_V.SetActive (true);
			Viewer.GameMenu_GameScene_V.SetActive (false);
			Viewer.BtnLeftOne.SetActive (true);
		} else {
			Viewer.GameMenu_BoatScene_V.SetActive (false);
			Viewer.GameMenu_GameScene_V.SetActive (true);
			Viewer.BtnLeftOne.SetActive (false);
		}
	}

	public virtual void main_task_scene_get_heros_headmap (Notification e)
	{
		object heads = e.data;
		object headsForCount = heads;
		if (!(heads is Array)) {
			headsForCount = Boo.Lang.Runtime.RuntimeServices.Coerce ((headsForCount), typeof (Array));
		}
		int count = HxArray.getLength ((Array)(headsForCount));
		DynamicObject head = null;
		float spriteX;
		spriteX = default(float);
		float spriteY;
		spriteY = default(float);
		// Entry index sets the sprite of HeroHeadMaps[index], so the list must not be longer than
		// HeroHeadMaps.
		for (int index = 0; index < count; ++index) {
			object headsForChild = heads;
			if (!(heads is Array)) {
				headsForChild = Boo.Lang.Runtime.RuntimeServices.Coerce ((headsForChild), typeof (Array));
			}
			object headValue = HxArray.getChildByIndex ((Array)(headsForChild), index);
			if (!(headValue is DynamicObject)) {
				headValue = Boo.Lang.Runtime.RuntimeServices.Coerce ((headValue), typeof (DynamicObject));
			}
			head = (DynamicObject)(headValue);
			spriteX = (Runtime.UnboxSingle (global::Reflect.field (head, "X")));
			spriteY = (Runtime.UnboxSingle (global::Reflect.field (head, "Y")));
			// The X and Y of each entry become the tile coordinates of the head at the same index.
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy (Viewer.HeroHeadMaps [index].gameObject, spriteX, spriteY);
		}
	}

	/// <summary>
	/// Each entry is forwarded as "ButtonState" through a coroutine, so listeners receive them
	/// asynchronously rather than during this call.
	/// </summary>
	public virtual void on_HxLeft_Info (Notification e)
	{
		object infos = global::Reflect.field (e.data, "EventParam");
		object infosForCount = infos;
		if (!(infos is Array)) {
			infosForCount = Boo.Lang.Runtime.RuntimeServices.Coerce ((infosForCount), typeof (Array));
		}
		int count = HxArray.getLength ((Array)(infosForCount));
		DynamicObject info = null;
		int index;
		for (index = 0; index < count; ++index) {
			object infosForChild = infos;
			if (!(infos is Array)) {
				infosForChild = Boo.Lang.Runtime.RuntimeServices.Coerce ((infosForChild), typeof (Array));
			}
			object infoValue = HxArray.getChildByIndex ((Array)(infosForChild), index);
			if (!(infoValue is DynamicObject)) {
				infoValue = Boo.Lang.Runtime.RuntimeServices.Coerce ((infoValue), typeof (DynamicObject));
			}
			info = (DynamicObject)(infoValue);
			StartCoroutine_Auto (Msger.AsynPostNotification (this, "ButtonState", (info)));
		}
		object infosForThird = infos;
		if (!(infos is Array)) {
			infosForThird = Boo.Lang.Runtime.RuntimeServices.Coerce ((infosForThird), typeof (Array));
		}
		// The entry at index 2 supplies the timer, so the array must hold at least three entries.
		// An empty Time hides the first button and clears its text; any other text shows it.
		object thirdValue = HxArray.getChildByIndex ((Array)(infosForThird), 2);
		if (!(thirdValue is DynamicObject)) {
			thirdValue = Boo.Lang.Runtime.RuntimeServices.Coerce ((thirdValue), typeof (DynamicObject));
		}
		info = (DynamicObject)(thirdValue);
		object timeValue = global::Reflect.field (info, "Time");
		if (!(timeValue is string)) {
			timeValue = Boo.Lang.Runtime.RuntimeServices.Coerce ((timeValue), typeof (string));
		}
		string timeText = (String)(timeValue);
		if (timeText.Equals (string.Empty)) {
			Viewer.HashMap [buttonNameList [0]].text.text = string.Empty;
			Viewer.HashMap [buttonNameList [0]].GameObj.SetActive (false);
		} else {
			Viewer.HashMap [buttonNameList [0]].text.text = timeText;
			Viewer.HashMap [buttonNameList [0]].GameObj.SetActive (true);
		}
	}

	public virtual void on_HxGameMenuFlash (Notification e)
	{
		// Only "Flash" and "LevelUp" are handled. The flash data is forwarded asynchronously, and
		// only WinId 44 also switches BtnEffect on or off, following the Flash flag.
		if (Runtime.EqualityOperator (global::Reflect.field (e.data, "EventThingsName"), "Flash")) {
			StartCoroutine_Auto (Msger.AsynPostNotification (this, "ButtonFlash", (global::Reflect.field (e.data, "EventParam"))));
			int winId = Runtime.UnboxInt32 (global::Reflect.field (global::Reflect.field (e.data, "EventParam"), "WinId"));
			bool flash = Runtime.UnboxBoolean (global::Reflect.field (global::Reflect.field (e.data, "EventParam"), "Flash"));
			if (winId == 44) {
				Viewer.BtnEffect.SetActive (flash);
			}
		} else if (Runtime.EqualityOperator (global::Reflect.field (e.data, "EventThingsName"), "LevelUp")) {
			// The effect is created from the prefab as is, with no parent or position set.
			UnityEngine.Object.Instantiate (Viewer.LevelUpEffect);
		}
	}

	public virtual void turnTableButtonShowHide (Notification e)
	{
		// e.data must unbox as a boolean.
		Viewer.TurnTableParent.gameObject.SetActive (Runtime.UnboxBoolean (e.data));
	}

	public virtual void on_HxGameMenuAccept (Notification e)
	{
		object menus = global::Reflect.field (e.data, "EventParam");
		if (Runtime.EqualityOperator (global::Reflect.field (e.data, "EventThingsName"), "Init")) {
			// Both rows start empty before the entries are inserted one by one, in array order.
			// The final order comes from ranks, not from array order.
			menuList_V = new UnityScript.Lang.Array ();
			menuList_V1 = new UnityScript.Lang.Array ();
			object menusForCount = menus;
			if (!(menus is Array)) {
				menusForCount = Boo.Lang.Runtime.RuntimeServices.Coerce ((menusForCount), typeof (Array));
			}
			int count = HxArray.getLength ((Array)(menusForCount));
			DynamicObject info = null;
			int index;
			index = default(int);
			for (index = 0; index < count; ++index) {
				object menusForChild = menus;
				if (!(menus is Array)) {
					menusForChild = Boo.Lang.Runtime.RuntimeServices.Coerce ((menusForChild), typeof (Array));
				}
				object menuValue = HxArray.getChildByIndex ((Array)(menusForChild), index);
				if (!(menuValue is DynamicObject)) {
					menuValue = Boo.Lang.Runtime.RuntimeServices.Coerce ((menuValue), typeof (DynamicObject));
				}
				info = (DynamicObject)(menuValue);
				on_HxGameMenuAccept_type_id_insert (info);
			}

			// Each slip's end edge is the row length times mene_v. For example, 5 boat buttons
			// give 3.35, and 5 duplicate buttons give 3.35 + 0.0797886.
			Viewer.BoatScene_Slip.set_end_edge_pos_dis (new Vector3 (menuList_V.length * mene_v, 0, 0));
			Viewer.Duplicate_Slip.set_end_edge_pos_dis (new Vector3 (menuList_V1.length * mene_v+0.0797886f, 0, 0));

			// The mask areas for both rows are opened only after all buttons are placed.
			NotificationCenter.DefaultCenter ().PostNotification (this, "mask_screen_set_all_shield_open", "Menu_V_ShowArea");
			NotificationCenter.DefaultCenter ().PostNotification (this, "mask_screen_set_all_shield_open", "Menu_V1_ShowArea");
		} else if (Runtime.EqualityOperator (global::Reflect.field (e.data, "EventThingsName"), "VipTable")) {
			object menusForCount = menus;
			if (!(menus is Array)) {
				menusForCount = Boo.Lang.Runtime.RuntimeServices.Coerce ((menusForCount), typeof (Array));
			}
			int count = HxArray.getLength ((Array)(menusForCount));
			DynamicObject info = null;
			int index;
			index = default(int);
			Vector3 btnPos = Viewer.TurnTableParent.position;
			for (index = 0; index < count; ++index) {
				object menusForChild = menus;
				if (!(menus is Array)) {
					menusForChild = Boo.Lang.Runtime.RuntimeServices.Coerce ((menusForChild), typeof (Array));
				}
				object menuValue = HxArray.getChildByIndex ((Array)(menusForChild), index);
				if (!(menuValue is DynamicObject)) {
					menuValue = Boo.Lang.Runtime.RuntimeServices.Coerce ((menuValue), typeof (DynamicObject));
				}
				info = (DynamicObject)(menuValue);
				Menu_Param menuParam = new Menu_Param ();
				menuParam.Gmenu_id = -1;
				// Type 2 makes creatMenuBtn parent the button to TurnTableParent.
				menuParam.Gmenu_type = 2;
				menuParam.win_id = Runtime.UnboxInt32 (global::Reflect.field (info, "id"));
				creatMenuBtn (menuParam, btnPos, info);
				btnPos.y = btnPos.y + mene_v;
			}
		}
	}

	/// <summary>
	/// Creates one button from the prefab and sets its tile rectangle from the x, y, w and h fields
	/// of the entry. The button is placed at the world position pos before it is reparented. Its
	/// M_GameMenu_Btn controller lives on a separate GameObject under this menu, but reads the view
	/// of the new button.
	/// </summary>
	private void creatMenuBtn (Menu_Param _menu_param, UnityEngine.Vector3 pos, DynamicObject _info)
	{
		GameObject btnObj = (GameObject)UnityEngine.Object.Instantiate (Viewer.GameMenu_Btn);
		The_2D_Tile_Sprite_MeshUV meshUV = (The_2D_Tile_Sprite_MeshUV)(btnObj.GetComponent (typeof(The_2D_Tile_Sprite_MeshUV)));
		meshUV.SpriteX = (Runtime.UnboxSingle (global::Reflect.field (_info, "x")));
		meshUV.SpriteY = (Runtime.UnboxSingle (global::Reflect.field (_info, "y")));
		meshUV.SpriteWidth = (Runtime.UnboxSingle (global::Reflect.field (_info, "w")));
		meshUV.SpriteHeight = (Runtime.UnboxSingle (global::Reflect.field (_info, "h")));
		meshUV.set_mesh_uv ();
		btnObj.transform.position = (pos);
		// The button is stored on the Menu_Param so that menuSort can move it when later inserts
		// shift the row.
		_menu_param.GmenuBtn = (btnObj);
		GameObject ctrlObj = new GameObject ("M_GameMenu_Btn");
		ctrlObj.AddComponent ("M_GameMenu_Btn");
		ctrlObj.transform.parent = (this.transform);
		M_GameMenu_Btn btnCtrl = ((M_GameMenu_Btn)(ctrlObj.GetComponent (typeof(M_GameMenu_Btn))));

		btnCtrl.Viewer = ((V_GameMenu_Btn)(btnObj.GetComponent (typeof(V_GameMenu_Btn))));
		btnCtrl.Msger = Msger;
		btnCtrl.Win_id = _menu_param.win_id;
		// Type 0 goes to the boat slip and type 1 to the duplicate slip. Any other type goes under
		// TurnTableParent but still uses the boat slip.
		if (_menu_param.Gmenu_type == 0) {
			btnObj.transform.parent = Viewer.BoatScene_SlipObj;
			btnCtrl.Slip = (Viewer.BoatScene_Slip);
		} else if (_menu_param.Gmenu_type == 1) {
			btnObj.transform.parent = Viewer.Duplicate_SlipObj;
			btnCtrl.Slip = (Viewer.Duplicate_Slip);
		} else {
			btnObj.transform.parent = Viewer.TurnTableParent;
			btnCtrl.Slip = (Viewer.BoatScene_Slip);
		}
	}

	/// <summary>
	/// Maps a window id to a rank in each row. A lower rank sits further left. Ids not listed keep
	/// -1 in both rows and get no button, and id 2 appears only in the boat row. For example, winId
	/// 7 gets rank 3 in the boat row and rank 2 in the duplicate row.
	/// </summary>
	private void on_HxGameMenuAccept_type_id_insert (DynamicObject _info)
	{
		int winId = Runtime.UnboxInt32 (global::Reflect.field (_info, "id"));
		Menu_Param boatParam = new Menu_Param ();
		boatParam.Gmenu_id = -1;
		boatParam.Gmenu_type = 0;
		boatParam.win_id = winId;
		Menu_Param dupParam = new Menu_Param ();
		dupParam.Gmenu_id = -1;
		dupParam.Gmenu_type = 1;
		dupParam.win_id = winId;
		if (winId == 14) {
			boatParam.Gmenu_id = (7);
			dupParam.Gmenu_id = 7;
		} else if (winId == 12) {
			boatParam.Gmenu_id = (6);
			dupParam.Gmenu_id = 6;
		} else if (winId == 11) {
			boatParam.Gmenu_id = (5);
			dupParam.Gmenu_id = 5;
		} else if (winId == 7) {
			boatParam.Gmenu_id = (3);
			dupParam.Gmenu_id = 2;
		} else if (winId == 6) {
			boatParam.Gmenu_id = (4);
			dupParam.Gmenu_id = 4;
		} else if (winId == 3) {
			boatParam.Gmenu_id = (1);
			dupParam.Gmenu_id = 0;
		} else if (winId == 2) {
			boatParam.Gmenu_id = 0;
		} else if (winId == 32) {
			boatParam.Gmenu_id = (9);
			dupParam.Gmenu_id = 9;
		} else if (winId == 56) {
			boatParam.Gmenu_id = (8);
			dupParam.Gmenu_id = 8;
		} else if (winId == 34) {
			boatParam.Gmenu_id = (11);
			dupParam.Gmenu_id = 11;
		} else if (winId == 39) {
			boatParam.Gmenu_id = (12);
			dupParam.Gmenu_id = 12;
		} else if (winId == 55) {
			boatParam.Gmenu_id = (10);
			dupParam.Gmenu_id = 10;
		} else if (winId == 10) {
			boatParam.Gmenu_id = (2);
			dupParam.Gmenu_id = 1;
		} else if (winId == 57) {
			boatParam.Gmenu_id = 13;
			dupParam.Gmenu_id = 13;
		} else if (winId == 67) {
			boatParam.Gmenu_id = (14);
			dupParam.Gmenu_id = 14;
		} else if (winId == 71) {
			boatParam.Gmenu_id = (16);
			dupParam.Gmenu_id = 16;
		} else if (winId == 73) {
			boatParam.Gmenu_id = (15);
			dupParam.Gmenu_id = 15;
		}
		if (boatParam.Gmenu_id != -1)
			menuSort (menuList_V, boatParam, _info);
		if (dupParam.Gmenu_id != -1)
			menuSort (menuList_V1, dupParam, _info);
		
	}

	/// <summary>
	/// Inserts one button into a row so that the ranks stay ascending. The first loop stops at the
	/// first entry with a greater rank, so a new button with an equal rank goes after the existing
	/// ones. The new button takes that entry's position. For example, with ranks [1,4] at x 0 and
	/// 0.67, inserting rank 3 places it at 0.67 and moves rank 4 to 1.34.
	/// </summary>
	private void menuSort (UnityScript.Lang.Array _menuList, Menu_Param _menu_param, DynamicObject _info)
	{
		int count = _menuList.length;
		int insertAt = count;
		Menu_Param entry = null;
		int index = 0;
		UnityEngine.Vector3 pos;
		pos = default(UnityEngine.Vector3);

		for (; index < count; ++index) {
			entry = ((Menu_Param)(_menuList [index]));
			if (entry.Gmenu_id > _menu_param.Gmenu_id) {
				insertAt = index;
				pos = entry.pos_now;
				break;
			}
		}
		// Index 0 means the row is empty or the new button has the lowest rank, so it starts at
		// the slip object. Because this branch is checked first, an empty row never reads entry.
		if (index == 0) {
			if (_menu_param.Gmenu_type == 0)
				pos = Viewer.BoatScene_SlipObj.position;
			else
				pos = Viewer.Duplicate_SlipObj.position;
		} else if (index == count) {
			pos = entry.pos_now;
			pos.x = pos.x + mene_v;
		}
		// index continues from the insertion point, so only entries from there on shift.
		for (; index < count; ++index) {
			entry = ((Menu_Param)(_menuList [index]));
			entry.pos_now.x = entry.pos_now.x + mene_v;
			entry.GmenuBtn.transform.position = entry.pos_now;
		}
		_menu_param.pos_now = pos;
		creatMenuBtn (_menu_param, pos, _info);
		// Inserts at insertAt without removing anything, so the row grows by one.
		_menuList.splice (insertAt, 0, _menu_param);
		
	}

	/// <summary>
	/// Every click posts a "Show" event. EventFrom is the first matching name in buttonNameList,
	/// and BackBoatBtn overrides it with "UIMenuBlackShop". If nothing matches, EventFrom is never
	/// set.
	/// </summary>
	public virtual void on_release (Notification e)
	{
		DynamicObject eventData = new DynamicObject ();
		global::Reflect.setField (eventData, "EventType", "click");
		global::Reflect.setField (eventData, "EventNode", "Menu");
		global::Reflect.setField (eventData, "EventThingsName", "Show");
		global::Reflect.setField (eventData, "EventParam", null);
		for (int i = 0; i < Extensions.get_length (buttonNameList); ++i) {
			if (Runtime.EqualityOperator (e.data, (Viewer.HashMap [buttonNameList [i]].Button).gameObject)) {
				global::Reflect.setField (eventData, "EventFrom", buttonNameList [i]);
				break;
			}
		}
		if (Runtime.EqualityOperator (e.data, (Viewer.HashMap ["BackBoatBtn"].Button).gameObject)) {
			global::Reflect.setField (eventData, "EventFrom", "UIMenuBlackShop");
		}
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", (eventData));
	}
}

/// <summary>
/// One menu button's state. Gmenu_id -1 means no rank, and Gmenu_type 0, 1 or 2 selects the boat
/// row, the duplicate row or the turntable column. pos_now is the world position that menuSort
/// keeps in step with GmenuBtn.
/// </summary>
[System.Serializable]
public class Menu_Param
{
	public GameObject GmenuBtn;
	public UnityEngine.Vector3 pos_now;
	public int win_id;
	public int Gmenu_type;
	public int Gmenu_id;

	public Menu_Param ()
	{
	}
}
