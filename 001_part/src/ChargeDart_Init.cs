/*
 * Drives an escort screen built from Unity TextMesh and sprite objects, reacting to notifications
 * posted through NotificationCenter. Awake registers three observers and caches the Slip scroll
 * components, then on_HxGangEscort_Init routes each payload by its EventThingsName to fill the
 * player or gang list, the ranking list, the status panel or the timers. List rows are pooled:
 * rows are instantiated only when a payload is longer than any earlier one, and later updates
 * rewrite their text and set surplus rows to z -1000. The Init payload sets identifyNum, which
 * Ranking updates read to pick their third column, so Init should arrive before Ranking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class ChargeDart_Init : MonoBehaviour
{
	public Transform playerSingle_T;
   	public Transform ganeSingle_T;
	public Transform PlayerStartPoint;
	public Transform PlayerSlipDrag_T;
	public Transform PlayerListBtn_T;
	public Transform GangListBtn_T;
	public Transform rankSingle_T;
	public Transform RankStartPoint;
	public Transform RankSlipDrag_T;
	public Transform CarStatuSlipDrag_T;
	public Transform color_t;
	public Transform progress_t;
	public Transform usetocarBtn_T;
	public Transform cleanTimeBtn_T;
	public Transform identity_T;
	public Transform playerListTitle_T;
	public Transform rankTitle_T;
	public Transform NoCleanTime_T;
	public Transform CleanTip_T;
	public Transform usetocarPoints_T;
	public Transform usetocarPointsFixed_T;
	public Transform needPoints_T;
	public Transform needPointsFixed_T;
	public Transform progressText_T;
	public Transform carRunTimer_T;
	public Transform coolTimer_T;
	public bool isEffect = false;
	public Transform boatOwnName_T;
	public Transform boats_T;
	/// <summary>
	/// Cost of one use, read from oneCost in initSet and compared with myPointNum to set isEffect.
	/// </summary>
	int hurtPointNum = 0;
	int myPointNum = 0;
	/// <summary>
	/// Current and maximum durability from the Init payload; their ratio times 100 is broadcast as
	/// set_blood.
	/// </summary>
	double _curPro = 0;
	double _maxPro = 0;
	private TextMesh progressTextMesh;				//进度
	private int identifyNum;
	/// <summary>
	/// Vertical spacing per pooled row: new player rows are placed i * 0.44 above PlayerStartPoint,
	/// rank rows i * 0.2 above RankStartPoint, and the same factors size the scroll limits.
	/// </summary>
	private double playerY_start = 0.44f;
	private double rankY_start = 0.2f;
	private bool isSetSlip = false;

	private Slip RankSlipDrag_Slip;
	private Slip PlayerSlipDrag_Slip;
	private Slip CarStatuSlipDrag_Slip;

	/// <summary>
	/// Pools of instantiated row Transforms; the matching counters are resynced to Count after each
	/// growth, so they only grow and index i always refers to the same row object.
	/// </summary>
	private ArrayList PlayerListArray;
	private int playerListNums = 0;

	private ArrayList RankArray;
	private int RankNums = 0;

	private double totalNums = 2.931099F;
	private double progessWidth = 287;


	public virtual void Awake()
	{
		// Each observed name matches a method below with the same name.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGangEscort_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_AniFight_WinFailWindows_close");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_Fight_page");
		RankSlipDrag_Slip = (Slip)RankSlipDrag_T.GetComponent(typeof(Slip));
		PlayerSlipDrag_Slip = (Slip)PlayerSlipDrag_T.GetComponent(typeof(Slip));
		CarStatuSlipDrag_Slip = (Slip)CarStatuSlipDrag_T.GetComponent(typeof(Slip));
		PlayerListArray = new ArrayList();
		RankArray = new ArrayList();
		// Starts with the cool-down shown as zero and the clear button hidden, the same state a
		// CoolTime of "00:00:00" or a Clearup event produces.
		set_gameobject_text_contents(coolTimer_T.gameObject, "00:00:00");
		isCleanTime(false);
	}


	public virtual void on_HxGangEscort_Init(Notification e)
	{
		// Each EventThingsName value picks one branch; a value that matches none of them is
		// ignored.
		object a = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(a, "PlayerList"))
		{
			// Both list buttons get the same sprite cell for player and gang lists; the type
			// argument passed below (1 here, 0 for GangList) is what decides whether attack
			// buttons are shown.
			this.pic_position_set_more(PlayerListBtn_T.gameObject, 838, 1, 168);
			this.pic_position_set_more(GangListBtn_T.gameObject,838, 1, 168);
			StartCoroutine_Auto(this.playerListInit(Reflect.field(e.data, "EventParam"), 1));
			this.set_gameobject_text_contents(playerListTitle_T.gameObject, "身份          玩家名称          等级       战斗力");
		}
		else
		{
			if (RuntimeServices.EqualityOperator(a, "Ranking"))
			{
				this.StartCoroutine_Auto(this.rankInit(Reflect.field(e.data, "EventParam")));
			}
			else
			{
				if (RuntimeServices.EqualityOperator(a, "Init"))
				{
					this.StartCoroutine_Auto(this.initSet((DynamicObject)Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(DynamicObject))));
				}
				else
				{
					if (RuntimeServices.EqualityOperator(a, "Countdown"))
					{
						this.set_gameobject_text_contents(carRunTimer_T.gameObject,(string)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(string)));
					}
					else
					{
						if (RuntimeServices.EqualityOperator(a, "CoolTime"))
						{
							this.set_gameobject_text_contents(coolTimer_T.gameObject, (string)Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(string)));
							// Only the exact string "00:00:00" hides the clear button; any other
							// countdown text, even a malformed one, shows it.
							if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventParam"), "00:00:00"))
							{
								this.isCleanTime(false);
								this.set_gameobject_text_contents(this.coolTimer_T.gameObject, "00:00:00");
							}
							else
							{
								this.isCleanTime(true);
							}
						}
						else
						{
							if (RuntimeServices.EqualityOperator(a, "Clearup"))
							{
								this.isCleanTime(false);
								this.set_gameobject_text_contents(this.coolTimer_T.gameObject, "00:00:00");
							}
							else
							{
								if (RuntimeServices.EqualityOperator(a, "GangList"))
								{
									this.pic_position_set_more(PlayerListBtn_T.gameObject, 838, 1, 168);
									this.pic_position_set_more(GangListBtn_T.gameObject,838, 1, 168);
									StartCoroutine_Auto(this.playerListInit(Reflect.field(e.data, "EventParam"), 0));
									this.set_gameobject_text_contents(playerListTitle_T.gameObject, "                玩家名称          等级      战斗力");
								}
							}
						}
					}
				}
			}
		}
	}

	private void on_AniFight_WinFailWindows_close(Notification e)
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "ChargeDart_Page_carStatu_cut_Text_layer_change_for_infocheck", 14);
		// Puts the boats back at x 0, undoing the x -10000 set by on_Fight_page.
		boats_T.localPosition = new Vector3(0f, boats_T.localPosition.y, boats_T.localPosition.z);
	}

	private void on_Fight_page(Notification e)
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "ChargeDart_Page_carStatu_cut_Text_layer_change_for_infocheck", 9);
		boats_T.localPosition = new Vector3(-10000f, boats_T.localPosition.y, boats_T.localPosition.z);
	}

	/// <summary>
	/// Sizes the row pool, fills one row per array entry, sets the scroll limit to listNum * 0.44
	/// (5 rows give 2.2), and posts the mask notification only after one fixed-update step has been
	/// waited out.
	/// </summary>
	public virtual IEnumerator playerListInit(object ev, int type)
	{
		int listNum = HxArray.getLength((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)));
		// Grows the pool only for a longer list; in both branches Create_PlayerIetm then sets
		// surplus rows to z -1000, e.g. a pool of 8 and a list of 5 leaves rows 5 to 7 at -1000.
		if (listNum > playerListNums)
		{
			this.Create_PlayerList_Ietm(listNum,-10);
			this.Create_PlayerIetm(listNum);
		}
		else
		{
			this.Create_PlayerIetm(listNum);
		}
		for (int i = 0; i < listNum; i++)
		{
			this.Set_playerList_Data(i, HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), i), type);
		}
		this.setSlipLimit(PlayerSlipDrag_T, (float)(listNum * playerY_start), false);
		yield return new WaitForFixedUpdate();
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "ChargeDart_Page_AllUser_cut_middle_Item_info_Show_Area");
	}

	/// <summary>
	/// Reads a row entry by position: 0 is the fight id, 1 the name, 2 the level, 3 the fighting
	/// value and 4, when equal to 1, selects sprite x 162 instead of 108 for the type icon.
	/// </summary>
	public virtual void Set_playerList_Data(int num, object ev, int type)
	{
		Transform playerT = (Transform)PlayerListArray[num];
		GameObject level_text = playerT.FindChild("ChargeDart_Page_Name").gameObject;
		GameObject level_text2 = playerT.FindChild("ChargeDart_Page_Level").gameObject;
		GameObject level_text3 = playerT.FindChild("ChargeDart_Page_Fighting_text").gameObject;
		GameObject level_text4 = playerT.FindChild("ChargeDart_Page_Attack_Btn").gameObject;
		GameObject level_text5 = playerT.FindChild("ChargeDart_Page_Type").gameObject;
		if (RuntimeServices.EqualityOperator(HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), 4), 1))
		{
			this.pic_position_set(level_text5, 162);
		}
		else
		{
			this.pic_position_set(level_text5, 108);
		}
		// With type 1 the attack button and type icon render and the button's click component is
		// given the boats and the fight id; with any other type they are hidden and the click
		// component keeps whatever values it had before.
		if (type == 1)
		{
			level_text4.transform.FindChild("ChargeDart_Page_Attack_Btn_text").renderer.enabled = true;
			level_text4.transform.renderer.enabled = true;
			level_text5.transform.renderer.enabled = true;
			ChargeDart_Click_Event _chargeClickEvent = (ChargeDart_Click_Event)level_text4.GetComponent("ChargeDart_Click_Event");
			_chargeClickEvent.Boats_T = boats_T;
			_chargeClickEvent.FightId =(int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), 0));
		}
		else
		{
			level_text4.transform.FindChild("ChargeDart_Page_Attack_Btn_text").renderer.enabled = false;
			level_text4.transform.renderer.enabled = false;
			level_text5.transform.renderer.enabled = false;
		}
		TextWarp Tw = (TextWarp)level_text.GetComponent("TextWarp");
		// Appending string.Empty turns the boxed value into text, so a null entry becomes an empty
		// name instead of throwing.
		Tw.or_text = HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), 1) + string.Empty;
		Tw.fomat_text();
		this.set_gameobject_text_contents(level_text2, HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), 2) + string.Empty);
		this.set_gameobject_text_contents(level_text3, HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), 3) + string.Empty);
	}

	public virtual IEnumerator rankInit(object ev)
	{
		int rankNum = HxArray.getLength((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)));
		// Uses >= where the player list uses >, so an equal count also calls Create_Rank_Ietm,
		// whose loop then adds nothing.
		if (rankNum >= RankNums)
		{
			this.Create_Rank_Ietm(rankNum);
			this.Create_RankIetm(rankNum);
		}
		else
		{
			this.Create_RankIetm(rankNum);
		}
		for (int i = 0; i < rankNum; i++)
		{
			// identifyNum comes from the last Init payload; before any Init it is 0 and rows take
			// the index 3 text.
			this.Set_rank_Data(identifyNum, i, HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), i));
		}
		this.setSlipLimit(RankSlipDrag_T, (float)(rankNum * rankY_start), false);
		yield return new WaitForFixedUpdate();
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "ChargeDart_Page_MyTongPlayer_cut_Item_info_Show_Area");
	}

	public virtual void Set_rank_Data(int tag, int num, object ev)
	{
		Transform rankT = (Transform)RankArray[num];
		GameObject level_text = rankT.FindChild("ChargeDartList_Rank").gameObject;
		GameObject level_text2 = rankT.FindChild("ChargeDartList_Name").gameObject;
		GameObject level_text3 = rankT.FindChild("ChargeDartList_Contents").gameObject;
		// Rank shown is one-based from the array order, so the payload order decides the ranking.
		this.set_gameobject_text_contents(level_text, num + 1 + string.Empty);
		TextWarp Tw = (TextWarp)level_text2.GetComponent("TextWarp");
		Tw.or_text = HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), 1) + string.Empty;
		Tw.fomat_text();
		string str = null;
		if (tag == 1)
		{
			// With identify 1 the index 2 value is read as milliseconds and shown as
			// hours:minutes.
			str = this.getTimeStr(Boo.Lang.Runtime.RuntimeServices.UnboxDouble(HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), 2)));
		}
		else
		{
			str = HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(ev, typeof(Array)), 3) + string.Empty;
		}
		this.set_gameobject_text_contents(level_text3, str);
	}

	/// <summary>
	/// Formats milliseconds as a zero-padded "HH:MM", e.g. 9,000,000 gives 2 h 30 min and "02:30".
	/// TimeSpan.Hours is only the hours part within a day, so 90,000,000 (25 h) gives "01:00".
	/// </summary>
	private string getTimeStr(double t)
	{
		int hours = TimeSpan.FromMilliseconds(t).Hours;
		int mins = TimeSpan.FromMilliseconds(t).Minutes;
		string hour = null;
		string min = null;
		if (hours < 10)
		{
			hour = "0" + hours;
		}
		else
		{
			hour = string.Empty + hours;
		}
		if (mins < 10)
		{
			min = "0" + mins;
		}
		else
		{
			min = string.Empty + mins;
		}
		return hour + ":" + min;
	}

	public virtual IEnumerator initSet(DynamicObject ev)
	{
		object _data = Reflect.field(ev, "EventParam");
		string identifyText = null;
		string myPointText = null;
		ColorTextMain infotextJS = (ColorTextMain)color_t.GetComponent("ColorTextMain");
		// A missing or false escortStatue skips the status text, its scroll limit and its mask
		// notification; the rest of the panel is still set.
		if (RuntimeServices.ToBool(Reflect.field(_data, "escortStatue")))
		{
			infotextJS.change_text(Reflect.field(_data, "escortStatue") + string.Empty);
			// The status scroll limit is the rendered text height, and passing true resets it with
			// reset_page_bottom rather than reset_page_pos.
			setSlipLimit(CarStatuSlipDrag_T, infotextJS.FontTotalHeight, true);
			yield return new WaitForFixedUpdate();
			NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "ChargeDart_Page_carStatu_cut_Item_info_Show_Area");
		}
		identifyNum = (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "identify"));
		GameObject usetocarBtn_Text = usetocarBtn_T.Find("ChargeDart_Page_UserToCar_Btn_text").gameObject;
		// identify 1 reads repPoint and sets one group of labels; every other value reads dumPoint
		// and sets the other group, including the rank column title.
		if (identifyNum == 1)
		{
			identifyText = "护船方";
			myPointNum = (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "repPoint"));
			myPointText = myPointNum + string.Empty;
			this.set_gameobject_text_contents(usetocarPointsFixed_T.gameObject, "当前可用修理点数：");
			this.set_gameobject_text_contents(needPointsFixed_T.gameObject, "修理一次需要消耗：");
			this.set_gameobject_text_contents(usetocarBtn_Text, "修理");
			this.set_gameobject_text_contents(rankTitle_T.gameObject, "名次         联盟名称          总占领时间");
		}
		else
		{
			identifyText = "劫船方";
			myPointNum = (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "dumPoint"));
			myPointText = myPointNum + string.Empty;
			this.set_gameobject_text_contents(usetocarPointsFixed_T.gameObject, "当前可用破坏点数：");
			this.set_gameobject_text_contents(needPointsFixed_T.gameObject, "破坏一次需要消耗：");
			this.set_gameobject_text_contents(usetocarBtn_Text, "破坏");
			this.set_gameobject_text_contents(rankTitle_T.gameObject, "名次            联盟名称           劫船积分");
		}
		this.set_gameobject_text_contents(identity_T.gameObject, "当前身份：" + identifyText);
		this.set_gameobject_text_contents(usetocarPoints_T.gameObject, myPointText);
		this.set_gameobject_text_contents(needPoints_T.gameObject, Reflect.field(_data, "oneCost") + string.Empty);
		hurtPointNum = (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "oneCost"));
		// isEffect is true when the points cover one use, e.g. 30 points against a cost of 10; 5
		// against 10 makes it false.
		if (myPointNum >= hurtPointNum)
		{
			isEffect = true;
		}
		else
		{
			isEffect = false;
		}
		TextMesh title_text = (TextMesh)boatOwnName_T.GetComponent(typeof(TextMesh));
		title_text.text = string.Empty + Reflect.field(_data, "escortName");
		_curPro = Boo.Lang.Runtime.RuntimeServices.UnboxDouble(Reflect.field(_data, "curLasting"));
		_maxPro = Boo.Lang.Runtime.RuntimeServices.UnboxDouble(Reflect.field(_data, "totalLasting"));
		progressTextMesh = (TextMesh)progressText_T.GetComponent(typeof(TextMesh));
		progressTextMesh.text = "货船完好：" + _curPro + " / " + _maxPro;
		// Sends durability as a percentage to this object and its children, e.g. 450 of 600 gives
		// 75. The division is in double, so a totalLasting of 0 yields Infinity or NaN instead of
		// an exception.
		this.BroadcastMessage("set_blood", _curPro / _maxPro * 100);
	}

	/// <summary>
	/// Toggles between two states: true puts the clear button at x 5.936175 and shows CleanTip_T,
	/// false puts it at x -1000 and shows NoCleanTime_T instead.
	/// </summary>
	public virtual void isCleanTime(bool isClean)
	{
		if (isClean)
		{
			cleanTimeBtn_T.transform.localPosition = new Vector3(5.936175f, cleanTimeBtn_T.transform.localPosition.y, cleanTimeBtn_T.transform.localPosition.z);
			NoCleanTime_T.renderer.enabled = false;
			CleanTip_T.renderer.enabled = true;
		}
		else
		{
			cleanTimeBtn_T.transform.localPosition = new Vector3(-1000f, cleanTimeBtn_T.transform.localPosition.y, cleanTimeBtn_T.transform.localPosition.z);
			CleanTip_T.renderer.enabled = false;
			NoCleanTime_T.renderer.enabled = true;
		}
	}

	/// <summary>
	/// Instantiates only rows from the current pool size up to ItemsNums, parents them next to
	/// PlayerStartPoint and names them by index; the type argument is not read.
	/// </summary>
	public virtual void Create_PlayerList_Ietm(int ItemsNums, int type)
	{
		for (int i = playerListNums; i < ItemsNums; i++)
		{
			Vector3 a_position = default(Vector3);
			a_position.x = PlayerStartPoint.position.x;
			a_position.y = (float)(i * playerY_start + PlayerStartPoint.position.y);
			a_position.z = PlayerStartPoint.position.z;
			Transform itemT = (Transform)Boo.Lang.Runtime.RuntimeServices.Coerce(GameObject.Instantiate(playerSingle_T, a_position, Quaternion.identity), typeof(Transform));
			itemT.parent = PlayerStartPoint.parent;
			itemT.gameObject.name = "playerInfo_" + i;
			PlayerListArray.Add(itemT);
		}
		playerListNums = PlayerListArray.Count;
	}

	public virtual void Create_PlayerIetm(int ItemsNums)
	{
		// Every row is first reset to z 0 so rows that were moved away by a shorter earlier list
		// are shown again.
		for (int i = 0; i < PlayerListArray.Count; i++)
		{
			Transform itemT = (Transform)PlayerListArray[i];
			itemT.transform.localPosition = new Vector3(itemT.transform.localPosition.x, itemT.transform.localPosition.y, 0f);
			if (i < ItemsNums)
			{
				continue;
			}
			itemT.transform.localPosition = new Vector3(itemT.transform.localPosition.x, itemT.transform.localPosition.y, -1000f);
		}
	}

	public virtual void Create_RankIetm(int ItemsNums)
	{
		for (int i = 0; i < RankArray.Count; i++)
		{
			Transform itemT = (Transform)RankArray[i];
			itemT.transform.localPosition = new Vector3(itemT.transform.localPosition.x, itemT.transform.localPosition.y, 0f);
			if (i < ItemsNums)
			{
				continue;
			}
			itemT.transform.localPosition = new Vector3(itemT.transform.localPosition.x, itemT.transform.localPosition.y, -1000f);
		}
	}

	public virtual void Create_Rank_Ietm(int ItemsNums)
	{
		// Works like Create_PlayerList_Ietm for the rank pool, stacking rows 0.2 apart above
		// RankStartPoint.
		for (int i = RankNums; i < ItemsNums; i++)
		{
			Vector3 a_position = default(Vector3);
			a_position.x = RankStartPoint.position.x;
			a_position.y = (float)(i * rankY_start + RankStartPoint.position.y);
			a_position.z = RankStartPoint.position.z;
			Transform itemT = (Transform)Boo.Lang.Runtime.RuntimeServices.Coerce(GameObject.Instantiate(rankSingle_T, a_position, Quaternion.identity), typeof(Transform));
			itemT.parent = this.RankStartPoint.parent;
			itemT.gameObject.name = "rankInfo_" + i;
			RankArray.Add(itemT);
		}
		RankNums = RankArray.Count;
	}

	public virtual void set_progess(double cur_num, double total_num)
	{
		double width = cur_num / total_num;
	}

	/// <summary>
	/// Sets the Slip end edge to HeightLimit on y, then resets the page to its start when flag is
	/// false or to the bottom when true.
	/// </summary>
	public virtual void setSlipLimit(Transform slipT, float HeightLimit, bool flag)
	{
		Slip a = (Slip)slipT.GetComponent(typeof(Slip));
		a.set_end_edge_pos_dis(new Vector3(0f, HeightLimit, 0f));
		if (flag == false)
		{
			a.reset_page_pos();
		}
		else
		{
			a.reset_page_bottom();
		}
	}

	public virtual void set_gameobject_text_contents(GameObject text_T, string text_s)
	{
		TextMesh text_mesh = null;
		// Needs a TextMesh on the object; without one GetComponent returns null and the assignment
		// below throws.
		text_mesh = (TextMesh)text_T.GetComponent(typeof(TextMesh));
		text_mesh.text = text_s;
	}

	/// <summary>
	/// Changes only SpriteX of the sprite component and then set_mesh_uv applies it;
	/// pic_position_set_more also sets SpriteY and SpriteWidth before the same call.
	/// </summary>
	public virtual void pic_position_set(GameObject obj, int x)
	{
		The_2D_Tile_Sprite_MeshUV _Sprite = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		_Sprite.SpriteX = x;
		_Sprite.set_mesh_uv();
	}

	private void pic_position_set_more(GameObject obj, int x, int y, int w)
	{
		The_2D_Tile_Sprite_MeshUV _Sprite = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		_Sprite.SpriteX = x;
		_Sprite.SpriteY = y;
		_Sprite.SpriteWidth = w;
		_Sprite.set_mesh_uv();
	}

	public virtual void Main()
	{
	}
}
