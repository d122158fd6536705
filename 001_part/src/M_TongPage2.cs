/*
 * Runs one chapter page of a map panel. It listens on a NotificationCenter for "Init",
 * "CheckGateInfo" and "Show" messages, creates building markers for unlocked and locked gates, and
 * handles clicks on the page and back buttons. "Init" sets CurrentChapter, destroys the old
 * markers, fills fixed slots in order, adjusts the paging buttons and scrolls the sea map.
 * "CheckGateInfo" resizes the info panel and shows it at the position last received by
 * tongWeimingChapterInfoPos, so that message must arrive first. A page click posts a "ChangePage"
 * event with the neighbouring chapter number to the default center instead of changing the page
 * here.
 */
using System;
using System.Collections;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_TongPage2 : MonoBehaviour
{
	public V_TongPage2 Viewer;

	public NotificationCenter Msger;

	private int CurrentChapter;

	private ArrayList MapInfoArr;

	private Vector3 WeimingShowPos;

	/// <summary>
	/// Six marker slots. Unlocked gates take slots first, then locked gates take the following
	/// ones, using mapNum. More than six gates in total makes create_map index past the end and
	/// throw.
	/// </summary>
	private Vector2[] mapPosition;

	private Vector2[] seaMapPosition;

	/// <summary>
	/// Captured once in init as the baseline, so each resize of the info panel starts from the
	/// original height instead of building on the previous one.
	/// </summary>
	private Vector3 BackObjOrginScale;

	/// <summary>
	/// Index of the next free slot in mapPosition; reset to 0 on every Init.
	/// </summary>
	private int mapNum;

	public M_TongPage2()
	{
		MapInfoArr = new ArrayList();
		mapPosition = new Vector2[6]
		{
			new Vector2(-0.6343071f, 2.333077f),
			new Vector2(0.3122832f, 1.338279f),
			new Vector2(1.246886f, 2.317653f),
			new Vector2(2.290888f, 1.331955f),
			new Vector2(3.127966f, 2.326423f),
			new Vector2(4.028555f, 1.336638f)
		};
		seaMapPosition = new Vector2[5]
		{
			new Vector2(6.692615f, 1.319565f),
			new Vector2(11.01118f, 3.918701f),
			new Vector2(14.33275f, 4.798409f),
			new Vector2(15.7696f, 1.319565f),
			new Vector2(21.44184f, 5.093987f)
		};
	}

	public virtual void Start()
	{
		// init runs before any listener is registered, so BackObjOrginScale is already set when a
		// "CheckGateInfo" message first resizes BackObj.
		init();
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		Msger.AddObserver(this, "tongPageAutoFixCameraSet");
		Msger.AddObserver(this, "tongPageOnMessageCome2");
		Msger.AddObserver(this, "tongWeimingChapterInfoPos");
		// Sent only after the three observers above are registered, carrying this page's id 2.
		Msger.PostNotification(this, "tongPageCreateDone", 2);
		Viewer.HashMap["btn_beforePage"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["btn_nextPage"].Button.AddObserver(this, "on_release");
		Viewer.BtnBackObj.AddObserver(this, "on_release");
	}

	private void init()
	{
		BackObjOrginScale = Viewer.BackObj.transform.localScale;
	}

	private void tongPageOnMessageCome2(Notification e)
	{
		// Dispatches on EventThingsName; any other name is ignored.
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Init"))
		{
			tong_weiming_page_init((DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject)));
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "CheckGateInfo"))
		{
			tongWeimingChapterInfoInit(Reflect.field(e.data, "EventParam"));
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			// Posting 2 to this page's own camera handler moves the page on screen, since
			// tongPageAutoFixCameraSet treats 2 as this page.
			Msger.PostNotification(this, "tongPageAutoFixCameraSet", 2);
			Msger.PostNotification(this, "onTipTypeBtnClicked", 2);
		}
	}

	private void tongWeimingChapterInfoPos(Notification e)
	{
		WeimingShowPos = (Vector3)e.data;
	}

	private void on_release(Notification e)
	{
		// e.data is the released GameObject, compared against each button in turn.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["btn_beforePage"].GameObj))
		{
			change_seaMap(null);
			// CurrentChapter is left unchanged here; only tong_weiming_page_init sets it.
			sendMessage(CurrentChapter - 1, "ChangePage");
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["btn_nextPage"].GameObj))
		{
			change_seaMap(null);
			sendMessage(CurrentChapter + 1, "ChangePage");
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Viewer.BtnBackObj.gameObject, e.data))
		{
			// Hides the info panel by moving it to (-1000, -1000) and sets
			// ClickLayer.NowClickLayer to 1.
			Viewer.HashMap["weimingInfo"].GameObj.transform.position = new Vector3(-1000f, -1000f, 0f);
			ClickLayer.NowClickLayer = 1;
		}
	}

	private void tongWeimingChapterInfoInit(object _param)
	{
		string text = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(_param, typeof(string));
		string[] separator = new string[1]
		{
			"<n>"
		};
		// Lines are separated by "<n>"; empty pieces are dropped, so they do not add height.
		string[] array = text.Split(separator, StringSplitOptions.RemoveEmptyEntries);
		int length = array.Length;
		// Height grows by 0.14 per line. For example, three lines with a base y of 1 give 1.42.
		// Width and depth keep their original values.
		Vector3 localScale = new Vector3(BackObjOrginScale.x, BackObjOrginScale.y + 0.14f * float.Parse(length.ToString()), BackObjOrginScale.z);
		Viewer.BackObj.transform.localScale = localScale;
		Viewer.InfoTextMesh.change_text(text);
		Viewer.HashMap["weimingInfo"].GameObj.transform.position = WeimingShowPos;
	}

	private void sendMessage(object _param, string _eventThingsName)
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "TongPanel");
		Reflect.setField(dynamicObject, "EventFrom", "UIWeiMing");
		Reflect.setField(dynamicObject, "EventThingsName", _eventThingsName);
		Reflect.setField(dynamicObject, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}

	private void tong_weiming_page_init(DynamicObject _data)
	{
		// Must be set before the title, set_page_btn and change_seaMap, since all three read it.
		CurrentChapter = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "CurrentChapter"));
		object totalGate = Reflect.field(_data, "TotalGate");
		object lockGate = Reflect.field(_data, "LockGate");
		Viewer.TitleObjText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("第", CurrentChapter), "章");
		// Old markers are destroyed before the slot counter restarts, so new markers reuse slots
		// from 0.
		clear_map();
		mapNum = 0;
		// Unlocked gates are placed before locked ones, so locked markers follow them in the slot
		// order.
		set_map(totalGate);
		set_lock_map(lockGate);
		set_page_btn();
		change_seaMap(null);
	}

	private void clear_map()
	{
		int count = MapInfoArr.Count;
		// Assumes every entry is a C_TongBuilding; the list is emptied only after each one is
		// destroyed.
		C_TongBuilding c_TongBuilding = null;
		for (int i = 0; i < count; i++)
		{
			c_TongBuilding = (MapInfoArr[i] as C_TongBuilding);
			c_TongBuilding.Destroy();
		}
		MapInfoArr.Clear();
	}

	private void set_map(object chapter_info)
	{
		Array chapterArray = (Array)Boo.Lang.Runtime.RuntimeServices.Coerce(chapter_info, typeof(Array));
		int length = HxArray.getLength(chapterArray);
		for (int i = 0; i < length; i++)
		{
			object child_index = HxArray.getChildByIndex(chapterArray, i);
			DynamicObject info = (DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(child_index, typeof(DynamicObject));
			create_map(info, mapNum++);
		}
	}

	private void set_lock_map(object chapter_info)
	{
		Array chapterArray = (Array)Boo.Lang.Runtime.RuntimeServices.Coerce(chapter_info, typeof(Array));
		int length = HxArray.getLength(chapterArray);
		for (int i = 0; i < length; i++)
		{
			object child_index = HxArray.getChildByIndex(chapterArray, i);
			DynamicObject info = (DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(child_index, typeof(DynamicObject));
			create_lock_map(info, mapNum++);
		}
	}

	/// <summary>
	/// Chapters 1 and 13 are the ends. There, the button with no neighbour is moved to world z
	/// -1100 and the other is set back to local z 0. Middle chapters reset both buttons to local z
	/// 0.
	/// </summary>
	private void set_page_btn()
	{
		if (CurrentChapter == 1)
		{
			Vector3 beforeBtnPos = Viewer.HashMap["btn_beforePage"].GameObj.transform.position;
			beforeBtnPos.z = -1100;
			Viewer.HashMap["btn_beforePage"].GameObj.transform.position = beforeBtnPos;
			Vector3 nextBtnPos = Viewer.HashMap["btn_nextPage"].GameObj.transform.localPosition;
			nextBtnPos.z = 0;
			Viewer.HashMap["btn_nextPage"].GameObj.transform.localPosition = nextBtnPos;
		}
		else if (CurrentChapter == 13)
		{
			Vector3 nextBtnPos = Viewer.HashMap["btn_nextPage"].GameObj.transform.position;
			nextBtnPos.z = -1100;
			Viewer.HashMap["btn_nextPage"].GameObj.transform.position = nextBtnPos;
			Vector3 beforeBtnPos = Viewer.HashMap["btn_beforePage"].GameObj.transform.localPosition;
			beforeBtnPos.z = 0;
			Viewer.HashMap["btn_beforePage"].GameObj.transform.localPosition = beforeBtnPos;
		}
		else
		{
			Vector3 beforeBtnPos = Viewer.HashMap["btn_beforePage"].GameObj.transform.localPosition;
			beforeBtnPos.z = 0;
			Viewer.HashMap["btn_beforePage"].GameObj.transform.localPosition = beforeBtnPos;
			Vector3 nextBtnPos = Viewer.HashMap["btn_nextPage"].GameObj.transform.localPosition;
			nextBtnPos.z = 0;
			Viewer.HashMap["btn_nextPage"].GameObj.transform.localPosition = nextBtnPos;
		}
	}

	public virtual void change_seaMap(Notification e)
	{
		// Each chapter shifts the sea map 7 units left. Chapter 1 gives x = 0, and chapter 3 gives
		// -(3 - 1) * 7 = -14.
		int x = -1 * (CurrentChapter - 1) * 7;
		Vector3 vector = Viewer.SeaMap.localPosition;
		vector.x = x;
		Viewer.SeaMap.localPosition = vector;
	}

	private void create_map(DynamicObject _info, int mapNum)
	{
		// Markers sit at z 1 at the slot's x and y, parented under this page's transform through
		// Build.
		Vector3 _position = new Vector3(mapPosition[mapNum].x, mapPosition[mapNum].y, 1f);
		C_TongBuilding c_TongBuilding = new C_TongBuilding();
		c_TongBuilding.Build(Msger, Viewer.SmallMapBase, transform);
		c_TongBuilding.createMap(_info, _position);
		MapInfoArr.Add(c_TongBuilding);
	}

	private void create_lock_map(DynamicObject _info, int mapNum)
	{
		Vector3 _position = new Vector3(mapPosition[mapNum].x, mapPosition[mapNum].y, 1f);
		C_TongBuilding c_TongBuilding = new C_TongBuilding();
		c_TongBuilding.Build(Msger, Viewer.SmallMapBase, transform);
		c_TongBuilding.createLockMap(_info, _position);
		MapInfoArr.Add(c_TongBuilding);
	}

	private void tongPageAutoFixCameraSet(Notification e)
	{
		// 2 matches the page id this page announces in tongPageCreateDone. That value shows and
		// re-anchors the page; any other value moves it off screen to (-1000, -1000).
		int num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data);
		if (num == 2)
		{
			Viewer.transform.localPosition = new Vector3(0f, 0f, 0f);
			set_fix_screen_init(Viewer.Introduction);
			set_fix_screen_init(Viewer.BeforePages);
			set_fix_screen_init(Viewer.NextPages);
			set_fix_screen_init(Viewer.Title);
			set_fix_screen_init(Viewer.ShieldUp);
		}
		else
		{
			Viewer.transform.localPosition = new Vector3(-1000f, -1000f, 0f);
		}
	}

	private void set_fix_screen_init(GameObject _trans)
	{
		// Looks up the component by type name and assumes each passed object has one.
		AutoFixScreen autoFixScreen = (AutoFixScreen)_trans.GetComponent("AutoFixScreen");
		autoFixScreen.set_location_autoIsFalse();
	}
}
