/*
 * Drives a limited-activity panel: an init notification supplies an array of activity records,
 * leftBtnContentSet lays out one left button per record, and showDataInit fills the right side
 * with the chosen record's title, intro and, for the "ACTIVITY" type, its reward rows. Left
 * buttons and reward rows are pooled in leftBtns and rewardsList, where later calls reuse entries
 * by index, create only the extra ones and park surplus ones at (-1100, -1100, -1100) instead of
 * destroying them. Left-button picks, reward-bitmap picks and info-button releases arrive as
 * notifications and lead back into showDataInit, tip_contents_set or the info panel position. The
 * data and RewardInfoData fields are the state these handlers share.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class M_LimitActivity : MonoBehaviour
{
	public V_LimitActivity Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Event array taken from the latest init notification; leftBtnContentSet and showDataInit both
	/// index into it, so it has to be set before any left-button selection arrives.
	/// </summary>
	private System.Object data;
	/// <summary>
	/// Pool of C_LimitActivityLeftBtnItem objects indexed by event position; the shown code only
	/// adds to it and never removes entries.
	/// </summary>
	private ArrayList leftBtns;
	private int tagNum;
	/// <summary>
	/// The "activity" array of the event shown most recently, stored by showDataInit and read by
	/// tip_contents_set.
	/// </summary>
	private System.Object RewardInfoData;
	private int currentPage;
	/// <summary>
	/// Pool of C_LimitActivityRewardItem objects, reused by setButtonReward in the same way as
	/// leftBtns.
	/// </summary>
	private ArrayList rewardsList;

	public M_LimitActivity()
	{
		currentPage = 1;
	}

	public virtual void Start()
	{
		M_LimitActivity mm = this;
		// init runs before AddEventListeners so that both pools exist before any listener that
		// leads to leftBtnContentSet or setButtonReward is registered.
		this.init();
		this.AddEventListeners();
	}

	public virtual void Destroy()
	{
	}

	public virtual void AddEventListeners()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxLimitActivityShowHide");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxLimitActivityInit");
		// Uses the same "c_limitActivity" tag that the hide branch later sends with
		// On_Destory_Control.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_limitActivity");
		// Item-level selections travel on Msger, while show, hide and init arrive through the
		// default center.
		this.Msger.AddObserver(this, "LeftBtnItemSelected");
		this.Viewer.RewardItemInfoBtn.AddObserver(this, "on_release");
		this.Msger.AddObserver(this, "RightBmpItemSelected");
	}

	private void init()
	{
		this.leftBtns = new ArrayList();
		this.rewardsList = new ArrayList();
	}

	private void on_release(Notification e)
	{
		GameObject viewerGame = ((Component)this.Viewer.RewardItemInfoBtn).gameObject;
		object arg = e.data;
		// Reacts only when the release data is the info button's own GameObject; a release from
		// any other object is ignored.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(viewerGame, arg))
		{
			// Sets the click layer back to 1, the same value that On_HxLimitActivityShowHide sets
			// on "show".
			ClickLayer.NowClickLayer = 1;
			this.Viewer.RewardItemInfoObj.position = new Vector3(-20f, -20f, -20f);
		}
	}

	private void LeftBtnItemSelected(Notification e)
	{
		M_LimitActivity mm = this;
		// num is one-based: 1 selects the first event.
		int num = RuntimeServices.UnboxInt32(e.data);
		mm.showDataInit(num);
		// Uses the same 0.42 spacing as leftBtnContentSet; for num = 3 the highlight goes to
		// LeftBtnStartPoint's local y + 0.84.
		float y = mm.Viewer.LeftBtnStartPoint.localPosition.y + (num - 1) * 0.42f;
		Vector3 selectedBtnBgObj = mm.Viewer.SelectedBtnBgObj.localPosition;
		selectedBtnBgObj.y = y;
		mm.Viewer.SelectedBtnBgObj.localPosition = selectedBtnBgObj;
	}

	private void RightBmpItemSelected(Notification e)
	{
		M_LimitActivity mm = this;
		mm.tip_contents_set(RuntimeServices.UnboxInt32(e.data));
	}

	/// <summary>
	/// num comes from a reward item as its index + 1, so reward num - 1 of RewardInfoData is shown.
	/// </summary>
	private void tip_contents_set(int num)
	{
		// Indexes the rewards of the event that showDataInit displayed last, so the tip always
		// belongs to the visible event.
		object rewardInfo = this.RewardInfoData;
		Array rewardInfoArray;
		if ((rewardInfoArray = (rewardInfo as Array)) == null)
		{
			rewardInfoArray = (Array)RuntimeServices.Coerce(rewardInfo, typeof(Array));
		}
		object mod = HxArray.getChildByIndex(rewardInfoArray, num - 1);
		this.Viewer.RewardItemInfoColorFont.change_text(Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.042><c:FFFFFF>", Reflect.field(mod, "rewardInfo")));
		// Shows the info panel at a fixed local position; on_release moves it to (-20, -20, -20)
		// when the info button is released.
		this.Viewer.RewardItemInfoObj.localPosition = new Vector3(-1.63f, 0.04f, 5f);
	}

	private void On_HxLimitActivityShowHide(Notification e)
	{
		object arg = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(arg, "show"))
		{
			ClickLayer.NowClickLayer = 1;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(arg, "hide"))
		{
			// On "hide", this class posts a request tagged "c_limitActivity" instead of tearing
			// the panel down itself.
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_limitActivity");
		}
	}

	private void On_HxLimitActivityInit(Notification e)
	{
		M_LimitActivity mm = this;
		object arg = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(arg, "init"))
		{
			// Stores the event array first, because leftBtnContentSet and showDataInit(1) both
			// read it; the first event is selected by default.
			mm.data = Reflect.field(e.data, "EventParam");
			mm.leftBtnContentSet();
			mm.showDataInit(1);
			return;
		}
	}

	private void leftBtnContentSet()
	{
		object eventsForCount = this.data;
		Array eventsArrayForCount;
		if ((eventsArrayForCount = (eventsForCount as Array)) == null)
		{
			eventsArrayForCount = (Array)RuntimeServices.Coerce(eventsForCount, typeof(Array));
		}
		int length = HxArray.getLength(eventsArrayForCount);
		// The slip range grows with the event count; for 5 events it becomes 0.42 * 5 + 0.4 = 2.5.
		this.Viewer.LeftBtnsSlip.set_end_edge_pos_dis(new Vector3(0f, 0.42f * length + 0.4f, 0f));
		int count = this.leftBtns.Count;
		Vector3 pos = default(Vector3);
		for (int i = 0; i < length; i++)
		{
			object eventsForChild = this.data;
			Array eventsArrayForChild;
			if ((eventsArrayForChild = (eventsForChild as Array)) == null)
			{
				eventsArrayForChild = (Array)RuntimeServices.Coerce(eventsForChild, typeof(Array));
			}
			DynamicObject mod;
			if ((mod = (HxArray.getChildByIndex(eventsArrayForChild, i) as DynamicObject)) == null)
			{
				mod = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex(eventsArrayForChild, i), typeof(DynamicObject));
			}
			pos.x = this.Viewer.LeftBtnStartPoint.position.x;
			pos.y = this.Viewer.LeftBtnStartPoint.position.y + (float)i * 0.42f;
			pos.z = this.Viewer.LeftBtnStartPoint.position.z;
			// An existing pooled button is renamed and moved, and a new one is instantiated only
			// when i is beyond the pool size.
			if (i < count)
			{
				C_LimitActivityLeftBtnItem reusedBtn = this.leftBtns[i] as C_LimitActivityLeftBtnItem;
				object activityName = Reflect.field(mod, "activityName");
				string nameText;
				if ((nameText = (activityName as string)) == null)
				{
					nameText = (string)RuntimeServices.Coerce(activityName, typeof(string));
				}
				reusedBtn.SetInfo(nameText, i, this.Viewer.LeftBtnsSlip);
				reusedBtn.SetPosition(pos);
			}
			else
			{
				pos.x = this.Viewer.LeftBtnStartPoint.position.x;
				pos.y = this.Viewer.LeftBtnStartPoint.position.y + (float)i * 0.42f;
				pos.z = this.Viewer.LeftBtnStartPoint.position.z;
				Transform transform = UnityEngine.Object.Instantiate(this.Viewer.LeftBtnItem, pos, Quaternion.identity) as Transform;
				transform.parent = this.Viewer.LeftBtnsParentObj;
				C_LimitActivityLeftBtnItem newBtn = new C_LimitActivityLeftBtnItem();
				newBtn.Build(this.Msger, transform.gameObject, this.transform);
				object activityName = Reflect.field(mod, "activityName");
				string nameText;
				if ((nameText = (activityName as string)) == null)
				{
					nameText = (string)RuntimeServices.Coerce(activityName, typeof(string));
				}
				newBtn.SetInfo(nameText, i, this.Viewer.LeftBtnsSlip);
				this.leftBtns.Add(newBtn);
			}
		}
		// When the new array is shorter, the surplus buttons stay in leftBtns but are parked at
		// -1100 on each axis.
		if (length < count)
		{
			pos = new Vector3(-1100f, -1100f, -1100f);
			for (int j = length; j < count; j++)
			{
				C_LimitActivityLeftBtnItem leftoverBtn = this.leftBtns[j] as C_LimitActivityLeftBtnItem;
				leftoverBtn.SetPosition(pos);
			}
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "LimitActivityLeftBtnsSlipBar_set_Show_Area");
	}

	private void showDataInit(int num)
	{
		M_LimitActivity mm = this;
		this.tagNum = num;
		object events = this.data;
		Array eventsArray;
		if ((eventsArray = (events as Array)) == null)
		{
			eventsArray = (Array)RuntimeServices.Coerce(events, typeof(Array));
		}
		DynamicObject selectedEvent;
		// Converts the one-based num to a zero-based index into the event array.
		if ((selectedEvent = (HxArray.getChildByIndex(eventsArray, num - 1) as DynamicObject)) == null)
		{
			selectedEvent = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex(eventsArray, num - 1), typeof(DynamicObject));
		}
		// Concatenating with an empty string turns the activityTitle field into a string.
		string title = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(selectedEvent, "activityTitle"), string.Empty);
		object rewards = Reflect.field(selectedEvent, "activity");
		Array rewardsArray;
		if ((rewardsArray = (rewards as Array)) == null)
		{
			rewardsArray = (Array)RuntimeServices.Coerce(rewards, typeof(Array));
		}
		int length = HxArray.getLength(rewardsArray);
		this.RewardInfoData = rewards;
		string changeText = Boo.Lang.Runtime.RuntimeServices.op_Addition("<n>", Reflect.field(selectedEvent, "activityIntro"));
		this.Viewer.RightContentColorFont.change_text(changeText);
		// Only "ACTIVITY" events show reward rows; every other type parks the reward block at y =
		// -1100 and sizes the drag range from the intro text alone.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(selectedEvent, "activityType"), "ACTIVITY"))
		{
			Vector3 rewardInfoPos = this.Viewer.RightContentRewardInfo.localPosition;
			rewardInfoPos.y = 0f;
			this.Viewer.RightContentRewardInfo.localPosition = rewardInfoPos;
			mm.setButtonReward(this.Viewer.RightContentColorFont.FontTotalHeight, rewards);
		}
		else
		{
			Vector3 rewardInfoPos = this.Viewer.RightContentRewardInfo.localPosition;
			rewardInfoPos.y = -1100f;
			this.Viewer.RightContentRewardInfo.localPosition = rewardInfoPos;
			mm.Set_Drag_nums(new Vector3(0f, this.Viewer.RightContentColorFont.FontTotalHeight, 0f));
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "LimitActivityContent_set_Show_Area");
		this.Viewer.RightContentTitileNameText.text = ColorFont.getColorText("#ff0000", title);
	}

	private void Set_Drag_nums(Vector3 _v)
	{
		this.Viewer.RightSlip.set_end_edge_pos_dis(_v);
		this.Viewer.RightSlip.reset_page_pos();
	}

	private void setButtonReward(double fontHeight, object rewardcontentArray)
	{
		M_LimitActivity mm = this;
		// The reward block starts at the slip start point offset by the intro text height, so the
		// rewards follow the text.
		double num = (double)this.Viewer.RightContentSlipStartPoint.position.y + fontHeight;
		Vector3 rightContentRewardInfo = this.Viewer.RightContentRewardInfo.position;
		rightContentRewardInfo.y = (float)num;
		this.Viewer.RightContentRewardInfo.position = rightContentRewardInfo;
		Array rewardsForCount;
		if ((rewardsForCount = (rewardcontentArray as Array)) == null)
		{
			rewardsForCount = (Array)RuntimeServices.Coerce(rewardcontentArray, typeof(Array));
		}
		int length = HxArray.getLength(rewardsForCount);
		// The drag range covers the text plus 0.8 per reward; a fontHeight of 1.2 with 3 rewards
		// gives 1.2 + 2.4 = 3.6.
		mm.Set_Drag_nums(new Vector3(0f, (float)(fontHeight + 0.8f * length), 0f));
		int count = this.rewardsList.Count;
		Vector3 pos = default(Vector3);
		for (int i = 0; i < length; i++)
		{
			Array rewardsForChild;
			if ((rewardsForChild = (rewardcontentArray as Array)) == null)
			{
				rewardsForChild = (Array)RuntimeServices.Coerce(rewardcontentArray, typeof(Array));
			}
			DynamicObject rewardcontentData;
			if ((rewardcontentData = (HxArray.getChildByIndex(rewardsForChild, i) as DynamicObject)) == null)
			{
				rewardcontentData = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex(rewardsForChild, i), typeof(DynamicObject));
			}
			pos.x = this.Viewer.RewardItemStartPoints.position.x;
			pos.y = this.Viewer.RewardItemStartPoints.position.y + (float)i * 0.8f;
			pos.z = this.Viewer.RewardItemStartPoints.position.z;
			// Pooling works as in leftBtnContentSet, but new rows are parented under
			// RightContentRewardInfo so they move with the reward block.
			if (i < count)
			{
				C_LimitActivityRewardItem reusedItem = this.rewardsList[i] as C_LimitActivityRewardItem;
				reusedItem.SetInfo(rewardcontentData, i, this.Viewer.RightSlip);
				reusedItem.SetPosition(pos);
			}
			else
			{
				Transform transform = UnityEngine.Object.Instantiate(this.Viewer.RewardItem, pos, Quaternion.identity) as Transform;
				transform.parent = this.Viewer.RightContentRewardInfo;
				C_LimitActivityRewardItem newItem = new C_LimitActivityRewardItem();
				newItem.Build(this.Msger, transform.gameObject, this.transform);
				newItem.SetInfo(rewardcontentData, i, this.Viewer.RightSlip);
				this.rewardsList.Add(newItem);
			}
		}
		// Surplus reward rows from a longer earlier event are parked at -1100 and kept for reuse.
		if (length < count)
		{
			pos = new Vector3(-1100f, -1100f, -1100f);
			for (int j = length; j < count; j++)
			{
				C_LimitActivityRewardItem leftoverItem = this.rewardsList[j] as C_LimitActivityRewardItem;
				leftoverItem.SetPosition(pos);
			}
		}
	}
}
