/*
 * Fills a cross-server war status panel when a send_CrossWar_Click_Event notification carries
 * WarStatuInit. It reads the race, fight and guess details from the payload, writes the title,
 * chip texts, attacker and defender names and head images, and configures the head and guess
 * buttons. Check buttons, title balls and result tags are shown for as many fights as the ids list
 * holds, and winner names go into the fight texts. It then posts show to on_WarStatus_Show_Hide
 * and hides loading. A later WarStatuGuess event only switches the guess buttons, using the data
 * component cached during init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class WarStatus_Init : MonoBehaviour
{
	private Hashtable ev = null;

	private CrossServerWar_Data csw_data;

	public int chips = 0;

	public Transform[] title_ball;

	public Transform[] result_tag;

	public Transform[] check_btn_T;

	public Transform[] fightInfoText_T;

	/// <summary>
	/// Multiplier for the progress bar's x scale; the float literal is widened to double, so it is
	/// only approximately 2.7.
	/// </summary>
	private double totalNums = 2.7f;

	/// <summary>
	/// Full sprite width of the progress bar, which set_progess multiplies by 0, 0.5 or 1.
	/// </summary>
	private double progessWidth = 235f;

	public virtual void Awake()
	{
		// Registers for send_CrossWar_Click_Event notifications, delivered to the method of that
		// name.
		NotificationCenter.DefaultCenter().AddObserver(this, "send_CrossWar_Click_Event");
		chips = 1;
	}

	public virtual void send_CrossWar_Click_Event(Notification e)
	{
		WarStatus_Init bar = this;
		// Both guess buttons are looked up before branching because both event kinds change their
		// click layer and state.
		Transform leftBtn = transform.Find("WarStatus_Check_Left_Btn");
		Transform rightBtn = transform.Find("WarStatus_Check_Right_Btn");
		GuiButton leftButton = (GuiButton) leftBtn.GetComponent(typeof(GuiButton));
		GuiButton rightButton = (GuiButton) rightBtn.GetComponent(typeof(GuiButton));
		if (RuntimeServices.EqualityOperator(e.data["EventThingsName"], "WarStatuInit"))
		{
			// Cached here and reused by the helper methods and by the WarStatuGuess branch, so an
			// init event must arrive before a guess event.
			csw_data = (CrossServerWar_Data) UnityEngine.GameObject.Find("CrossServerWar(Clone)").GetComponent(typeof(CrossServerWar_Data));
			object param = e.data["EventParam"];
			object raceDetail = Field(param, "racedetail");
			object fightDetail = Field(param, "fightdetail");
			object guessDetail = Field(param, "guessdetail");
			object fightData = Field(fightDetail, "fightdata");
			string race = ((string) RuntimeServices.Coerce(Field(raceDetail, "race"), typeof(string)));
			TextMesh titleText = (TextMesh) transform.Find("WarStatus_Title_Txt").GetComponent(typeof(TextMesh));
			titleText.text = csw_data.race_type(race);
			TextMesh tickerText1 = (TextMesh) transform.Find("WarStatus_Ticker_01_Text").GetComponent(typeof(TextMesh));
			tickerText1.text = RuntimeServices.op_Addition(Field(raceDetail, "chiptype1"), "贝里");
			TextMesh tickerText2 = (TextMesh) transform.Find("WarStatus_Ticker_02_Text").GetComponent(typeof(TextMesh));
			tickerText2.text = RuntimeServices.op_Addition(Field(raceDetail, "chiptype2"), "贝里");
			Transform leftHead = transform.Find("WarStatus_Left_HeroHead");
			CrossServerWar_Click_Event leftHeadEvent = (CrossServerWar_Click_Event) leftHead.GetComponent(typeof(CrossServerWar_Click_Event));
			// Concatenating with an empty string turns the attacker id into the string uid that
			// the user-info lookups take.
			leftHeadEvent.uid = RuntimeServices.op_Addition(Field(fightDetail, "attacker"), string.Empty);
			leftHeadEvent.CrossWar_T = UnityEngine.GameObject.Find("CrossServerWar(Clone)").transform;
			TextMesh leftNameText = (TextMesh) transform.Find("WarStatus_Left_Hero_Name_Text").GetComponent(typeof(TextMesh));
			leftNameText.text = RuntimeServices.op_Addition(Field(csw_data.getSingleUserInfo(leftHeadEvent.uid), "nickname"), string.Empty);
			int[] leftPic = bar.pic_position(leftHeadEvent.uid);
			csw_data.setMesh_UV(leftHead, leftPic[0], leftPic[1]);
			Transform rightHead = transform.Find("WarStatus_Right_HeroHead");
			CrossServerWar_Click_Event rightHeadEvent = (CrossServerWar_Click_Event) rightHead.GetComponent(typeof(CrossServerWar_Click_Event));
			rightHeadEvent.uid = RuntimeServices.op_Addition(Field(fightDetail, "defender"), string.Empty);
			rightHeadEvent.CrossWar_T = UnityEngine.GameObject.Find("CrossServerWar(Clone)").transform;
			TextMesh rightNameText = (TextMesh) transform.Find("WarStatus_Right_Hero_Name_Text").GetComponent(typeof(TextMesh));
			rightNameText.text = RuntimeServices.op_Addition(Field(csw_data.getSingleUserInfo(rightHeadEvent.uid), "nickname"), string.Empty);
			int[] rightPic = bar.pic_position(rightHeadEvent.uid);
			csw_data.setMesh_UV(rightHead, rightPic[0], rightPic[1]);
			// The left guess button bets on the attacker and the right on the defender, both for
			// the same fight id and race.
			CrossServerWar_Click_Event leftBtnEvent = (CrossServerWar_Click_Event) leftBtn.GetComponent(typeof(CrossServerWar_Click_Event));
			leftBtnEvent.race = race;
			leftBtnEvent.fightId = RuntimeServices.UnboxInt32(Field(fightDetail, "id"));
			leftBtnEvent.guesswinnerId = RuntimeServices.op_Addition(Field(fightDetail, "attacker"), string.Empty);
			leftBtnEvent.CrossWar_T = UnityEngine.GameObject.Find("CrossServerWar(Clone)").transform;
			CrossServerWar_Click_Event rightBtnEvent = (CrossServerWar_Click_Event) rightBtn.GetComponent(typeof(CrossServerWar_Click_Event));
			rightBtnEvent.race = race;
			rightBtnEvent.fightId = RuntimeServices.UnboxInt32(Field(fightDetail, "id"));
			rightBtnEvent.guesswinnerId = RuntimeServices.op_Addition(Field(fightDetail, "defender"), string.Empty);
			rightBtnEvent.CrossWar_T = UnityEngine.GameObject.Find("CrossServerWar(Clone)").transform;
			// Writes the default timer texts first, so the winner loop below can overwrite the
			// first fightCount of them.
			bar.initTextInfo();
			object ids = Field(fightData, "ids");
			int fightCount = 0;
			// Recorded fights or an existing guess both set click layer 1 and pass false to
			// Item_Button_Statu; only with neither do the buttons get layer 2 and true. fightCount
			// comes from the ids length alone, so with a guess but no ids it stays 0.
			if (RuntimeServices.ToBool(ids))
			{
				leftButton.MyClickLayer = 1;
				rightButton.MyClickLayer = 1;
				csw_data.Item_Button_Statu(leftBtn, leftBtn.Find("WarStatus_Check_Left_BtnTf"), false);
				csw_data.Item_Button_Statu(rightBtn, rightBtn.Find("WarStatus_Check_Right_BtnTf"), false);
				fightCount = ((System.Array) RuntimeServices.Coerce(ids, typeof(System.Array))).Length;
			}
			else if (RuntimeServices.ToBool(guessDetail))
			{
				leftButton.MyClickLayer = 1;
				rightButton.MyClickLayer = 1;
				csw_data.Item_Button_Statu(leftBtn, leftBtn.Find("WarStatus_Check_Left_BtnTf"), false);
				csw_data.Item_Button_Statu(rightBtn, rightBtn.Find("WarStatus_Check_Right_BtnTf"), false);
			}
			else
			{
				leftButton.MyClickLayer = 2;
				rightButton.MyClickLayer = 2;
				csw_data.Item_Button_Statu(leftBtn, leftBtn.Find("WarStatus_Check_Left_BtnTf"), true);
				csw_data.Item_Button_Statu(rightBtn, rightBtn.Find("WarStatus_Check_Right_BtnTf"), true);
			}
			bar.set_init(fightCount);
			object winners = Field(fightData, "winners");
			int i = 0;
			// Needs winners to hold at least fightCount entries and check_btn_T at least as many
			// slots; for example, two ids fill check slots 0 and 1 with their fight ids and winner
			// names.
			while (i < fightCount)
			{
				CrossServerWar_Click_Event checkEvent = (CrossServerWar_Click_Event) check_btn_T[i].GetComponent(typeof(CrossServerWar_Click_Event));
				checkEvent.checkFightID = RuntimeServices.UnboxInt32(((System.Array) RuntimeServices.Coerce(ids, typeof(System.Array))).GetValue(i));
				bar.set_win_tag(i, RuntimeServices.op_Addition(((System.Array) RuntimeServices.Coerce(winners, typeof(System.Array))).GetValue(i), string.Empty));
				i++;
			}
			ev = new Hashtable();
			ev["EventThingsName"] = "show";
			NotificationCenter.DefaultCenter().PostNotification(this, "on_WarStatus_Show_Hide", ev);
			csw_data.showHideLoading("Hide");
		}
		else if (RuntimeServices.EqualityOperator(e.data["EventThingsName"], "WarStatuGuess"))
		{
			// Only the button state changes here; no payload is read.
			leftButton.MyClickLayer = 1;
			rightButton.MyClickLayer = 1;
			csw_data.Item_Button_Statu(leftBtn, leftBtn.Find("WarStatus_Check_Left_BtnTf"), false);
			csw_data.Item_Button_Statu(rightBtn, rightBtn.Find("WarStatus_Check_Right_BtnTf"), false);
		}
	}

	/// <summary>
	/// Reads key from a dictionary node, or otherwise as a property through the Boo runtime, so
	/// payload nodes of either shape work.
	/// </summary>
	private static object Field(object target, string key)
	{
		IDictionary dictionary = target as IDictionary;
		if (dictionary != null)
		{
			return dictionary[key];
		}
		return RuntimeServices.GetProperty(target, key);
	}

	/// <summary>
	/// Gets head image coordinates from the user's soul value. When set_soul_pic returns a pair
	/// equal to a new two-element array, a fixed pair chosen by gender 0, 1 or 2 replaces it, and
	/// any other gender keeps set_soul_pic's result.
	/// </summary>
	private int[] pic_position(string _id)
	{
		object userInfo = csw_data.getSingleUserInfo(_id);
		string soul = RuntimeServices.op_Addition(Field(userInfo, "soul"), string.Empty);
		int[] array = csw_data.set_soul_pic(soul);
		if (RuntimeServices.op_Equality(array, new int[2]))
		{
			if (RuntimeServices.EqualityOperator(Field(userInfo, "gender"), 0))
			{
				array = new int[2]
				{
					1459,
					1
				};
			}
			else if (RuntimeServices.EqualityOperator(Field(userInfo, "gender"), 1))
			{
				array = new int[2]
				{
					1378,
					487
				};
			}
			else if (RuntimeServices.EqualityOperator(Field(userInfo, "gender"), 2))
			{
				array = new int[2]
				{
					1459,
					487
				};
			}
		}
		return array;
	}

	/// <summary>
	/// Maps 1, 2 or 3 fights to progress 0, 0.5 or 1, and other counts leave the bar unchanged. It
	/// then shows the title ball and result tag and moves the check button to a fixed x for each
	/// slot below num, hiding the rest. For example, num 2 shows slots 0 and 1 and hides slot 2.
	/// All three arrays need at least three entries.
	/// </summary>
	private void set_init(int num)
	{
		if (num == 1)
		{
			set_progess(0f);
		}
		else if (num == 2)
		{
			set_progess(0.5f);
		}
		else if (num == 3)
		{
			set_progess(1f);
		}
		int i = 1;
		while (i < 4)
		{
			if (i <= num)
			{
				title_ball[i - 1].renderer.enabled = true;
				result_tag[i - 1].renderer.enabled = true;
				float x = 4.704478f;
				Vector3 vector = check_btn_T[i - 1].transform.localPosition;
				vector.x = x;
				check_btn_T[i - 1].transform.localPosition = vector;
			}
			else
			{
				title_ball[i - 1].renderer.enabled = false;
				result_tag[i - 1].renderer.enabled = false;
				int hiddenX = 1000;
				Vector3 hiddenVector = check_btn_T[i - 1].transform.localPosition;
				hiddenVector.x = hiddenX;
				check_btn_T[i - 1].transform.localPosition = hiddenVector;
			}
			i++;
		}
	}

	/// <summary>
	/// Fills all three fight texts from timerArr plus a fixed suffix; if timerArr is null, the
	/// texts keep their previous content.
	/// </summary>
	private void initTextInfo()
	{
		for (int i = 0; i < 3; i++)
		{
			TextMesh textMesh = (TextMesh) fightInfoText_T[i].GetComponent(typeof(TextMesh));
			if (csw_data.timerArr != null)
			{
				textMesh.text = RuntimeServices.op_Addition(csw_data.timerArr[i], "进行");
			}
		}
	}

	private void set_win_tag(int num, string winnerId)
	{
		TextMesh textMesh = (TextMesh) fightInfoText_T[num].GetComponent(typeof(TextMesh));
		object singleUserInfo = csw_data.getSingleUserInfo(winnerId);
		textMesh.text = RuntimeServices.op_Addition(Field(singleUserInfo, "nickname"), string.Empty);
	}

	/// <summary>
	/// Scales both the sprite width and the x scale by times; for example, 0.5 gives width 117.5
	/// and scale about 1.35. set_mesh_uv runs after the width change so that the mesh reflects it.
	/// </summary>
	public virtual void set_progess(double times)
	{
		Transform slider = transform.Find("WarStatus_SlideTap_value");
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV) slider.GetComponent("The_2D_Tile_Sprite_MeshUV");
		the_2D_Tile_Sprite_MeshUV.SpriteWidth = (float)(progessWidth * times);
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
		Vector3 vector = slider.localScale;
		vector.x = (float)(totalNums * times);
		slider.localScale = vector;
	}
}
