/*
 * Drives a two-sided camp battle panel, Heroic against Justice, from notifications. Awake caches
 * the countdown TextMesh and subscribes the panel to four notification names. Three of them move
 * the panel on or off screen and switch the camera. on_HxWarCampInfo unpacks loosely typed event
 * data by its EventThingsName and routes each part to a refresh method. Those methods write text
 * into child objects found by path, size the two goal bars by their share of the combined total,
 * and fill the rank slots. The level-list and fight-log methods only redraw when their tab is
 * selected, and they set each drag area's scroll limit from the measured text height.
 */
using System;
using Runtime = Boo.Lang.Runtime;
using UnityEngine;
using haxe.lang;

/// <summary>
/// MonoBehaviour for the panel root. Children are looked up by fixed paths such as
/// WarCamp_Center/..., WarCamp_Left/... and WarCamp_Right/..., so renaming or moving them in the
/// scene breaks the lookups at runtime.
/// </summary>
[Serializable]
public class WarCamp : MonoBehaviour
{

	/// <summary>
	/// Used both as a moved object, whose x is shifted in the RefreshTime branch, and as the source
	/// of the cached OverTimeTextMesh. It must be assigned before Awake runs.
	/// </summary>
	public GameObject OverTime = default(GameObject);
	
	public GameObject HeroicGoals = default(GameObject);
	
	public GameObject JusticeGoals = default(GameObject);
	
	public GameObject HeroicPower = default(GameObject);
	
	public GameObject JusticePower = default(GameObject);
	
	/// <summary>
	/// Its local x scale is rewritten by initWarCamp, and its tile sprite width is rewritten
	/// through setScaleX.
	/// </summary>
	public GameObject HeroicBar = default(GameObject);
	
	public GameObject JusticeBar = default(GameObject);
	
	/// <summary>
	/// Marker placed between the two bars. initWarCamp only moves it when at least one goal value
	/// is non-zero.
	/// </summary>
	public GameObject CenterBar = default(GameObject);
	
	/// <summary>
	/// Rank slot objects. Each needs ColorTextMain and GuiButton components. refreshRank indexes
	/// JusticeRank with the same counter as HeroicRank, so JusticeRank must be at least as long.
	/// </summary>
	public GameObject[] HeroicRank;
	
	public GameObject[] JusticeRank;
	
	/// <summary>
	/// Cached once in Awake so refreshTime and the RefreshTime branch can write text without a
	/// lookup each time.
	/// </summary>
	private TextMesh OverTimeTextMesh = default(TextMesh);
	
	/// <summary>
	/// Caches the TextMesh before subscribing, so no handler can reach OverTimeTextMesh while it is
	/// unset. Each registered name matches a method on this class.
	/// </summary>
	public virtual void  Awake()
	{
		this.OverTimeTextMesh = (TextMesh) this.OverTime.GetComponent(typeof(TextMesh));
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxWarCampInfo");
		NotificationCenter.DefaultCenter().AddObserver(this, "HideOldPanel");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_AniFight_WinFailWindows_close");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_Fight_page");
	}
	
	/// <summary>
	/// A truthy payload restores the panel only when the current window id is 46 or 47. It moves
	/// the panel to the origin, switches the camera to SHmain, and stores 18 as SetId's second
	/// argument. Any other id leaves everything as is. A falsy payload parks the panel at 1000 on
	/// each axis.
	/// </summary>
	private  void  HideOldPanel( Notification e)
	{
		if (Runtime.RuntimeServices.ToBool(e.data))
		{
			if (Und3WindowId.Get_WIN_id() == 46)
			{
				transform.localPosition = new Vector3((float) 0, (float) 0, (float) 0);
				xCamera.instance().Switch("SHmain");
				Und3WindowId.SetId(- 1, 18);
			}
			else if (Und3WindowId.Get_WIN_id() == 47)
			{
				transform.localPosition = new Vector3((float) 0, (float) 0, (float) 0);
				xCamera.instance().Switch("SHmain");
				Und3WindowId.SetId(- 1, 18);
			}
		}
		else
		{
			transform.localPosition = new Vector3((float) 1000, (float) 1000, (float) 1000);
		}
	}
	
	/// <summary>
	/// Acts only when the window id is 18, the same value HideOldPanel passes to SetId. In that
	/// case it switches the camera back and returns the panel to the origin.
	/// </summary>
	private  void  on_AniFight_WinFailWindows_close( Notification e)
	{
		if (Und3WindowId.Get_WIN_id() == 18)
		{
			xCamera.instance().Switch("SHmain");
			transform.localPosition = new Vector3((float) 0, (float) 0, (float) 0);
		}
	}
	
	/// <summary>
	/// Always parks the panel at 10000 on each axis, whatever the payload holds.
	/// </summary>
	private  void  on_Fight_page( Notification e)
	{
		transform.localPosition = new Vector3((float) 10000, (float) 10000, (float) 10000);
	}
	
	/// <summary>
	/// Dispatches on the EventThingsName field of the payload. EventParam is an object or a string,
	/// depending on the branch. Fields are read with Reflect.field and coerced to the needed type
	/// when they are not already of it. A name that matches no branch is ignored.
	/// </summary>
	public virtual  void  on_HxWarCampInfo( Notification e)
	{
		// Compared with RuntimeServices.EqualityOperator instead of a C# cast, because the field
		// value is an untyped object.
		System.Object vType = Reflect.field(e.data, "EventThingsName");
		if (Runtime.RuntimeServices.EqualityOperator(vType, "Init"))
		{
			// In Init, EventParam carries everything at once: State for initWarCamp, Reward, the
			// four level strings, All and Person. EventParam itself also serves as the rank
			// object, holding HeroicRank, JusticeRank and PlayFight.
			System.Object vState = Reflect.field(Reflect.field(e.data, "EventParam"), "State");
			if (!(vState is DynamicObject))
			{
				vState = Runtime.RuntimeServices.Coerce(vState, typeof(DynamicObject));
			}
			DynamicObject infoState = (DynamicObject) vState;
			System.Object vEvent = Reflect.field(e.data, "EventParam");
			if (!(vEvent is DynamicObject))
			{
				vEvent = Runtime.RuntimeServices.Coerce(vEvent, typeof(DynamicObject));
			}
			DynamicObject infoRankEvent = (DynamicObject) vEvent;
			System.Object vReward = Reflect.field(Reflect.field(e.data, "EventParam"), "Reward");
			System.Object vHLowLv = Reflect.field(Reflect.field(e.data, "EventParam"), "HeroicLowLv");
			if (!(vHLowLv is System.String))
			{
				vHLowLv = Runtime.RuntimeServices.Coerce(vHLowLv, typeof(System.String));
			}
			System.String HeroicLowLv = (System.String) vHLowLv;
			System.Object vJLowLv = Reflect.field(Reflect.field(e.data, "EventParam"), "JusticeLowLv");
			if (!(vJLowLv is System.String))
			{
				vJLowLv = Runtime.RuntimeServices.Coerce(vJLowLv, typeof(System.String));
			}
			System.String JusticeLowLv = (System.String) vJLowLv;
			System.Object vAll = Reflect.field(Reflect.field(e.data, "EventParam"), "All");
			if (!(vAll is System.String))
			{
				vAll = Runtime.RuntimeServices.Coerce(vAll, typeof(System.String));
			}
			System.String AllStr = (System.String) vAll;
			System.Object vPerson = Reflect.field(Reflect.field(e.data, "EventParam"), "Person");
			if (!(vPerson is System.String))
			{
				vPerson = Runtime.RuntimeServices.Coerce(vPerson, typeof(System.String));
			}
			System.String PersonStr = (System.String) vPerson;
			System.Object vHHighLv = Reflect.field(Reflect.field(e.data, "EventParam"), "HeroicHighLv");
			if (!(vHHighLv is System.String))
			{
				vHHighLv = Runtime.RuntimeServices.Coerce(vHHighLv, typeof(System.String));
			}
			System.String HeroicHighLv = (System.String) vHHighLv;
			System.Object vJHighLv = Reflect.field(Reflect.field(e.data, "EventParam"), "JusticeHighLv");
			if (!(vJHighLv is System.String))
			{
				vJHighLv = Runtime.RuntimeServices.Coerce(vJHighLv, typeof(System.String));
			}
			System.String JusticeHighLv = (System.String) vJHighLv;
			// Runs the full refresh in a fixed order: totals and bars, rewards, rank slots, the
			// four level lists, then the two fight logs. The level strings here are passed without
			// the null-to-empty step the single branches use.
			this.initWarCamp(infoState);
			// Reward is passed on uncoerced, because initReward only broadcasts it to child
			// components.
			this.initReward(vReward);
			this.refreshRank(infoRankEvent);
			this.refreshHeroicLow(HeroicLowLv);
			this.refreshHeroicHigh(HeroicHighLv);
			this.refreshJusticeLow(JusticeLowLv);
			this.refreshJusticeHigh(JusticeHighLv);
			this.refreshAllFightInfo(AllStr);
			this.refreshPersonFightInfo(PersonStr);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "WarInfo"))
		{
			// WarInfo carries only the State-shaped object, so only the totals, bars and centre
			// texts are redrawn.
			System.Object vInfo = Reflect.field(e.data, "EventParam");
			if (!(vInfo is DynamicObject))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(DynamicObject));
			}
			DynamicObject info = (DynamicObject) vInfo;
			this.initWarCamp(info);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "All"))
		{
			System.Object vInfo = Reflect.field(e.data, "EventParam");
			if (!(vInfo is System.String))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(System.String));
			}
			System.String info = (System.String) vInfo;
			this.refreshAllFightInfo(info);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "Person"))
		{
			System.Object vInfo = Reflect.field(e.data, "EventParam");
			if (!(vInfo is System.String))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(System.String));
			}
			System.String info = (System.String) vInfo;
			this.refreshPersonFightInfo(info);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "HeroicLow"))
		{
			// The four level branches read EventParam.Players. A null or empty value is normalised
			// to string.Empty before the text is replaced, so the list is cleared instead of
			// receiving null.
			System.Object vInfo = Reflect.field(Reflect.field(e.data, "EventParam"), "Players");
			if (!(vInfo is System.String))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(System.String));
			}
			System.String info = (System.String) vInfo;
			if (String.IsNullOrEmpty(info))
			{
				info = string.Empty;
			}
			this.refreshHeroicLow(info);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "HeroicHigh"))
		{
			System.Object vInfo = Reflect.field(Reflect.field(e.data, "EventParam"), "Players");
			if (!(vInfo is System.String))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(System.String));
			}
			System.String info = (System.String) vInfo;
			if (String.IsNullOrEmpty(info))
			{
				info = string.Empty;
			}
			this.refreshHeroicHigh(info);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "JusticeLow"))
		{
			System.Object vInfo = Reflect.field(Reflect.field(e.data, "EventParam"), "Players");
			if (!(vInfo is System.String))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(System.String));
			}
			System.String info = (System.String) vInfo;
			if (String.IsNullOrEmpty(info))
			{
				info = string.Empty;
			}
			this.refreshJusticeLow(info);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "JusticeHigh"))
		{
			System.Object vInfo = Reflect.field(Reflect.field(e.data, "EventParam"), "Players");
			if (!(vInfo is System.String))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(System.String));
			}
			System.String info = (System.String) vInfo;
			if (String.IsNullOrEmpty(info))
			{
				info = string.Empty;
			}
			this.refreshJusticeHigh(info);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "Rank"))
		{
			// Rank reuses refreshRank with EventParam directly, so it must hold HeroicRank,
			// JusticeRank and, optionally, PlayFight.
			System.Object vInfo = Reflect.field(e.data, "EventParam");
			if (!(vInfo is DynamicObject))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(DynamicObject));
			}
			DynamicObject info = (DynamicObject) vInfo;
			this.refreshRank(info);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(vType, "RefreshTime"))
		{
			// Startime decides the mode. Any value other than exactly "00:00:00" shows a fixed
			// waiting label at x 3.428779. "00:00:00" moves the label to x 3.089222 and shows the
			// Time field through refreshTime.
			System.Object vState = Reflect.field(Reflect.field(e.data, "EventParam"), "Startime");
			if (!(vState is System.String))
			{
				vState = Runtime.RuntimeServices.Coerce(vState, typeof(System.String));
			}
			System.String state = (System.String) vState;
			System.Object vInfo = Reflect.field(Reflect.field(e.data, "EventParam"), "Time");
			if (!(vInfo is System.String))
			{
				vInfo = Runtime.RuntimeServices.Coerce(vInfo, typeof(System.String));
			}
			System.String info = (System.String) vInfo;
			// Static object.Equals, so a null Startime counts as not equal and takes the waiting
			// branch.
			if (! Equals(state, "00:00:00"))
			{
				double OverTimePos = 3.428779f;
				Vector3 temStateOverTime = this.OverTime.transform.localPosition;
				temStateOverTime.x = (float) OverTimePos;
				this.OverTime.transform.localPosition = temStateOverTime;
				this.OverTimeTextMesh.text = "准备中";
			}
			else
			{
				double OverTimePos = 3.089222f;
				Vector3 temOverTime = this.OverTime.transform.localPosition;
				temOverTime.x = (float) OverTimePos;
				this.OverTime.transform.localPosition = temOverTime;
				this.refreshTime(info);
			}
		}
	}
	
	/// <summary>
	/// Forwards the reward object to every component on this object and its children that has a
	/// showReward method. BroadcastMessage calls happen synchronously before it returns.
	/// </summary>
	public virtual  void  initReward( System.Object info)
	{
		this.BroadcastMessage("showReward", info);
	}
	
	/// <summary>
	/// Sends the whole rank object to children via sendName first. Then it blanks every slot and
	/// fills the slots that have data. Filled slots get click layer 1, and blanked slots keep layer
	/// 10, so layer 1 marks only the entries from this call.
	/// </summary>
	public virtual  void  refreshRank( DynamicObject info)
	{
		this.BroadcastMessage("sendName", info);
		System.Object heroicRank = Reflect.field(info, "HeroicRank");
		System.Object justiceRank = Reflect.field(info, "JusticeRank");
		// Clearing runs over all slots before filling, so slots beyond a shorter new list do not
		// keep names from an earlier call. For example, 5 slots and 3 new entries leave slots 3
		// and 4 empty at layer 10.
		for (int i = 0; i < this.HeroicRank.Length; i++)
		{
			ColorTextMain HRTempColorTxt = (ColorTextMain) this.HeroicRank[i].GetComponent("ColorTextMain");
			GuiButton HRTempButton = (GuiButton) this.HeroicRank[i].GetComponent("GuiButton");
			HRTempColorTxt.TextChangeDynamic = false;
			HRTempButton.MyClickLayer = 10;
			System.String info2 = string.Empty;
			HRTempColorTxt.change_text(info2);
			HRTempColorTxt.Text = info2;
			ColorTextMain JRTempColorTxt = (ColorTextMain) this.JusticeRank[i].GetComponent("ColorTextMain");
			GuiButton JRTempButton = (GuiButton) this.JusticeRank[i].GetComponent("GuiButton");
			JRTempButton.MyClickLayer = 10;
			JRTempColorTxt.TextChangeDynamic = false;
			System.String JusticeRankInfo = string.Empty;
			JRTempColorTxt.change_text(JusticeRankInfo);
			JRTempColorTxt.Text = JusticeRankInfo;
		}
		// The data arrays are indexed into the slot arrays by position. A list longer than
		// HeroicRank or JusticeRank would index past the slot array.
		if (!(heroicRank is Array))
		{
			heroicRank = Runtime.RuntimeServices.Coerce(heroicRank, typeof(Array));
		}
		for (int i = 0; i < HxArray.getLength((Array) heroicRank); i++)
		{
			System.Object vName = Reflect.field(HxArray.getChildByIndex((Array) heroicRank, i), "Name");
			if (!(vName is System.String))
			{
				vName = Runtime.RuntimeServices.Coerce(vName, typeof(System.String));
			}
			System.String heroicRankInfoName = (System.String) vName;
			// ContinuWin is turned to text with Std.string, so a number of any kind is shown as
			// written, followed by a fixed streak label.
			System.String heroicRankInfoWin = Std.@string(Reflect.field(HxArray.getChildByIndex((Array) heroicRank, i), "ContinuWin"));
			ColorTextMain temColorTxt = (ColorTextMain) this.HeroicRank[i].GetComponent("ColorTextMain");
			GuiButton temButton = (GuiButton) this.HeroicRank[i].GetComponent("GuiButton");
			temButton.MyClickLayer = 1;
			temColorTxt.TextChangeDynamic = false;
			// The leading tags are markup handed to ColorTextMain. The Justice line differs from
			// this one only in the tag that follows the size tag.
			System.String info2 = "<s:0.042><c:00c8ff>" + heroicRankInfoName + "<c:ffffff>" + heroicRankInfoWin + "连胜";
			temColorTxt.change_text(info2);
			temColorTxt.Text = info2;
		}
		if (!(justiceRank is Array))
		{
			justiceRank = Runtime.RuntimeServices.Coerce(justiceRank, typeof(Array));
		}
		for (int i = 0; i < HxArray.getLength((Array) justiceRank); i++)
		{
			System.Object vName = Reflect.field(HxArray.getChildByIndex((Array) justiceRank, i), "Name");
			if (!(vName is System.String))
			{
				vName = Runtime.RuntimeServices.Coerce(vName, typeof(System.String));
			}
			System.String justiceRankInfoName = (System.String) vName;
			System.String justiceRankInfoWin = Std.@string(Reflect.field(HxArray.getChildByIndex((Array) justiceRank, i), "ContinuWin"));
			ColorTextMain temColorTxt = (ColorTextMain) this.JusticeRank[i].GetComponent("ColorTextMain");
			GuiButton temButton = (GuiButton) this.JusticeRank[i].GetComponent("GuiButton");
			temButton.MyClickLayer = 1;
			temColorTxt.TextChangeDynamic = false;
			System.String info2 = "<s:0.042><c:00ff00>" + justiceRankInfoName + "<c:ffffff>" + justiceRankInfoWin + "连胜";
			temColorTxt.change_text(info2);
			temColorTxt.Text = info2;
		}
		// Looked up before the PlayFight check. Only its MeshRenderer's enabled flag is changed,
		// and only when PlayFight is present.
		Transform temWarCamp_Center_Tick = this.transform.Find("WarCamp_Center/WarCamp_Tick");
		// A missing PlayFight returns here, so the line below only runs when it is present.
		// Otherwise the tick keeps its current state.
		if (Reflect.field(info, "PlayFight") == null)
		{
			return ;
		}
		bool PlayFightState = (bool) Runtime.RuntimeServices.UnboxBoolean(Reflect.field(info, "PlayFight"));
		((MeshRenderer) ((Component) temWarCamp_Center_Tick).GetComponent(typeof(MeshRenderer))).renderer.enabled = PlayFightState;
	}
	
	/// <summary>
	/// Shares the JusticeLevel text with refreshJusticeLow. Whichever of the two tabs is selected
	/// decides which list is shown, and a call for the unselected tab changes nothing. The tab and
	/// Slip lookups run before that check, so both children must exist in either state.
	/// </summary>
	public virtual  void  refreshJusticeHigh( System.String info)
	{
		WarCamp_Tab_Status statusTab = (WarCamp_Tab_Status) ((Component) this.transform.Find("WarCamp_Right/WarCamp_Button_JusticeHigh")).GetComponent("WarCamp_Tab_Status");
		Slip temps = (Slip) ((Component) this.transform.Find("WarCamp_Right/WarCamp_DragBg_Right")).GetComponent("Slip");
		float Height = 0;
		if (Runtime.RuntimeServices.ToBool(statusTab.IsSelected))
		{

			ColorTextMain temop = (ColorTextMain) ((Component) this.transform.Find("WarCamp_Right/JusticeLevel")).GetComponent("ColorTextMain");
			temop.TextChangeDynamic = false;
			temop.change_text(info);
			temop.Text = info;
			Height = temop.FontTotalHeight;
			
			// Resets y to the top position first, so a shorter text after a longer one does not
			// stay shifted down.
			float OffsetY = 3.923615f;
			Vector3 Offset = ((Component) temop).transform.localPosition;
			Offset.y = OffsetY;
			((Component) temop).transform.localPosition = Offset;
			// The scroll limit follows the rendered height, so Slip can drag the whole text.
			temps.set_end_edge_pos_dis(new Vector3((float) 0, Height, (float) 0));
			// Text taller than the threshold is placed with its top kept in view. For example, a
			// height of 2.0 gives y = 4.84379 - 2.0 = 2.84379. A height of 0.9712198 or less keeps
			// y at 3.923615.
			if (Height > 0.9712198f)
			{
				double temY1 = 4.84379f - Height;
				Vector3 temps2 = ((Component) temop).transform.localPosition;
				temps2.y = (float) temY1;
				((Component) temop).transform.localPosition = temps2;
			}
		}
	}
	
	/// <summary>
	/// Same steps as refreshJusticeHigh, for the low-level tab, on the same JusticeLevel text and
	/// the same right-hand Slip.
	/// </summary>
	public virtual  void  refreshJusticeLow( System.String info)
	{
		WarCamp_Tab_Status statusTab = (WarCamp_Tab_Status) ((Component) this.transform.Find("WarCamp_Right/WarCamp_Button_JusticeLow")).GetComponent("WarCamp_Tab_Status");
		Slip temps = (Slip) ((Component) this.transform.Find("WarCamp_Right/WarCamp_DragBg_Right")).GetComponent("Slip");
		float Height = 0;
		if (Runtime.RuntimeServices.ToBool(statusTab.IsSelected))
		{

			ColorTextMain temop = (ColorTextMain) ((Component) this.transform.Find("WarCamp_Right/JusticeLevel")).GetComponent("ColorTextMain");
			temop.TextChangeDynamic = false;
			temop.change_text(info);
			temop.Text = info;
			Height = temop.FontTotalHeight;
			float OffsetY = 3.923615f;
			Vector3 Offset = ((Component) temop).transform.localPosition;
			Offset.y = OffsetY;
			((Component) temop).transform.localPosition = Offset;
			temps.set_end_edge_pos_dis(new Vector3((float) 0, Height, (float) 0));
			if (Height > 0.9712198f)
			{
				double temY1 = 4.84379f - Height;
				Vector3 temps2 = ((Component) temop).transform.localPosition;
				temps2.y = (float) temY1;
				((Component) temop).transform.localPosition = temps2;
			}
		}
	}
	
	/// <summary>
	/// Heroic counterpart of refreshJusticeHigh. It writes to WarCamp_Left/HeroicLevel with a top
	/// position of 3.953575 and uses the same threshold and the same 4.84379 - Height rule.
	/// </summary>
	public virtual  void  refreshHeroicHigh( System.String info)
	{
		WarCamp_Tab_Status statusTab = (WarCamp_Tab_Status) ((Component) this.transform.Find("WarCamp_Left/WarCamp_Button_HeroicHigh")).GetComponent("WarCamp_Tab_Status");
		Slip temps = (Slip) ((Component) this.transform.Find("WarCamp_Left/WarCamp_DragBg_Left")).GetComponent("Slip");
		float Height = 0;
		if (Runtime.RuntimeServices.ToBool(statusTab.IsSelected))
		{

			ColorTextMain temop = (ColorTextMain) ((Component) this.transform.Find("WarCamp_Left/HeroicLevel")).GetComponent("ColorTextMain");
			temop.TextChangeDynamic = false;
			temop.change_text(info);
			temop.Text = info;
			Height = temop.FontTotalHeight;
			float OffsetY = 3.953575f;
			Vector3 Offset = ((Component) temop).transform.localPosition;
			Offset.y = OffsetY;
			((Component) temop).transform.localPosition = Offset;
			temps.set_end_edge_pos_dis(new Vector3((float) 0, Height, (float) 0));
			if (Height > 0.9712198f)
			{
				double temY1 = 4.84379f - Height;
				Vector3 temps2 = ((Component) temop).transform.localPosition;
				temps2.y = (float) temY1;
				((Component) temop).transform.localPosition = temps2;
			}
		}
	}
	
	/// <summary>
	/// Same as refreshHeroicHigh, gated on the HeroicLow tab. The two methods share the HeroicLevel
	/// text and the left Slip.
	/// </summary>
	public virtual  void  refreshHeroicLow( System.String info)
	{
		WarCamp_Tab_Status statusTab = (WarCamp_Tab_Status) ((Component) this.transform.Find("WarCamp_Left/WarCamp_Button_HeroicLow")).GetComponent("WarCamp_Tab_Status");
		Slip temps = (Slip) ((Component) this.transform.Find("WarCamp_Left/WarCamp_DragBg_Left")).GetComponent("Slip");
		float Height = 0;
		if (Runtime.RuntimeServices.ToBool(statusTab.IsSelected))
		{

			ColorTextMain temop = (ColorTextMain) ((Component) this.transform.Find("WarCamp_Left/HeroicLevel")).GetComponent("ColorTextMain");
			temop.TextChangeDynamic = false;
			temop.change_text(info);
			temop.Text = info;
			Height = temop.FontTotalHeight;
			float OffsetY = 3.953575f;
			Vector3 Offset = ((Component) temop).transform.localPosition;
			Offset.y = OffsetY;
			((Component) temop).transform.localPosition = Offset;
			temps.set_end_edge_pos_dis(new Vector3((float) 0, Height, (float) 0));
			if (Height > 0.9712198f)
			{
				double temY1 = 4.84379f - Height;
				Vector3 temps2 = ((Component) temop).transform.localPosition;
				temps2.y = (float) temY1;
				((Component) temop).transform.localPosition = temps2;
			}
		}
	}
	
	/// <summary>
	/// "00:00:00" blanks the countdown text. Any other value, null included, is shown after a fixed
	/// label prefix.
	/// </summary>
	public virtual  void  refreshTime( System.String _overTime)
	{
		if (Equals(_overTime, "00:00:00"))
		{
			this.OverTimeTextMesh.text = string.Empty;
		}
		else
		{
			this.OverTimeTextMesh.text = "结束时间：" + _overTime;
		}
	}
	
	/// <summary>
	/// Redraws the totals panel from a State-shaped object. It fills the time text, both goal
	/// numbers and bars, the centre marker and the power, bonus and reward texts. HeroicGoals and
	/// JusticeGoals are unboxed as floats, so they must hold numeric values.
	/// </summary>
	public virtual  void  initWarCamp( DynamicObject info)
	{
		System.Object vTime = Reflect.field(info, "Time");
		if (!(vTime is System.String))
		{
			vTime = Runtime.RuntimeServices.Coerce(vTime, typeof(System.String));
		}
		this.refreshTime((System.String) vTime);
		float HeroicGoals_Value = (float) Runtime.RuntimeServices.UnboxSingle(Reflect.field(info, "HeroicGoals"));
		float JusticeGoals_Value = (float) Runtime.RuntimeServices.UnboxSingle(Reflect.field(info, "JusticeGoals"));
		TextMesh HeroicGoalsTextMesh = (TextMesh) this.HeroicGoals.GetComponent(typeof(TextMesh));
		float TotalValue = HeroicGoals_Value + JusticeGoals_Value;
		HeroicGoalsTextMesh.text = Std.@string(HeroicGoals_Value);
		The_2D_Tile_Sprite_MeshUV HG_Bar_The_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV) this.HeroicBar.GetComponent("The_2D_Tile_Sprite_MeshUV");
		Transform HG_transform = (Transform) this.HeroicBar.GetComponent(typeof(Transform));
		float TemHG_Bar_X = 0;
		TextMesh JusticeGoalsTextMesh = (TextMesh) this.JusticeGoals.GetComponent(typeof(TextMesh));
		JusticeGoalsTextMesh.text = Std.@string(JusticeGoals_Value);
		The_2D_Tile_Sprite_MeshUV JG_Bar_The_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV) this.JusticeBar.GetComponent("The_2D_Tile_Sprite_MeshUV");
		Transform JG_transform = (Transform) ((Component) JG_Bar_The_2D_Tile_Sprite_MeshUV).GetComponent(typeof(Transform));
		float TemJG_Bar_X = 0;
		float totalScale = 3.265625f;
		float barWidth = 418;
		// Both goals at zero would divide by a zero total in setScaleX. This case instead sets
		// both bars to a fixed scale of 1.535156 and leaves the sprite widths and centre marker as
		// they were.
		if (HeroicGoals_Value == 0 && JusticeGoals_Value == 0)
		{
			TemHG_Bar_X = 1.535156f;
			TemJG_Bar_X = 1.535156f;
		}
		else
		{
			// Each bar gets its share of 3.265625. For example, Heroic 30 and Justice 90 give a
			// total of 120, so the x scales are 0.81640625 and 2.44921875 and the sprite widths
			// are 104.5 and 313.5. One side at zero gets scale 0.
			TemHG_Bar_X = this.setScaleX(HeroicGoals_Value, TotalValue, totalScale, barWidth, this.HeroicBar);
			TemJG_Bar_X = this.setScaleX(JusticeGoals_Value, TotalValue, totalScale, barWidth, this.JusticeBar);
			Transform CenterBarTransform = (Transform) this.CenterBar.GetComponent(typeof(Transform));
			// Places the marker by the Heroic share. With 30 of 120 it lands at 3 * 0.25 +
			// 1.987079 = 2.737079. The range runs from 1.987079 at 0% to 4.987079 at 100%.
			float CenterBarX = (3 * HeroicGoals_Value / TotalValue + 1.987079f);
			Vector3 CenterBarVector3 = CenterBarTransform.localPosition;
			CenterBarVector3.x = CenterBarX;
			CenterBarTransform.localPosition = CenterBarVector3;
		}
		// Scale is applied after both branches, so the zero case and the proportional case share
		// one write. The y and z scales stay fixed at 0.125 and 1.
		HG_transform.localScale = new Vector3(TemHG_Bar_X, 0.125f, (float) 1);
		JG_transform.localScale = new Vector3(TemJG_Bar_X, 0.125f, (float) 1);
		TextMesh HeroicPower_TextMesh = (TextMesh) this.HeroicPower.GetComponent(typeof(TextMesh));
		HeroicPower_TextMesh.text = Std.@string(Reflect.field(info, "HeroicPower"));
		TextMesh JusticePower_TextMesh = (TextMesh) this.JusticePower.GetComponent(typeof(TextMesh));
		JusticePower_TextMesh.text = Std.@string(Reflect.field(info, "JusticePower"));
		TextMesh AttAdd_TextMesh = (TextMesh) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Text_AttAdd")).GetComponent(typeof(TextMesh));
		System.Object vAttAdd = Reflect.field(info, "AttAdd");
		if (!(vAttAdd is System.String))
		{
			vAttAdd = Runtime.RuntimeServices.Coerce(vAttAdd, typeof(System.String));
		}
		AttAdd_TextMesh.text = (System.String) vAttAdd;
		TextMesh Gold_TextMesh = (TextMesh) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Text_Gold_Value")).GetComponent(typeof(TextMesh));
		// Gold is converted with Std.string and followed by a fixed currency label. The other
		// centre fields are shown as converted, without suffix.
		Gold_TextMesh.text = Std.@string(Reflect.field(info, "Gold")) + "钻石";
		TextMesh HightVictory_TextMesh = (TextMesh) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Text_HighWin_Value")).GetComponent(typeof(TextMesh));
		HightVictory_TextMesh.text = Std.@string(Reflect.field(info, "HightVictory"));
		TextMesh Exp_TextMesh = (TextMesh) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Text_Exp_Value")).GetComponent(typeof(TextMesh));
		Exp_TextMesh.text = Std.@string(Reflect.field(info, "Exp"));
		TextMesh CurVictory_TextMesh = (TextMesh) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Text_CurWin_Value")).GetComponent(typeof(TextMesh));
		CurVictory_TextMesh.text = Std.@string(Reflect.field(info, "CurrentVictory"));
		TextMesh Gest_TextMesh = (TextMesh) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Text_Gest_Value")).GetComponent(typeof(TextMesh));
		Gest_TextMesh.text = Std.@string(Reflect.field(info, "Geste"));
	}
	
	/// <summary>
	/// Shares FightInfoText and WarCamp_Drag_Back with refreshAllFightInfo. Only the method whose
	/// tab is selected writes the text. The rest follows the level methods, with a top of 2.189884,
	/// a threshold of 1.313952 and y = 4.05 - Height. For example, a height of 2.0 gives y = 2.05.
	/// </summary>
	public virtual  void  refreshPersonFightInfo( System.String info)
	{
		WarCamp_Tab_Status statusTab = (WarCamp_Tab_Status) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Button_Personal")).GetComponent("WarCamp_Tab_Status");
		Slip temps = (Slip) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Drag_Back")).GetComponent("Slip");
		float Height = 0;
		if (Runtime.RuntimeServices.ToBool(statusTab.IsSelected))
		{

			ColorTextMain temop = (ColorTextMain) ((Component) this.transform.Find("WarCamp_Center/FightInfoText")).GetComponent("ColorTextMain");
			temop.TextChangeDynamic = false;
			temop.change_text(info);
			temop.Text = info;
			Height = temop.FontTotalHeight;
			float OffsetY = 2.189884f;
			Vector3 Offset = ((Component) temop).transform.localPosition;
			Offset.y = OffsetY;
			((Component) temop).transform.localPosition = Offset;
			temps.set_end_edge_pos_dis(new Vector3((float) 0, Height, (float) 0));
			if (Height > 1.313952f)
			{
				double temY1 = 4.05f - Height;
				Vector3 temps2 = ((Component) temop).transform.localPosition;
				temps2.y = (float) temY1;
				((Component) temop).transform.localPosition = temps2;
			}
		}
	}
	
	/// <summary>
	/// Same as refreshPersonFightInfo, gated on the All tab. It moves the found Transform directly,
	/// which is the same object that holds the ColorTextMain.
	/// </summary>
	public virtual  void  refreshAllFightInfo( System.String info)
	{
		WarCamp_Tab_Status statusTab = (WarCamp_Tab_Status) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Button_All")).GetComponent("WarCamp_Tab_Status");
		Slip temps = (Slip) ((Component) this.transform.Find("WarCamp_Center/WarCamp_Drag_Back")).GetComponent("Slip");
		float Height = 0;
		if (Runtime.RuntimeServices.ToBool(statusTab.IsSelected))
		{

			Transform temAll = this.transform.Find("WarCamp_Center/FightInfoText");
			ColorTextMain temop = (ColorTextMain) ((Component) temAll).GetComponent("ColorTextMain");
			temop.TextChangeDynamic = false;
			temop.change_text(info);
			temop.Text = info;
			Height = temop.FontTotalHeight;
			var OffsetY = 2.189884f;
			Vector3 Offset = ((Component) temAll).transform.localPosition;
			Offset.y = OffsetY;
			((Component) temAll).transform.localPosition = Offset;
			temps.set_end_edge_pos_dis(new Vector3((float) 0, Height, (float) 0));
			if (Height > 1.313952f)
			{
				double temY1 = 4.05f - Height;
				Vector3 temps2 = ((Component) temAll).transform.localPosition;
				temps2.y = (float) temY1;
				((Component) temAll).transform.localPosition = temps2;
			}
		}
	}
	
	/// <summary>
	/// Returns the x scale for a bar as totalScale times its share of the total. It also sets the
	/// bar sprite's width to that share of barWidth and rebuilds its UVs, so scale and texture
	/// width stay in step. The caller must ensure totalBarValue is not zero.
	/// </summary>
	public virtual  float  setScaleX( float barValue,  float totalBarValue,  float totalScale,  float barWidth,  GameObject _bar)
	{
		var xScale = default(float);
		var TempValue = barValue / totalBarValue;
		The_2D_Tile_Sprite_MeshUV HG_BarUV = (The_2D_Tile_Sprite_MeshUV) _bar.GetComponent("The_2D_Tile_Sprite_MeshUV");
		xScale = totalScale * TempValue;
		HG_BarUV.SpriteWidth = TempValue * barWidth;
		HG_BarUV.set_mesh_uv();
		return xScale;
	}
	
	public virtual  void  Main()
	{
	}
}
