/*
 * Drives a menu panel of up to three entries in response to notifications. Awake subscribes the
 * component to "on_HxGameNewMenuAccept" and finds Game_Accept on the object named "Game". The
 * handler then branches on EventThingsName. An "Init" event saves the current click layer in
 * old_layer. It then has on_HxGameNewMenuAccept_init fill the texts and positions of the first
 * three function_trans and store one New_Menu per entry. A later "Show" event plays the panel
 * animation and then places the companion transforms function_trans[3..5] according to
 * array_length, so Init must come first. Until stop_update is called, Update keeps the click layer
 * pinned to 5.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MainSence_Accept : MonoBehaviour
{
	private float[] arry_pos;

	/// <summary>
	/// Needs at least six entries. Indices 0–2 each carry a TextWarp and are placed per menu entry.
	/// Indices 3–5 are their companions, placed in Show or dropped to y -30 during init.
	/// </summary>
	public Transform[] function_trans;

	/// <summary>
	/// Overwritten with each entry's "id" during init, so after a call it holds the id of the last
	/// entry processed.
	/// </summary>
	private int gameId;

	public Transform Game_new_animation;

	/// <summary>
	/// Found in Awake. During init, the menu type, id and insert values of its Game_Accept_param_my
	/// are copied into every New_Menu.
	/// </summary>
	public Game_Accept Game_Accept_my;

	[NonSerialized]
	private static float h_c = 0.73f;

	/// <summary>
	/// Entry count from the last Init, reset to 0 before counting. Show places companions only for
	/// 1, 2 or 3, so a count of 0 or above 3 leaves them where they are.
	/// </summary>
	public int array_length;

	/// <summary>
	/// Holds one New_Menu per processed entry, at most three, and is cleared on every Init.
	/// </summary>
	public ArrayList New_Menu_trans;

	/// <summary>
	/// The click layer in effect when Init arrived. MainSence_Button_Down_RT restores it on
	/// release.
	/// </summary>
	public int old_layer;

	private int MyClickLayer;

	private bool Updating;

	[NonSerialized]
	private static float w_c = 0.24f;

	/// <summary>
	/// Starting with layer 5 and Updating on means this component claims click layer 5 from its
	/// very first Update.
	/// </summary>
	public MainSence_Accept()
	{
		MyClickLayer = 5;
		Updating = true;
	}

	public virtual void Awake()
	{
		arry_pos = new float[6];
		arry_pos[0] = -1.74243f;
		arry_pos[1] = -0.9f;
		arry_pos[2] = 1.1f;
		arry_pos[3] = -1.2f;
		arry_pos[4] = 0.1f;
		arry_pos[5] = 1.4f;
		// Init calls New_Menu_trans.Clear, so Awake must have created the list before any Init
		// notification arrives.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameNewMenuAccept");
		Game_Accept_my = (Game_Accept)GameObject.Find("Game").GetComponent("Game_Accept");
		New_Menu_trans = new ArrayList();
	}

	public virtual void stop_update()
	{
		Updating = false;
	}

	/// <summary>
	/// While Updating is true, this resets ClickLayer.NowClickLayer to 5 every frame. Any other
	/// layer change is therefore undone one frame later until stop_update clears the flag.
	/// </summary>
	public virtual void Update()
	{
		if (Updating)
		{
			if (ClickLayer.NowClickLayer != MyClickLayer)
			{
				ClickLayer.NowClickLayer = MyClickLayer;
			}
		}
	}

	public virtual IEnumerator on_HxGameNewMenuAccept(Notification e)
	{
		// Any EventThingsName other than Init or Show falls through both branches and does
		// nothing.
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Init"))
		{
			New_Menu_trans.Clear();
			// The layer is captured before this component changes it, so the close button can
			// return to it.
			old_layer = ClickLayer.NowClickLayer;
			array_length = 0;
			on_HxGameNewMenuAccept_init(Reflect.field(e.data, "EventParam"));
		}
		else if (RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			// Claims layer 5 at once, then waits for the full Right_Show clip length, so the
			// companions are moved only after the animation has played.
			ClickLayer.NowClickLayer = 5;
			Game_new_animation.animation.Play("Right_Show");
			yield return new WaitForSeconds(Game_new_animation.animation["Right_Show"].clip.length);
			Vector3 vector;
			// Each branch sets hz_task_diN (N being the entry count) to z 0 and places
			// function_trans[3] through [2+N] at fixed points. For example, with 2 entries, [3]
			// goes to (-3.414594, -2.466352) and [4] to (-3.406134, -1.552232).
			if (array_length == 1)
			{
				vector = GameObject.Find("hz_task_di1").transform.localPosition;
				vector.z = 0f;
				GameObject.Find("hz_task_di1").transform.localPosition = vector;
				vector = function_trans[3].localPosition;
				vector.x = -3.414873f;
				function_trans[3].localPosition = vector;
				vector = function_trans[3].localPosition;
				vector.y = -1.528825f;
				function_trans[3].localPosition = vector;
			}
			else if (array_length == 2)
			{
				vector = GameObject.Find("hz_task_di2").transform.localPosition;
				vector.z = 0f;
				GameObject.Find("hz_task_di2").transform.localPosition = vector;
				vector = function_trans[3].localPosition;
				vector.x = -3.414594f;
				function_trans[3].localPosition = vector;
				vector = function_trans[3].localPosition;
				vector.y = -2.466352f;
				function_trans[3].localPosition = vector;
				vector = function_trans[4].localPosition;
				vector.x = -3.406134f;
				function_trans[4].localPosition = vector;
				vector = function_trans[4].localPosition;
				vector.y = -1.552232f;
				function_trans[4].localPosition = vector;
			}
			else if (array_length == 3)
			{
				vector = GameObject.Find("hz_task_di3").transform.localPosition;
				vector.z = 0f;
				GameObject.Find("hz_task_di3").transform.localPosition = vector;
				vector = function_trans[3].localPosition;
				vector.x = -3.450148f;
				function_trans[3].localPosition = vector;
				vector = function_trans[3].localPosition;
				vector.y = -3.60461f;
				function_trans[3].localPosition = vector;
				vector = function_trans[4].localPosition;
				vector.x = -3.478785f;
				function_trans[4].localPosition = vector;
				vector = function_trans[4].localPosition;
				vector.y = -2.609152f;
				function_trans[4].localPosition = vector;
				vector = function_trans[5].localPosition;
				vector.x = -3.516314f;
				function_trans[5].localPosition = vector;
				vector = function_trans[5].localPosition;
				vector.y = -1.598544f;
				function_trans[5].localPosition = vector;
			}
		}
	}

	/// <summary>
	/// Always walks three slots. A slot below array_length gets entry i's des text, a position
	/// picked by count and slot, and a New_Menu. A slot at or past the count gets an empty text and
	/// its companion function_trans[3+i] moved to y -30. Entries after the third are never read.
	/// </summary>
	public virtual void on_HxGameNewMenuAccept_init(object t_v)
	{
		TextWarp textWarp = null;
		object menus = t_v;
		// A param that is not already an Array is coerced to one by the Boo runtime before HxArray
		// counts it.
		if (!(t_v is Array))
		{
			menus = RuntimeServices.Coerce(menus, typeof(Array));
		}
		array_length = HxArray.getLength((Array)menus);
		for (int i = 0; i < 3; i++)
		{
			textWarp = (TextWarp)function_trans[i].GetComponent(typeof(TextWarp));
			Vector3 vector;
			if (i < array_length)
			{
				object menusForEntry = t_v;
				if (!(t_v is Array))
				{
					menusForEntry = RuntimeServices.Coerce(menusForEntry, typeof(Array));
				}
				object entryValue = HxArray.getChildByIndex((Array)menusForEntry, i);
				if (!(entryValue is DynamicObject))
				{
					entryValue = RuntimeServices.Coerce(entryValue, typeof(DynamicObject));
				}
				DynamicObject dynamicObject = (DynamicObject)entryValue;
				// A falsy des leaves the slot with an empty text. Otherwise des becomes a string
				// by being appended to the empty string.
				if (RuntimeServices.ToBool(Reflect.field(dynamicObject, "des")))
				{
					textWarp.or_text = RuntimeServices.op_Addition(string.Empty, Reflect.field(dynamicObject, "des"));
					// Wrap length is 1.8 for counts 1 to 3. For any larger count, the earlier
					// value stays.
					switch (array_length)
					{
					case 1:
						textWarp.warp_len = 1.8f;
						break;
					case 2:
						textWarp.warp_len = 1.8f;
						break;
					case 3:
						textWarp.warp_len = 1.8f;
						break;
					}
					textWarp.fomat_text();
				}
				else
				{
					textWarp.or_text = string.Empty;
					textWarp.fomat_text();
				}
				// Trace for a count of 2: slot 0 moves to (-1.698336, -2.249193) and slot 1 to
				// (-1.678626, -1.427028), while slot 2 takes the else branch below. For counts
				// above 3, no case matches and positions are kept.
				switch (array_length)
				{
				case 1:
					if (i == 0)
					{
						vector = function_trans[i].localPosition;
						vector.x = -1.74243f;
						function_trans[i].localPosition = vector;
					}
					vector = function_trans[i].localPosition;
					vector.y = -1.411969f;
					function_trans[i].localPosition = vector;
					break;
				case 2:
					if (i == 0)
					{
						vector = function_trans[i].localPosition;
						vector.x = -1.698336f;
						function_trans[i].localPosition = vector;
						vector = function_trans[i].localPosition;
						vector.y = -2.249193f;
						function_trans[i].localPosition = vector;
					}
					else if (i == 1)
					{
						vector = function_trans[i].localPosition;
						vector.x = -1.678626f;
						function_trans[i].localPosition = vector;
						vector = function_trans[i].localPosition;
						vector.y = -1.427028f;
						function_trans[i].localPosition = vector;
					}
					break;
				case 3:
					if (i == 0)
					{
						vector = function_trans[i].localPosition;
						vector.x = -1.726358f;
						function_trans[i].localPosition = vector;
						vector = function_trans[i].localPosition;
						vector.y = -3.393003f;
						function_trans[i].localPosition = vector;
					}
					else if (i == 1)
					{
						vector = function_trans[i].localPosition;
						vector.x = -1.763305f;
						function_trans[i].localPosition = vector;
						vector = function_trans[i].localPosition;
						vector.y = -2.433102f;
						function_trans[i].localPosition = vector;
					}
					else if (i == 2)
					{
						vector = function_trans[i].localPosition;
						vector.x = -1.716036f;
						function_trans[i].localPosition = vector;
						vector = function_trans[i].localPosition;
						vector.y = -1.454077f;
						function_trans[i].localPosition = vector;
					}
					break;
				}
				// x, y, w, h, scalseX, scalseY and IsCreat are unboxed from the entry. The Gmenu
				// values come from the shared Game_Accept param, so every New_Menu from one Init
				// has the same ones.
				New_Menu new_Menu = new New_Menu();
				new_Menu.x = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "x"));
				new_Menu.y = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "y"));
				new_Menu.width = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "w"));
				new_Menu.height = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "h"));
				new_Menu.scalex = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "scalseX"));
				new_Menu.scaley = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "scalseY"));
				new_Menu.IsCreat = RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "IsCreat"));
				gameId = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "id"));
				new_Menu.Gmenu_type = Game_Accept_my.Game_Accept_param_my.Gmenu_type;
				new_Menu.Gmenu_id = Game_Accept_my.Game_Accept_param_my.Gmenu_id;
				new_Menu.Gmenu_insert = Game_Accept_my.Game_Accept_param_my.Gmenu_insert;
				New_Menu_trans.Add(new_Menu);
			}
			else
			{
				textWarp.or_text = string.Empty;
				textWarp.fomat_text();
				// Only y changes, so the companion keeps its x and z.
				vector = function_trans[3 + i].localPosition;
				vector.y = -30f;
				function_trans[3 + i].localPosition = vector;
			}
		}
	}

	public virtual void Main()
	{
	}
}
