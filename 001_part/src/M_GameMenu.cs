using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityScript.Lang;
using Runtime = Boo.Lang.Runtime.RuntimeServices;


/// <summary>
/// Controller for the main menu. It builds side buttons on the boat and duplicate slips and on the
/// turntable, keeps slip buttons ordered by slot, and handles timer, flash, level-up and scene
/// switches.
/// </summary>
[System.Serializable]
public class M_GameMenu : MonoBehaviour
{
	public V_GameMenu Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Index 0 is the button whose label and visibility come from the "Time" field in
	/// on_HxLeft_Info, so keep it first.
	/// </summary>
	private string[] buttonNameList;
	private UnityScript.Lang.Array menuList_V;
	private UnityScript.Lang.Array menuList_V1;
	private Menu_Param Game_Accept_param_my;
	/// <summary>
	/// Spacing between neighbouring buttons. It is an x step on the slips and a y step on the
	/// turntable.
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
		for (int a = 0; a < Extensions.get_length (buttonNameList); ++a) {
			Viewer.HashMap [buttonNameList [a]].Button.AddObserver (this, "on_release");
		}
		Viewer.HashMap ["BackBoatBtn"].Button.AddObserver (this, "on_release");
	}

	public virtual void main_scene_set_menu_show (Notification e)
	{
		// 0 shows the boat scene menu and the left button. Any other value, null included, shows
		// the game scene menu.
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
		object a = e.data;
		object l = a;
		if (!(a is Array)) {
			l = Boo.Lang.Runtime.RuntimeServices.Coerce ((l), typeof (Array));
		}
		int b = HxArray.getLength ((Array)(l));
		DynamicObject g = null;
		float h1;
		h1 = default(float);
		float i1;
		i1 = default(float);
		// Entry j1 sets the sprite of HeroHeadMaps[j1], so the list must not be longer than
		// HeroHeadMaps.
		for (int j1 = 0; j1 < b; ++j1) {
			object k1 = a;
			if (!(a is Array)) {
				k1 = Boo.Lang.Runtime.RuntimeServices.Coerce ((k1), typeof (Array));
			}
			object zC = HxArray.getChildByIndex ((Array)(k1), j1);
			if (!(zC is DynamicObject)) {
				zC = Boo.Lang.Runtime.RuntimeServices.Coerce ((zC), typeof (DynamicObject));
			}
			g = (DynamicObject)(zC);
			h1 = (Runtime.UnboxSingle (global::Reflect.field (g, "X")));
			i1 = (Runtime.UnboxSingle (global::Reflect.field (g, "Y")));
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy (((Component)(Viewer.HeroHeadMaps [j1])).gameObject, h1, i1);
		}
	}

	public virtual void on_HxLeft_Info (Notification e)
	{
		object e1 = global::Reflect.field (e.data, "EventParam");
		object j1 = e1;
		if (!(e1 is Array)) {
			j1 = Boo.Lang.Runtime.RuntimeServices.Coerce ((j1), typeof (Array));
		}
		int a = HxArray.getLength ((Array)(j1));
		DynamicObject f = null;
		int g;
		for (g = 0; g < a; ++g) {
			object h1 = e1;
			if (!(e1 is Array)) {
				h1 = Boo.Lang.Runtime.RuntimeServices.Coerce ((h1), typeof (Array));
			}
			object jA = HxArray.getChildByIndex ((Array)(h1), g);
			if (!(jA is DynamicObject)) {
				jA = Boo.Lang.Runtime.RuntimeServices.Coerce ((jA), typeof (DynamicObject));
			}
			f = (DynamicObject)(jA);
			StartCoroutine_Auto (Msger.AsynPostNotification (this, "ButtonState", (f)));
		}
		object l1 = e1;
		if (!(e1 is Array)) {
			l1 = Boo.Lang.Runtime.RuntimeServices.Coerce ((l1), typeof (Array));
		}
		// The third entry is always read, so the list needs at least three entries.
		object n1 = HxArray.getChildByIndex ((Array)(l1), 2);
		if (!(n1 is DynamicObject)) {
			n1 = Boo.Lang.Runtime.RuntimeServices.Coerce ((n1), typeof (DynamicObject));
		}
		f = (DynamicObject)(n1);
		object wa = global::Reflect.field (f, "Time");
		if (!(wa is string)) {
			wa = Boo.Lang.Runtime.RuntimeServices.Coerce ((wa), typeof (string));
		}
		string e2 = (String)(wa);
		// An empty Time hides the first button entirely.
		if (e2.Equals (string.Empty)) {
			Viewer.HashMap [buttonNameList [0]].text.text = string.Empty;
			Viewer.HashMap [buttonNameList [0]].GameObj.SetActive (false);
		} else {
			Viewer.HashMap [buttonNameList [0]].text.text = e2;
			Viewer.HashMap [buttonNameList [0]].GameObj.SetActive (true);
		}
	}

	public virtual void on_HxGameMenuFlash (Notification e)
	{
		if (Runtime.EqualityOperator (global::Reflect.field (e.data, "EventThingsName"), "Flash")) {
			StartCoroutine_Auto (Msger.AsynPostNotification (this, "ButtonFlash", (global::Reflect.field (e.data, "EventParam"))));
			// EventParam needs WinId and Flash. Only WinId 44 also toggles BtnEffect.
			int i = Runtime.UnboxInt32 (global::Reflect.field (global::Reflect.field (e.data, "EventParam"), "WinId"));
			bool j = Runtime.UnboxBoolean (global::Reflect.field (global::Reflect.field (e.data, "EventParam"), "Flash"));
			if (i == 44) {
				Viewer.BtnEffect.SetActive (j);
			}
		} else if (Runtime.EqualityOperator (global::Reflect.field (e.data, "EventThingsName"), "LevelUp")) {
			UnityEngine.Object.Instantiate (Viewer.LevelUpEffect);
		}
	}

	public virtual void turnTableButtonShowHide (Notification e)
	{
		bool isd = Runtime.UnboxBoolean (e.data);
		Viewer.TurnTableParent.gameObject.SetActive (isd);
	}

	public virtual void on_HxGameMenuAccept (Notification e)
	{
		M_GameMenu n = this;
		object o = global::Reflect.field (e.data, "EventParam");
		if (Runtime.EqualityOperator (global::Reflect.field (e.data, "EventThingsName"), "Init")) {
			menuList_V = new UnityScript.Lang.Array ();
			menuList_V1 = new UnityScript.Lang.Array ();
			object p1 = o;
			if (!(o is Array)) {
				p1 = Boo.Lang.Runtime.RuntimeServices.Coerce ((p1), typeof (Array));
			}
			int q = HxArray.getLength ((Array)(p1));
			DynamicObject b2 = null;
			int s;
			s = default(int);
			for (s = 0; s < q; ++s) {
				object t1 = o;
				if (!(o is Array)) {
					t1 = Boo.Lang.Runtime.RuntimeServices.Coerce ((t1), typeof (Array));
				}
				object C = HxArray.getChildByIndex ((Array)(t1), s);
				if (!(C is DynamicObject)) {
					C = Boo.Lang.Runtime.RuntimeServices.Coerce ((C), typeof (DynamicObject));
				}
				b2 = (DynamicObject)(C);
				n.on_HxGameMenuAccept_type_id_insert (b2);
			}

			// Slip end edge is button count times spacing, e.g. 3 buttons gives 3 * 0.67 = 2.01.
			// The duplicate slip adds 0.0797886, giving 2.0897886.
			Viewer.BoatScene_Slip.set_end_edge_pos_dis (new Vector3 (menuList_V.length * mene_v, 0, 0));
			Viewer.Duplicate_Slip.set_end_edge_pos_dis (new Vector3 (menuList_V1.length * mene_v+0.0797886f, 0, 0));

			NotificationCenter.DefaultCenter ().PostNotification (this, "mask_screen_set_all_shield_open", "Menu_V_ShowArea");
			NotificationCenter.DefaultCenter ().PostNotification (this, "mask_screen_set_all_shield_open", "Menu_V1_ShowArea");
		} else if (Runtime.EqualityOperator (global::Reflect.field (e.data, "EventThingsName"), "VipTable")) {
			object E = o;
			if (!(o is Array)) {
				E = Boo.Lang.Runtime.RuntimeServices.Coerce ((E), typeof (Array));
			}
			int F = HxArray.getLength ((Array)(E));
			DynamicObject H = null;
			int I;
			I = default(int);
			// Turntable buttons stack upward from TurnTableParent, e.g. y, y + 0.67, y + 1.34.
			Vector3 J = Viewer.TurnTableParent.position;
			for (I = 0; I < F; ++I) {
				object L = o;
				if (!(o is Array)) {
					L = Boo.Lang.Runtime.RuntimeServices.Coerce ((L), typeof (Array));
				}
				object M = HxArray.getChildByIndex ((Array)(L), I);
				if (!(M is DynamicObject)) {
					M = Boo.Lang.Runtime.RuntimeServices.Coerce ((M), typeof (DynamicObject));
				}
				H = (DynamicObject)(M);
				Menu_Param K = new Menu_Param ();
				K.Gmenu_id = -1;
				// Type 2 places the button under TurnTableParent. It keeps Gmenu_id -1 and never
				// enters the sorted lists.
				K.Gmenu_type = 2;
				int xse = Runtime.UnboxInt32 (global::Reflect.field (H, "id"));
				K.win_id = xse;
				n.creatMenuBtn (K, J, H);
				J.y = J.y + mene_v;
			}
		}
	}

	/// <summary>
	/// _info must carry x, y, w and h for the sprite rectangle. pos is a world position set before
	/// parenting, and assigning transform.parent keeps that world position.
	/// </summary>
	private void creatMenuBtn (Menu_Param _menu_param, UnityEngine.Vector3 pos, DynamicObject _info)
	{
		GameObject N = (GameObject)UnityEngine.Object.Instantiate (Viewer.GameMenu_Btn);
		The_2D_Tile_Sprite_MeshUV O = (The_2D_Tile_Sprite_MeshUV)(N.GetComponent (typeof(The_2D_Tile_Sprite_MeshUV)));
		O.SpriteX = (Runtime.UnboxSingle (global::Reflect.field (_info, "x")));
		O.SpriteY = (Runtime.UnboxSingle (global::Reflect.field (_info, "y")));
		O.SpriteWidth = (Runtime.UnboxSingle (global::Reflect.field (_info, "w")));
		O.SpriteHeight = (Runtime.UnboxSingle (global::Reflect.field (_info, "h")));
		O.set_mesh_uv ();
		N.transform.position = (pos);
		_menu_param.GmenuBtn = (N);
		// Each button gets its own controller object under this menu, wired to the V_GameMenu_Btn
		// on the instance.
		GameObject P = new GameObject ("M_GameMenu_Btn");
		P.AddComponent ("M_GameMenu_Btn");
		P.transform.parent = (this.transform);
		M_GameMenu_Btn Q = ((M_GameMenu_Btn)(P.GetComponent (typeof(M_GameMenu_Btn))));

		Q.Viewer = ((V_GameMenu_Btn)(N.GetComponent (typeof(V_GameMenu_Btn))));
		Q.Msger = Msger;
		Q.Win_id = _menu_param.win_id;
		if (_menu_param.Gmenu_type == 0) {
			N.transform.parent = Viewer.BoatScene_SlipObj;
			Q.Slip = (Viewer.BoatScene_Slip);
		} else if (_menu_param.Gmenu_type == 1) {
			N.transform.parent = Viewer.Duplicate_SlipObj;
			Q.Slip = (Viewer.Duplicate_Slip);
		} else {
			N.transform.parent = Viewer.TurnTableParent;
			Q.Slip = (Viewer.BoatScene_Slip);
		}
	}

	/// <summary>
	/// Maps a window id to its slot in each list, and the slot decides left-to-right order. For
	/// example, id 7 gets boat slot 3 and duplicate slot 2, while id 2 appears only on the boat
	/// list.
	/// </summary>
	private void on_HxGameMenuAccept_type_id_insert (DynamicObject _info)
	{
		M_GameMenu g = this;
		int a = Runtime.UnboxInt32 (global::Reflect.field (_info, "id"));
		Menu_Param b = new Menu_Param ();
		b.Gmenu_id = -1;
		b.Gmenu_type = 0;
		b.win_id = a;
		int d = a;
		Menu_Param e = new Menu_Param ();
		e.Gmenu_id = -1;
		e.Gmenu_type = 1;
		e.win_id = a;
		int h = d;
		if (h == 14) {
			b.Gmenu_id = (7);
			e.Gmenu_id = 7;
		} else if (h == 12) {
			b.Gmenu_id = (6);
			e.Gmenu_id = 6;
		} else if (h == 11) {
			b.Gmenu_id = (5);
			e.Gmenu_id = 5;
		} else if (h == 7) {
			b.Gmenu_id = (3);
			e.Gmenu_id = 2;
		} else if (h == 6) {
			b.Gmenu_id = (4);
			e.Gmenu_id = 4;
		} else if (h == 3) {
			b.Gmenu_id = (1);
			e.Gmenu_id = 0;
		} else if (h == 2) {
			b.Gmenu_id = 0;
		} else if (h == 32) {
			b.Gmenu_id = (9);
			e.Gmenu_id = 9;
		} else if (h == 56) {
			b.Gmenu_id = (8);
			e.Gmenu_id = 8;
		} else if (h == 34) {
			b.Gmenu_id = (11);
			e.Gmenu_id = 11;
		} else if (h == 39) {
			b.Gmenu_id = (12);
			e.Gmenu_id = 12;
		} else if (h == 55) {
			b.Gmenu_id = (10);
			e.Gmenu_id = 10;
		} else if (h == 10) {
			b.Gmenu_id = (2);
			e.Gmenu_id = 1;
		} else if (h == 57) {
			b.Gmenu_id = 13;
			e.Gmenu_id = 13;
		} else if (h == 67) {
			b.Gmenu_id = (14);
			e.Gmenu_id = 14;
		} else if (h == 71) {
			b.Gmenu_id = (16);
			e.Gmenu_id = 16;
		} else if (h == 73) {
			b.Gmenu_id = (15);
			e.Gmenu_id = 15;
		}
		// Ids without a mapping keep -1 and create no button in that list.
		if (b.Gmenu_id != -1)
			g.menuSort (menuList_V, b, _info);
		if (e.Gmenu_id != -1)
			g.menuSort (menuList_V1, e, _info);
		
	}

	/// <summary>
	/// Inserts before the first entry with a larger Gmenu_id, so equal ids go after existing ones.
	/// Later entries shift right by one spacing. For example, with slots 0, 2, 5 at x 0, 0.67,
	/// 1.34, slot 3 takes 1.34 and slot 5 moves to 2.01.
	/// </summary>
	private void menuSort (UnityScript.Lang.Array _menuList, Menu_Param _menu_param, DynamicObject _info)
	{
		M_GameMenu i = this;
		int a = _menuList.length;
		int b = a;
		Menu_Param e = null;
		int f = 0;
		UnityEngine.Vector3 g;
		g = default(UnityEngine.Vector3);

		for (; f < a; ++f) {
			e = ((Menu_Param)(_menuList [f]));
			if (e.Gmenu_id > _menu_param.Gmenu_id) {
				b = f;
				g = e.pos_now;
				break;
			}
		}
		// An empty list, or a new smallest slot, starts at the slip object's position.
		if (f == 0) {
			if (_menu_param.Gmenu_type == 0)
				g = Viewer.BoatScene_SlipObj.position;
			else
				g = Viewer.Duplicate_SlipObj.position;
		} else if (f == a) {
			// No larger slot was found, so the button goes one spacing past the last entry.
			g = e.pos_now;
			g.x = g.x + mene_v;
		}
		// f continues from the insertion point, so only entries from there on shift.
		for (; f < a; ++f) {
			e = ((Menu_Param)(_menuList [f]));
			e.pos_now.x = e.pos_now.x + mene_v;
			e.GmenuBtn.transform.position = e.pos_now;
		}
		_menu_param.pos_now = g;
		i.creatMenuBtn (_menu_param, g, _info);
		// Spliced in at the found index, which keeps the list sorted by Gmenu_id.
		_menuList.splice (b, 0, _menu_param);
		
	}

	public virtual void on_release (Notification e)
	{
		DynamicObject a = new DynamicObject ();
		global::Reflect.setField (a, "EventType", "click");
		global::Reflect.setField (a, "EventNode", "Menu");
		global::Reflect.setField (a, "EventThingsName", "Show");
		global::Reflect.setField (a, "EventParam", null);
		// The first matching name wins. BackBoatBtn is reported as "UIMenuBlackShop", and an
		// unmatched sender leaves EventFrom unset.
		for (int b = 0; b < Extensions.get_length (buttonNameList); ++b) {
			if (Runtime.EqualityOperator (e.data, (Viewer.HashMap [buttonNameList [b]].Button).gameObject)) {
				global::Reflect.setField (a, "EventFrom", buttonNameList [b]);
				break;
			}
		}
		if (Runtime.EqualityOperator (e.data, (Viewer.HashMap ["BackBoatBtn"].Button).gameObject)) {
			global::Reflect.setField (a, "EventFrom", "UIMenuBlackShop");
		}
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", (a));
	}
}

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
