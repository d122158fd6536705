/*
 * Drives a boat-raiding screen: it wires the viewer's buttons and notifications, fills five boat
 * slots from server data, and counts down the refresh cooldown once per second. Server replies
 * arrive as notifications and are handled by on_HxBlackShopPlunder and on_HxBlackShopInfo. Player
 * clicks arrive through on_release and are sent back out as "main_on_event" notifications. The
 * transform arrays, recorded panel baselines, slot occupancy and server ids are shared between
 * these handlers. init must run first because it caches the viewer's transforms before anything
 * reads them.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class M_BoatPlunder : MonoBehaviour
{
	public V_BoatPlunder Viewer;
	public NotificationCenter Msger;
	public string ComeFrom;
	private GameObject titleBtn1;
	private C_WingBtn C_titleBtn1;
	private GameObject titleBtn2;
	private C_WingBtn C_titleBtn2;
	private C_AllInfoRightUp _CommonInfo_Control;
	private C_BoatSlaver _slaver_Control;
	/// <summary>
	/// Server "id" of the entry shown in each bottom panel, indexed by panel 0-4; the rob buttons
	/// send these values back.
	/// </summary>
	private int[] _index = new int[5];
	/// <summary>
	/// Far off-screen parking spot for pooled log items that are not in use.
	/// </summary>
	private Vector3 DisAppearPoint = new Vector3(-100000, -1111, -10000);
	private Transform refreshBtn;
	private GuiButtonWithEvent refreshBtnEvent;
	private TextMesh refreshTxt;
	/// <summary>
	/// UTC timestamp when the current cooldown began; with LeaveTimer it gives the countdown end.
	/// </summary>
	private double PlunderTagTime;
	private double LeaveTimer;
	private double CountdownTimer;
	private int plunderBoatNum;
	private Transform[] Boat_T;
	private Transform[] Boat_btn_T;
	private Transform[] Boat_bottom_t;
	private Transform[] Boat_Ship_t;
	/// <summary>
	/// Marks which of the five boatPos/boatBtnPos slots are already taken (1) during one fill of
	/// the boats.
	/// </summary>
	private int[] boatNumArr = new int[5];
	private Transform BoatPlunder_Top_Drag_Back;
	private Transform LogTipsItem;
	private float TipsItem_padding = 0.25f;
	private Transform LogTipsItem_StartPoint;
	private ArrayList LogTipsObjArr = new ArrayList();
	/// <summary>
	/// Original local positions of the five bottom panels, recorded once so the leftward shifts
	/// made after each raid can be undone.
	/// </summary>
	private ArrayList bottom_position = new ArrayList();
	/// <summary>
	/// Number of pooled log items in use since the last destoryItemList.
	/// </summary>
	private int NowArrayIndex;
	/// <summary>
	/// Scene positions for the five boat slots, indexed by the random slot number, not by the data
	/// index.
	/// </summary>
	[System.NonSerialized]
	public static Vector2[] boatPos = new Vector2[] { new Vector2(5.21f, -0.03160858f),
	       new Vector2(4.29f, 0.5f),
	       new Vector2(3.35f, -0.06213763f),
	       new Vector2(2.31f, -0.1267425f),
	       new Vector2(1.14f, 0.5778924f) };
	/// <summary>
	/// Button positions matching boatPos slot for slot.
	/// </summary>
	[System.NonSerialized]
	public static Vector2[] boatBtnPos = new Vector2[] { new Vector2(0.2144473f, 2.514354f),
	       new Vector2(1.49289f, 2.308177f),
	       new Vector2(2.715546f, 2.493526f),
	       new Vector2(3.913666f, 2.52023f),
	       new Vector2(5.04892f, 2.150011f) };
	public virtual void Start()
	{
		init();
	}
	/// <summary>
	/// The calls are ordered: initTransform fills the arrays, key_boat_bottom_position reads them,
	/// and later handlers rely on both. The cooldown timer starts at once and then repeats every
	/// second.
	/// </summary>
	public virtual void init()
	{
		initTransform();
		// Records the baseline before any raid can shift the panels.
		key_boat_bottom_position();
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBlackShopInfo");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBlackShopPlunder");
		Msger.AddObserver(this, "set_grip_num_text");
		refreshBtn = Viewer.HashMap["RefreshBtn"].GameObj.transform;
		refreshBtnEvent = Viewer.HashMap["RefreshBtn"].Button;
		refreshTxt = Viewer.HashMap["RefreshBtn"].text;
		_CommonInfo_Control = new C_AllInfoRightUp();
		_CommonInfo_Control.Build(Msger, 6, 10, 0);
		_CommonInfo_Control.setBtn();
		titleBtn1 = Viewer.HashMap["PlunderBtn"].GameObj;
		titleBtn2 = Viewer.HashMap["GripBtn"].GameObj;
		string[] strArr = new string[] { "btn1", "162", "162", "293", "332" };
		C_titleBtn1 = new C_WingBtn();
		C_titleBtn1.Build(Msger, titleBtn1, transform, strArr);
		strArr = new string[] { "btn2", "330", "241", "169", "169" };
		C_titleBtn2 = new C_WingBtn();
		C_titleBtn2.Build(Msger, titleBtn2, transform, strArr);
		// Hooks up the clicks only after the title buttons are built.
		releaseEvent();
		StartCoroutine_Auto(Msger.AsynPostNotification(this, "on_BoatPlunder_Btn_Created", ComeFrom));
		InvokeRepeating("timer_down", 0, 1);
	}
	/// <summary>
	/// Copies references only; the viewer still owns the transforms.
	/// </summary>
	private void initTransform()
	{
		Boat_T = Viewer.Boat_T;
		Boat_btn_T = Viewer.Boat_btn_T;
		Boat_bottom_t = Viewer.Boat_bottom_t;
		Boat_Ship_t = Viewer.Boat_Ship_t;
		BoatPlunder_Top_Drag_Back = Viewer.BoatPlunder_Top_Drag_Back;
		LogTipsItem_StartPoint = Viewer.Item_StartPoint;
	}
	private void releaseEvent()
	{
		// Every button reports to on_release, which tells them apart by the clicked GameObject's
		// name rather than by these keys.
		Viewer.HashMap["PlunderBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["GripBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["Close"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatBtn1"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatBtn2"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatBtn3"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatBtn4"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatBtn5"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatButtom1"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatButtom2"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatButtom3"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatButtom4"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BoatButtom5"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["RefreshBtn"].Button.AddObserver(this, "on_release");
	}
	/// <summary>
	/// Dispatches on the server event name. Both the first load and a refresh restore the panel
	/// baselines and then refill the boats.
	/// </summary>
	private void on_HxBlackShopPlunder(Notification e)
	{
		string EventThingsName = (string)Reflect.field(e.data, "EventThingsName");
		switch (EventThingsName)
		{
			case "onBlackShopPlunder":
				// Only the first load starts the cooldown clock, so reopening the list keeps the
				// earlier start time; a refresh below always restarts it.
				if (PlunderTagTime == 0) { PlunderTagTime = HxDate.timestamp_utc; }
				set_boatbottom_init_position();
				plunder_set_init(e);
				break;
			case "PlunderOther":
				object EventParam = Reflect.field(e.data, "EventParam");
				// A successful raid hides the target's boat, button and panel by moving them to y
				// -2000, then closes the gap in the panel row.
				if (object.Equals(Reflect.field(EventParam, "result"), "success"))
				{
					plunderBoatNum = System.Convert.ToInt32(Reflect.field(EventParam, "num"));
					int bj = -2000;
					Vector3 position_2 = Boat_T[plunderBoatNum].transform.localPosition;
					position_2.y = bj;
					Boat_T[plunderBoatNum].transform.localPosition = position_2;

					int bj1 = -2000;
					Vector3 position_3 = Boat_btn_T[plunderBoatNum].transform.localPosition;
					position_3.y = bj1;
					Boat_btn_T[plunderBoatNum].transform.localPosition = position_3;

					int bj2 = -2000;
					Vector3 position_4 = Boat_bottom_t[plunderBoatNum].transform.localPosition;
					position_4.y = bj2;
					Boat_bottom_t[plunderBoatNum].transform.localPosition = position_4;
					Boat_bottom_t_position_set(plunderBoatNum);
				}
				// The raid count is updated whether or not the raid succeeded.
				Viewer.BoatPlunder_Page_Up_Info_plunder_num_Value.text = ColorFont.getColorTextByQuality("Yellow", Std.@string(Reflect.field(EventParam, "robCount")));
				break;
			case "Refresh":
				PlunderTagTime = HxDate.timestamp_utc;
				set_boatbottom_init_position();
				plunder_set_init(e);
				break;
		}
	}
	private void key_boat_bottom_position()
	{
		for (int i = 0; i < 5; i++)
		{
			bottom_position.Add(Boat_bottom_t[i].transform.localPosition);
		}
	}
	private void set_boatbottom_init_position()
	{
		for (int i = 0; i < 5; i++)
		{
			Boat_bottom_t[i].transform.localPosition = (Vector3)bottom_position[i];
		}
	}
	/// <summary>
	/// Moves every panel after moveNum left by 1.5 units. For example, with moveNum 1, panels 2, 3
	/// and 4 each lose 1.5 in x. Shifts add up over several raids until
	/// set_boatbottom_init_position restores the baseline.
	/// </summary>
	private void Boat_bottom_t_position_set(int moveNum)
	{
		float x_num = 1.5f;
		for (int i = 0; i < 5; i++)
		{
			if (i > moveNum)
			{
				Vector3 position_2 = Boat_bottom_t[i].transform.localPosition;
				position_2.x = Boat_bottom_t[i].transform.localPosition.x - x_num;
				Boat_bottom_t[i].transform.localPosition = position_2;
			}
		}
	}
	/// <summary>
	/// Hides all five boats and their buttons by moving them to y -2000 before a refill.
	/// </summary>
	private void plunder_init_state()
	{
		for (int i = 0; i < 5; i++)
		{
			int bj = -2000;
			Vector3 position_1 = Boat_T[i].transform.localPosition;
			position_1.y = bj;
			Boat_T[i].transform.localPosition = position_1;

			int bj1 = -2000;
			Vector3 position_2 = Boat_btn_T[i].transform.localPosition;
			position_2.y = bj1;
			Boat_btn_T[i].transform.localPosition = position_2;
		}
	}
	/// <summary>
	/// Takes at most five entries. With three entries, boats 0-2, buttons 0-2 and panels 0-2 are
	/// filled, and the rest stay hidden or keep their restored baseline. Each shown boat i gets a
	/// random free slot for its position, while panel i, _index[i] and text i follow the data
	/// order.
	/// </summary>
	private void plunder_set_init(Notification e)
	{
		plunder_init_state();
		object EventParam = Reflect.field(e.data, "EventParam");
		object infoData = Reflect.field(EventParam, "data");
		object num = Reflect.field(EventParam, "count");
		Viewer.BoatPlunder_Page_Up_Info_plunder_num_Value.text = ColorFont.getColorTextByQuality("Yellow", Std.@string(num));
		int lenNum = 0;
		if (HxArray.getLength((Array)infoData) > 5)
		{
			lenNum = 5;
		}
		else
		{
			lenNum = HxArray.getLength((Array)infoData);
		}
		// Clearing the occupancy here is what lets getBoatNumRandom find a free slot on every
		// pass.
		boatNumArr = new int[] { 0, 0, 0, 0, 0 };
		for (int i = 0; i < lenNum; i++)
		{
			int boatNum = getBoatNumRandom();
			boatNumArr[boatNum] = 1;
			set_boat_show_hide(Boat_T[i], true, boatNum);

			set_boat_btn_show_hide(Boat_btn_T[i], true, boatNum);

			Vector3 position_2 = Boat_bottom_t[i].transform.localPosition;
			// Brings panel i into view by setting its y to 0; hidden panels sit at y -2000.
			position_2.y = 0;
			Boat_bottom_t[i].transform.localPosition = position_2;
			haxe.lang.DynamicObject data = (haxe.lang.DynamicObject)HxArray.getChildByIndex((Array)infoData, i);
			_index[i] = System.Convert.ToInt32(Reflect.field(data, "id"));

			set_plunder_text(data, i);
		}

		// Refresh cooldown length, counted from PlunderTagTime by timer_down.
		LeaveTimer = System.Convert.ToDouble(Reflect.field(EventParam, "refreshTime"));
		if (Reflect.field(EventParam, "slaveIconInfo") != null)
		{
			string str = (string)Reflect.field(EventParam, "slaveIconInfo");
			set_BoatPlunder_grip_evel_text(str);
		}
	}
	/// <summary>
	/// Handler for "set_grip_num_text" on Msger; the notification data must be a string.
	/// </summary>
	private void set_grip_num_text(Notification e)
	{
		string str = (string)e.data;
		set_BoatPlunder_grip_evel_text(str);
	}
	private void set_BoatPlunder_grip_evel_text(string str)
	{
		Viewer.BoatPlunder_grip_evel_text.text = ColorFont.getColorTextByQuality("Yellow", str);
	}
	/// <summary>
	/// Maps an index to a ship HashMap key from "one" to "six"; any other index returns null.
	/// </summary>
	private string get_plunder_building_name(int Num)
	{
		string str = null;
		switch (Num)
		{
			case 0: str = "one"; break;
			case 1: str = "two"; break;
			case 2: str = "three"; break;
			case 3: str = "four"; break;
			case 4: str = "five"; break;
			case 5: str = "six"; break;
		}
		return str;
	}
	/// <summary>
	/// Fills bottom panel num and ship num from one server entry. The entry provides name,
	/// strength, reward text, optional head and name-part sprite coordinates, and an optional
	/// quality colour.
	/// </summary>
	private void set_plunder_text(haxe.lang.DynamicObject ev, int num)
	{
		string name = Std.@string(Reflect.field(ev, "name"));
		object fight = Reflect.field(ev, "strength");
		string content = (string)Reflect.field(ev, "content");
		V_BoatPlunderButtom boatbottom = (V_BoatPlunderButtom)Boat_bottom_t[num].GetComponent(typeof(V_BoatPlunderButtom));
		var V_BoatPlunder_Ship = (V_BoatPlunder_Ship)Boat_Ship_t[num].GetComponent(typeof(V_BoatPlunder_Ship));
		// Realigns the ship's 2D overlay with its 3D anchors before the texts are filled.
		change_panel_postion(V_BoatPlunder_Ship.cam3d, V_BoatPlunder_Ship.Panel, V_BoatPlunder_Ship.PanelPoint, V_BoatPlunder_Ship.TitleIcon1, V_BoatPlunder_Ship.TitleIcon1Point, V_BoatPlunder_Ship.TitleIcon2, V_BoatPlunder_Ship.TitleIcon2Point, V_BoatPlunder_Ship.TitleIcon3, V_BoatPlunder_Ship.TitleIcon3Point);
		object head = Reflect.field(ev, "headPoint");
		object namePoint = Reflect.field(ev, "namePoint");//is Array
		object quality = Reflect.field(ev, "quality");
		boatbottom.BoatPlunder_Bottom_PlayerList_name_text.text = name;

		if (head != null)
		{
			SetIcon_point(boatbottom.BoatPlunder_Bottom_PlayerList_Head, System.Convert.ToInt32(Reflect.field(head, "X")), System.Convert.ToInt32(Reflect.field(head, "Y")));
		}
		if (namePoint != null)
		{
			int length = HxArray.getLength((Array)namePoint);
			// Name part i goes to the ship child keyed by get_plunder_building_name(i). It gets
			// the sprite coordinates from the entry's point and has its renderer switched on.
			for (int i = 0; i < length; i++)
			{
				object data = HxArray.getChildByIndex((Array)namePoint, i);
				Transform transform_1 = V_BoatPlunder_Ship.HashMap[get_plunder_building_name(i)].GameObj.transform;
				object point = Reflect.field(data, "point");
				The_2D_Tile_Sprite_MeshUV tile = (The_2D_Tile_Sprite_MeshUV)transform_1.GetComponent("The_2D_Tile_Sprite_MeshUV");
				tile.SpriteX = System.Convert.ToSingle(Reflect.field(point, "X"));
				tile.SpriteY = System.Convert.ToSingle(Reflect.field(point, "Y"));
				tile.set_mesh_uv();
				transform_1.renderer.enabled = true;
			}
		}
		boatbottom.BoatPlunder_Bottom_PlayerList_fight_text.text = ColorFont.getColorText("#ff6400", "战斗力 " + (fight));
		boatbottom.BoatPlunder_Bottom_PlayerList_reward_text.text = ColorFont.getColorText("#ffffff", content);
		TextMesh text1 = V_BoatPlunder_Ship.NameTxt;
		text1.text = name;
		// When a quality is given, the name is recoloured by it on both the ship label and the
		// panel.
		if (quality != null)
		{
			text1.text = boatbottom.BoatPlunder_Bottom_PlayerList_name_text.text = ColorFont.getColorTextByQuality((string)quality, name);
		}
	}
	/// <summary>
	/// Projects each anchor through cam3d to screen space and then back through Camera.main at
	/// depth 50. Only x and y are copied to the panel and the three icons, so each keeps its own z.
	/// This lets 2D elements follow a point seen by a separate 3D camera.
	/// </summary>
	public virtual void change_panel_postion(Camera cam3d, Transform Panel, Transform PanelPoint, Transform TitleIcon1, Transform TitleIcon1Point, Transform TitleIcon2, Transform TitleIcon2Point, Transform TitleIcon3, Transform TitleIcon3Point)
	{
		Camera cam = Camera.main;//2d 摄像机
		Vector3 postionOldPanel = cam3d.WorldToScreenPoint(PanelPoint.transform.position);//第一次位置转换
		Vector3 postionTitleIcon1 = cam3d.WorldToScreenPoint(TitleIcon1Point.transform.position);//第一次位置转换
		Vector3 postionTitleIcon2 = cam3d.WorldToScreenPoint(TitleIcon2Point.transform.position);//第一次位置转换
		Vector3 postionTitleIcon3 = cam3d.WorldToScreenPoint(TitleIcon3Point.transform.position);//第一次位置转换
		Vector3 newPanelPoint = cam.ScreenToWorldPoint(new Vector3(postionOldPanel.x, postionOldPanel.y, 50));//二次转换位置
		Vector3 newTitleIcon1Point = cam.ScreenToWorldPoint(new Vector3(postionTitleIcon1.x, postionTitleIcon1.y, 50));//二次转换位置
		Vector3 newTitleIcon2Point = cam.ScreenToWorldPoint(new Vector3(postionTitleIcon2.x, postionTitleIcon2.y, 50));//二次转换位置
		Vector3 newTitleIcon3Point = cam.ScreenToWorldPoint(new Vector3(postionTitleIcon3.x, postionTitleIcon3.y, 50));//二次转换位置
		float posNow_lan_left_x = newPanelPoint.x;//得到2d-x位置
		Vector3 panelPosition = Panel.transform.position;
		panelPosition.x = posNow_lan_left_x;
		Panel.transform.position = panelPosition;
		float posNow_lan_left_y = newPanelPoint.y;
		panelPosition = Panel.transform.position;
		panelPosition.y = posNow_lan_left_y;
		Panel.transform.position = panelPosition;
		float posNow_lan_right_x = newTitleIcon1Point.x;
		Vector3 icon1Position = TitleIcon1.transform.position;
		icon1Position.x = posNow_lan_right_x;
		TitleIcon1.transform.position = icon1Position;
		float posNow_lan_right_y = newTitleIcon1Point.y;
		icon1Position = TitleIcon1.transform.position;
		icon1Position.y = posNow_lan_right_y;
		TitleIcon1.transform.position = icon1Position;

		float posNow_lan_right_x1 = newTitleIcon2Point.x;
		Vector3 icon2Position = TitleIcon2.transform.position;
		icon2Position.x = posNow_lan_right_x1;
		TitleIcon2.transform.position = icon2Position;
		float posNow_lan_right_y1 = newTitleIcon2Point.y;
		icon2Position = TitleIcon2.transform.position;
		icon2Position.y = posNow_lan_right_y1;
		TitleIcon2.transform.position = icon2Position;

		float posNow_lan_right_x2 = newTitleIcon3Point.x;
		Vector3 icon3Position = TitleIcon3.transform.position;
		icon3Position.x = posNow_lan_right_x2;
		TitleIcon3.transform.position = icon3Position;
		float posNow_lan_right_y2 = newTitleIcon3Point.y;
		icon3Position = TitleIcon3.transform.position;
		icon3Position.y = posNow_lan_right_y2;
		TitleIcon3.transform.position = icon3Position;
	}
	/// <summary>
	/// Selects the icon's sprite cell by tile coordinates and rebuilds its UVs.
	/// </summary>
	private void SetIcon_point(Transform icon, int x, int y)
	{
		The_2D_Tile_Sprite_MeshUV tile = (The_2D_Tile_Sprite_MeshUV)icon.GetComponent("The_2D_Tile_Sprite_MeshUV");
		tile.SpriteX = x;
		tile.SpriteY = y;
		tile.set_mesh_uv();
	}
	/// <summary>
	/// Shown boats take both x and y from the given slot. Hiding only sets y to -20 and leaves x as
	/// it was.
	/// </summary>
	private void set_boat_show_hide(Transform gameobject_p, bool flag_s, int boatNum)
	{
		if (flag_s)
		{
			float boatPosX = boatPos[boatNum].x;
			Vector3 position_2 = gameobject_p.transform.localPosition;
			position_2.x = boatPosX;
			gameobject_p.transform.localPosition = position_2;

			float boatPosY = boatPos[boatNum].y;
			Vector3 position_3 = gameobject_p.transform.localPosition;
			position_3.y = boatPosY;
			gameobject_p.transform.localPosition = position_3;

		}
		else
		{
			int yPos2_1 = -20;
			Vector3 position_2_1 = gameobject_p.transform.localPosition;
			position_2_1.y = yPos2_1;
			gameobject_p.transform.localPosition = position_2_1;
		}
	}
	/// <summary>
	/// Same scheme as set_boat_show_hide, using the button slot table.
	/// </summary>
	private void set_boat_btn_show_hide(Transform gameobject_p, bool flag_s, int boatNum)
	{
		if (flag_s)
		{
			float boatBtnPosX = boatBtnPos[boatNum].x;
			Vector3 position_2 = gameobject_p.transform.localPosition;
			position_2.x = boatBtnPosX;
			gameobject_p.transform.localPosition = position_2;

			float boatBtnPosY = boatBtnPos[boatNum].y;
			Vector3 position_3 = gameobject_p.transform.localPosition;
			position_3.y = boatBtnPosY;
			gameobject_p.transform.localPosition = position_3;

		}
		else
		{
			int yPos2_1 = -20;
			Vector3 position_2_1 = gameobject_p.transform.localPosition;
			position_2_1.y = yPos2_1;
			gameobject_p.transform.localPosition = position_2_1;
		}
	}
	/// <summary>
	/// Picks again until it lands on a free slot. The loop ends because a fill uses at most five
	/// picks after boatNumArr is cleared, so a free slot always remains.
	/// </summary>
	private int getBoatNumRandom()
	{
		int num = Random.Range(0, 5);
		while (boatNumArr[num] == 1)
		{
			num = Random.Range(0, 5);
		}
		return num;
	}
	/// <summary>
	/// Resets the scroll page and sets its end distance to _v; the index argument is not read.
	/// </summary>
	private void Set_Drag_nums(Vector3 _v, int index)
	{
		Slip drag = (Slip)BoatPlunder_Top_Drag_Back.GetComponent("Slip");
		drag.reset_page_pos();
		drag.set_end_edge_pos_dis(_v);
	}
	/// <summary>
	/// Runs only for "onBlackShopInfo". It parks the old log items, sizes the scroll area, and lays
	/// out one item per entry going upward from the start point.
	/// </summary>
	private IEnumerator on_HxBlackShopInfo(Notification e)
	{
		if (!object.Equals(Reflect.field(e.data, "EventThingsName"), "onBlackShopInfo"))
			yield break;
		destoryItemList();
		object ObjArr = Reflect.field(e.data, "EventParam");
		float item_l = HxArray.getLength((Array)ObjArr);
		Transform _LogTipsItem = null;
		// The scroll extent is 0.25 units per entry; for example, 8 entries give a height of 2.0.
		Vector3 v3 = new Vector3(0, TipsItem_padding * item_l, 0);
		Set_Drag_nums(v3, 0);
		float x = LogTipsItem_StartPoint.localPosition.x;
		float y = LogTipsItem_StartPoint.localPosition.y;
		for (int i = 0; i < item_l; i++)
		{
			// Entry i sits at start.y + 0.25 × i, so entry 3 is 0.75 above the start point.
			Vector3 _point = new Vector3(x, TipsItem_padding * i + y, 0);
			create_item_info(_point, HxArray.getChildByIndex((Array)ObjArr, i));
		}
		//创建滚动区
		yield return new WaitForFixedUpdate();
		StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "mask_screen_set_all_shield_open", "BoatPlunder_Top_logList_Show_Area"));
	}
	private void send_area_show()
	{
		StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "mask_screen_set_all_shield_open", "BoatPlunder_Top_logList_Show_Area"));
	}
	/// <summary>
	/// Reuses pooled items before building new ones, so the pool only grows when a list is longer
	/// than any earlier one.
	/// </summary>
	private void create_item_info(Vector3 _pos, object _info)
	{
		C_BoatPlunderLogTipsItem item = null;
		if (NowArrayIndex < LogTipsObjArr.Count)
		{
			item = LogTipsObjArr[NowArrayIndex] as C_BoatPlunderLogTipsItem;
			item.SetPoint(_pos);
			item.Set_infoData(_pos, _info);
		}
		else
		{
			item = new C_BoatPlunderLogTipsItem();
			item.Build(Msger, Viewer.BoatPlunder_Top_logList_content.transform);
			item.Set_infoData(_pos, _info);
			LogTipsObjArr.Add(item);
		}
		NowArrayIndex++;
	}
	/// <summary>
	/// Keeps the items for reuse by moving them off-screen rather than destroying them.
	/// </summary>
	private void destoryItemList()
	{
		for (int i = 0; i < LogTipsObjArr.Count; i++)
		{
			C_BoatPlunderLogTipsItem item = LogTipsObjArr[i] as C_BoatPlunderLogTipsItem;
			item.SetPoint(DisAppearPoint);
		}
		NowArrayIndex = 0;
	}
	/// <summary>
	/// Tears down the child controls and pooled log items. The grip control is built only on first
	/// use, hence the null check.
	/// </summary>
	public virtual void M_Destroy()
	{
		C_titleBtn1.Destroy();
		C_titleBtn2.Destroy();
		_CommonInfo_Control.Destroy();
		if (_slaver_Control != null)
			_slaver_Control.Destroy();
		for (int i = 0; i < LogTipsObjArr.Count; i++)
		{
			var item = LogTipsObjArr[i] as C_BoatPlunderLogTipsItem;
			item.Destroy();
		}
		LogTipsObjArr.Clear();
	}
	/// <summary>
	/// Assumes the notification data is the clicked GameObject; the name of that object selects the
	/// action.
	/// </summary>
	public virtual void on_release(Notification e)
	{
		GameObject p = e.data as GameObject;
		string name = p.name;
		switch (name)
		{
			case "BoatPlunder_Button_Title1":
				requestSeaData();
				// Switching back to the raid tab hides the grip view if it was ever built.
				StartCoroutine_Auto(Msger.AsynPostNotification(this, "set_Btn_status", "btn1"));
				if (_slaver_Control != null)
				{
					_slaver_Control.SetHideViewer();
				}
				break;
			case "BoatPlunder_Button_Title2":
				requestGripData();
				StartCoroutine_Auto(Msger.AsynPostNotification(this, "set_Btn_status", "btn2"));
				break;

			case "BoatPlunder_Button_Close":
				// Resets the click layer before the screen moves back and the main layer is shown
				// again.
				ClickLayer.NowClickLayer = 0;
				StartCoroutine_Auto(Msger.AsynPostNotification(this, "on_HxBlackShopMoveBack", "ShowBack"));
				StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "show_hide_maincore", true));//通知显示底层
				break;

			case "BoatPlunder_refresh_time_btn":
				refreshPlunderBoat();
				break;
			// Rob button k sends the id and panel index of slot k-1, which the "PlunderOther"
			// reply later returns as "num".
			case "BoatPlunder_Bottom_PlayerList_rob_btn1":
				send_plunder_data(_index[0], 0);
				break;
			case "BoatPlunder_Bottom_PlayerList_rob_btn2":
				send_plunder_data(_index[1], 1);
				break;
			case "BoatPlunder_Bottom_PlayerList_rob_btn3":
				send_plunder_data(_index[2], 2);
				break;
			case "BoatPlunder_Bottom_PlayerList_rob_btn4":
				send_plunder_data(_index[3], 3);
				break;
			case "BoatPlunder_Bottom_PlayerList_rob_btn5":
				send_plunder_data(_index[4], 4);
				break;
		}
	}
	//刷新抢夺对象
	private void refreshPlunderBoat()
	{
		// Every request here is the same envelope of
		// EventType/EventNode/EventFrom/EventThingsName/EventParam, posted as "main_on_event".
		haxe.lang.DynamicObject EventParam = new haxe.lang.DynamicObject();
		Reflect.setField(EventParam, "EventType", "click");
		Reflect.setField(EventParam, "EventNode", "BlackShop");
		Reflect.setField(EventParam, "EventFrom", "UIBlackShopPlunder");
		Reflect.setField(EventParam, "EventThingsName", "Refresh");
		Reflect.setField(EventParam, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventParam);
	}
	public virtual void requestSeaData()
	{
		haxe.lang.DynamicObject EventParam = new haxe.lang.DynamicObject();
		Reflect.setField(EventParam, "EventType", "click");
		Reflect.setField(EventParam, "EventNode", "BlackShop");
		Reflect.setField(EventParam, "EventFrom", "UIBlackShopPlunder");
		Reflect.setField(EventParam, "EventThingsName", "Show");
		Reflect.setField(EventParam, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventParam);
	}
	/// <summary>
	/// Builds the grip control on first use and after that only shows it again; the init request is
	/// sent either way.
	/// </summary>
	public virtual void requestGripData()
	{
		if (_slaver_Control != null)
		{
			_slaver_Control.SetShowViewer();
		}
		else
		{
			_slaver_Control = new C_BoatSlaver();
			_slaver_Control.Build(Msger);
		}
		haxe.lang.DynamicObject EventParam = new haxe.lang.DynamicObject();
		Reflect.setField(EventParam, "EventType", "click");
		Reflect.setField(EventParam, "EventNode", "GripServant");
		Reflect.setField(EventParam, "EventFrom", "UIGripServant");
		Reflect.setField(EventParam, "EventThingsName", "Init");
		Reflect.setField(EventParam, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventParam);
	}
	/// <summary>
	/// The inner param carries the target id and the panel index for the server to echo back.
	/// </summary>
	private void send_plunder_data(int id, int num)
	{
		haxe.lang.DynamicObject eventParam = new haxe.lang.DynamicObject();
		Reflect.setField(eventParam, "indId", id);
		Reflect.setField(eventParam, "num", num);
		haxe.lang.DynamicObject EventParam = new haxe.lang.DynamicObject();
		Reflect.setField(EventParam, "EventType", "click");
		Reflect.setField(EventParam, "EventNode", "BlackShop");
		Reflect.setField(EventParam, "EventFrom", "UIBlackShopPlunder");
		Reflect.setField(EventParam, "EventThingsName", "PlunderOther");
		Reflect.setField(EventParam, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventParam);
	}
	/// <summary>
	/// Runs every second. The remaining time is the cooldown length plus its start minus now: with
	/// start 1000, length 600 and now 1300, 300 seconds remain.
	/// </summary>
	private void timer_down()
	{
		CountdownTimer = LeaveTimer + PlunderTagTime - HxDate.timestamp_utc;
		// Button state is only updated while the refresh button reference converts to true.
		if (refreshBtnEvent) refresh_timer_set();
	}
	/// <summary>
	/// While time remains, the button gets click layer 0, the sprite cell (837,284) and a red
	/// countdown. Once it reaches zero or below, it gets layer 1, cell (837,214) and a green zero.
	/// </summary>
	private void refresh_timer_set()
	{
		if (CountdownTimer > 0)
		{
			refreshBtnEvent.MyClickLayer = 0;
			Click_Refresh_Button_Statu("e5e5e5", 837, 284);
			set_gameobject_text_coolingTime("冷却时间：" + HxDate.time_to_string_format(CountdownTimer, "HH:mm:ss"), false);
		}
		else
		{
			refreshBtnEvent.MyClickLayer = 1;
			Click_Refresh_Button_Statu("933b01", 837, 214);
			set_gameobject_text_coolingTime("冷却时间：00:00:00", true);
		}
	}
	/// <summary>
	/// Swaps the button sprite cell and recolours its label to match the cooldown state.
	/// </summary>
	private void Click_Refresh_Button_Statu(string colorStr, int _X, int _Y)
	{
		The_2D_Tile_Sprite_MeshUV tile = (The_2D_Tile_Sprite_MeshUV)refreshBtn.GetComponent("The_2D_Tile_Sprite_MeshUV");
		tile.SpriteX = _X;
		tile.SpriteY = _Y;
		tile.set_mesh_uv();
		refreshTxt.text = ColorFont.getColorText(colorStr, "刷新船只");
	}
	/// <summary>
	/// A false flag means the cooldown is still running and shows in red; true shows green.
	/// </summary>
	private void set_gameobject_text_coolingTime(string text_s, bool flag)
	{
		TextMesh text = Viewer.BoatPlunder_time_ing;
		if (!flag)
		{
			text.text = ColorFont.getColorTextByQuality("Red", text_s);
		}
		else
		{
			text.text = ColorFont.getColorTextByQuality("Green", text_s);
		}
	}
}
