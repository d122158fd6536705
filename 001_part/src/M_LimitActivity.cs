using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

/// <summary>
/// Controller for the time-limited events panel: builds one left button per event, shows the
/// selected event's intro and rewards on the right, and reuses item instances across refreshes.
/// </summary>
[System.Serializable]
public class M_LimitActivity : MonoBehaviour
{
	public V_LimitActivity Viewer;
	public NotificationCenter Msger;
	private System.Object data;
	private ArrayList leftBtns;
	private int tagNum;
	private System.Object RewardInfoData;
	/// <summary>
	/// Pages here are 1-based; showDataInit(num) reads event num - 1.
	/// </summary>
	private int currentPage;
	private ArrayList rewardsList;

	public M_LimitActivity()
	{
		currentPage = 1;
	}

	public virtual void Start()
	{
		M_LimitActivity mm = this;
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
		// Announces that the prefab is ready, so the panel must already be listening for its init
		// and show/hide notifications before this is posted.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_limitActivity");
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
		// Every button posts releases to observers; only the release whose data is the info
		// button's own object closes the tip.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(viewerGame, arg))
		{
			ClickLayer.NowClickLayer = 1;
			// Moves the reward tip off-screen instead of deactivating it, and returns clicks to
			// layer 1.
			this.Viewer.RewardItemInfoObj.position = new Vector3(-20f, -20f, -20f);
		}
	}

	private void LeftBtnItemSelected(Notification e)
	{
		M_LimitActivity mm = this;
		// Left buttons post index + 1, so num is 1-based here.
		int num = RuntimeServices.UnboxInt32(e.data);
		mm.showDataInit(num);
		// Each button sits 0.42 units above the previous one; the highlight follows it. For
		// example, num 3 puts it 0.84 above the start point.
		float y = mm.Viewer.LeftBtnStartPoint.localPosition.y + (num - 1) * 0.42f;
		Vector3 selectedBtnBgObj = mm.Viewer.SelectedBtnBgObj.localPosition;
		selectedBtnBgObj.y = y;
		mm.Viewer.SelectedBtnBgObj.localPosition = selectedBtnBgObj;
	}

	private void RightBmpItemSelected(Notification e)
	{
		M_LimitActivity mm = this;
		int num = RuntimeServices.UnboxInt32(e.data);
		mm.tip_contents_set(num);
	}

	/// <summary>
	/// num comes from a reward item as its index + 1, so reward num - 1 of RewardInfoData is shown.
	/// </summary>
	private void tip_contents_set(int num)
	{
		object arrayContainer = this.RewardInfoData;
		Array arrayContainer2;
		if ((arrayContainer2 = (arrayContainer as Array)) == null)
		{
			arrayContainer2 = (Array)RuntimeServices.Coerce(arrayContainer, typeof(Array));
		}
		object mod = HxArray.getChildByIndex(arrayContainer2, num - 1);
		string text = Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.042><c:FFFFFF>", Reflect.field(mod, "rewardInfo"));
		this.Viewer.RewardItemInfoColorFont.change_text(text);
		// Setting this position shows the tip; on_release hides it by moving it to (-20, -20,
		// -20).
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
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_limitActivity");
		}
	}

	private void On_HxLimitActivityInit(Notification e)
	{
		M_LimitActivity mm = this;
		object arg = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(arg, "init"))
		{
			// Keeps the raw event list; later selections index into it.
			mm.data = Reflect.field(e.data, "EventParam");
			mm.leftBtnContentSet();
			// The first event is always shown after an init.
			mm.showDataInit(1);
			return;
		}
	}

	private void leftBtnContentSet()
	{
		object arrayContainer = this.data;
		Array arrayContainer2;
		if ((arrayContainer2 = (arrayContainer as Array)) == null)
		{
			arrayContainer2 = (Array)RuntimeServices.Coerce(arrayContainer, typeof(Array));
		}
		int length = HxArray.getLength(arrayContainer2);
		// The scroll length covers every button at 0.42 each plus a 0.4 margin. For example, 5
		// events give 2.5.
		this.Viewer.LeftBtnsSlip.set_end_edge_pos_dis(new Vector3(0f, 0.42f * length + 0.4f, 0f));
		int count = this.leftBtns.Count;
		Vector3 pos = default(Vector3);
		for (int i = 0; i < length; i++)
		{
			object arrayContainer3 = this.data;
			Array arrayContainer4;
			if ((arrayContainer4 = (arrayContainer3 as Array)) == null)
			{
				arrayContainer4 = (Array)RuntimeServices.Coerce(arrayContainer3, typeof(Array));
			}
			DynamicObject dynamicObject;
			if ((dynamicObject = (HxArray.getChildByIndex(arrayContainer4, i) as DynamicObject)) == null)
			{
				dynamicObject = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex(arrayContainer4, i), typeof(DynamicObject));
			}
			DynamicObject mod = dynamicObject;
			pos.x = this.Viewer.LeftBtnStartPoint.position.x;
			pos.y = this.Viewer.LeftBtnStartPoint.position.y + (float)i * 0.42f;
			pos.z = this.Viewer.LeftBtnStartPoint.position.z;
			// Buttons that already exist are reused and repositioned. Only the extra ones are
			// instantiated and appended, so leftBtns only grows.
			if (i < count)
			{
				C_LimitActivityLeftBtnItem cLimitActivityLeftBtnItem = this.leftBtns[i] as C_LimitActivityLeftBtnItem;
				object activityName = Reflect.field(mod, "activityName");
				string text;
				if ((text = (activityName as string)) == null)
				{
					text = (string)RuntimeServices.Coerce(activityName, typeof(string));
				}
				cLimitActivityLeftBtnItem.SetInfo(text, i, this.Viewer.LeftBtnsSlip);
				cLimitActivityLeftBtnItem.SetPosition(pos);
			}
			else
			{
				pos.x = this.Viewer.LeftBtnStartPoint.position.x;
				pos.y = this.Viewer.LeftBtnStartPoint.position.y + (float)i * 0.42f;
				pos.z = this.Viewer.LeftBtnStartPoint.position.z;
				Transform transform = UnityEngine.Object.Instantiate(this.Viewer.LeftBtnItem, pos, Quaternion.identity) as Transform;
				transform.parent = this.Viewer.LeftBtnsParentObj;
				C_LimitActivityLeftBtnItem cLimitActivityLeftBtnItem2 = new C_LimitActivityLeftBtnItem();
				cLimitActivityLeftBtnItem2.Build(this.Msger, transform.gameObject, this.transform);
				object activityName2 = Reflect.field(mod, "activityName");
				string text2;
				if ((text2 = (activityName2 as string)) == null)
				{
					text2 = (string)RuntimeServices.Coerce(activityName2, typeof(string));
				}
				cLimitActivityLeftBtnItem2.SetInfo(text2, i, this.Viewer.LeftBtnsSlip);
				this.leftBtns.Add(cLimitActivityLeftBtnItem2);
			}
		}
		// Leftover buttons from a longer earlier list are parked far off-screen at -1100 rather
		// than destroyed, so they can be reused later.
		if (length < count)
		{
			pos = new Vector3(-1100f, -1100f, -1100f);
			for (int j = length; j < count; j++)
			{
				C_LimitActivityLeftBtnItem cLimitActivityLeftBtnItem = this.leftBtns[j] as C_LimitActivityLeftBtnItem;
				cLimitActivityLeftBtnItem.SetPosition(pos);
			}
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "LimitActivityLeftBtnsSlipBar_set_Show_Area");
	}

	private void showDataInit(int num)
	{
		M_LimitActivity mm = this;
		// tagNum stores the 1-based selection.
		this.tagNum = num;
		object arrayContainer = this.data;
		Array arrayContainer2;
		if ((arrayContainer2 = (arrayContainer as Array)) == null)
		{
			arrayContainer2 = (Array)RuntimeServices.Coerce(arrayContainer, typeof(Array));
		}
		DynamicObject dynamicObject;
		if ((dynamicObject = (HxArray.getChildByIndex(arrayContainer2, num - 1) as DynamicObject)) == null)
		{
			dynamicObject = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex(arrayContainer2, num - 1), typeof(DynamicObject));
		}
		DynamicObject dynamicObject2 = dynamicObject;
		string text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(dynamicObject2, "activityTitle"), string.Empty);
		string text2 = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(dynamicObject2, "activityName"), string.Empty);
		object obj = Reflect.field(dynamicObject2, "activity");
		Array arrayContainer3;
		if ((arrayContainer3 = (obj as Array)) == null)
		{
			arrayContainer3 = (Array)RuntimeServices.Coerce(obj, typeof(Array));
		}
		int length = HxArray.getLength(arrayContainer3);
		// Kept so that tip_contents_set can look up a reward's info text by index.
		this.RewardInfoData = obj;
		string changeText = Boo.Lang.Runtime.RuntimeServices.op_Addition("<n>", Reflect.field(dynamicObject2, "activityIntro"));
		this.Viewer.RightContentColorFont.change_text(changeText);
		// Only "ACTIVITY" events show the reward list. Any other type hides it at y = -1100 and
		// scrolls the intro text alone.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(dynamicObject2, "activityType"), "ACTIVITY"))
		{
			int num2 = 0;
			Vector3 rightContentRewardInfo = this.Viewer.RightContentRewardInfo.localPosition;
			rightContentRewardInfo.y = (float)num2;
			this.Viewer.RightContentRewardInfo.localPosition = rightContentRewardInfo;
			// The reward block starts below the intro, so the intro has to be set first for
			// FontTotalHeight to be current.
			mm.setButtonReward(this.Viewer.RightContentColorFont.FontTotalHeight, obj);
		}
		else
		{
			int num3 = -1100;
			Vector3 rightContentRewardInfo2 = this.Viewer.RightContentRewardInfo.localPosition;
			rightContentRewardInfo2.y = (float)num3;
			this.Viewer.RightContentRewardInfo.localPosition = rightContentRewardInfo2;
			Vector3 v = new Vector3(0f, this.Viewer.RightContentColorFont.FontTotalHeight, 0f);
			mm.Set_Drag_nums(v);
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "LimitActivityContent_set_Show_Area");
		this.Viewer.RightContentTitileNameText.text = ColorFont.getColorText("#ff0000", text);
	}

	private void Set_Drag_nums(Vector3 _v)
	{
		this.Viewer.RightSlip.set_end_edge_pos_dis(_v);
		// Resets the scroll so a newly selected event starts at the top.
		this.Viewer.RightSlip.reset_page_pos();
	}

	private void setButtonReward(double fontHeight, object rewardcontentArray)
	{
		M_LimitActivity mm = this;
		// Places the reward block fontHeight past the slip's start point, just after the intro
		// text.
		double num = (double)this.Viewer.RightContentSlipStartPoint.position.y + fontHeight;
		Vector3 rightContentRewardInfo = this.Viewer.RightContentRewardInfo.position;
		rightContentRewardInfo.y = (float)num;
		this.Viewer.RightContentRewardInfo.position = rightContentRewardInfo;
		object arrayContainer = rewardcontentArray;
		Array arrayContainer2;
		if ((arrayContainer2 = (rewardcontentArray as Array)) == null)
		{
			arrayContainer2 = (Array)RuntimeServices.Coerce(arrayContainer, typeof(Array));
		}
		int length = HxArray.getLength(arrayContainer2);
		Vector3 v = default(Vector3);
		// The scroll length is the intro height plus 0.8 per reward. For example, a height of 1.2
		// with 3 rewards gives 3.6.
		v = new Vector3(0f, (float)(fontHeight + 0.8f * length), 0f);
		mm.Set_Drag_nums(v);
		int count = this.rewardsList.Count;
		Vector3 pos = default(Vector3);
		for (int i = 0; i < length; i++)
		{
			object arrayContainer3 = rewardcontentArray;
			Array arrayContainer4;
			if ((arrayContainer4 = (rewardcontentArray as Array)) == null)
			{
				arrayContainer4 = (Array)RuntimeServices.Coerce(arrayContainer3, typeof(Array));
			}
			DynamicObject dynamicObject;
			if ((dynamicObject = (HxArray.getChildByIndex(arrayContainer4, i) as DynamicObject)) == null)
			{
				dynamicObject = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex(arrayContainer4, i), typeof(DynamicObject));
			}
			DynamicObject rewardcontentData = dynamicObject;
			pos.x = this.Viewer.RewardItemStartPoints.position.x;
			pos.y = this.Viewer.RewardItemStartPoints.position.y + (float)i * 0.8f;
			pos.z = this.Viewer.RewardItemStartPoints.position.z;
			// Same reuse pattern as the left buttons: existing items are refreshed and only the
			// missing ones are created.
			if (i < count)
			{
				C_LimitActivityRewardItem cLimitActivityRewardItem = this.rewardsList[i] as C_LimitActivityRewardItem;
				cLimitActivityRewardItem.SetInfo(rewardcontentData, i, this.Viewer.RightSlip);
				cLimitActivityRewardItem.SetPosition(pos);
			}
			else
			{
				Transform transform = UnityEngine.Object.Instantiate(this.Viewer.RewardItem, pos, Quaternion.identity) as Transform;
				transform.parent = this.Viewer.RightContentRewardInfo;
				C_LimitActivityRewardItem cLimitActivityRewardItem2 = new C_LimitActivityRewardItem();
				cLimitActivityRewardItem2.Build(this.Msger, transform.gameObject, this.transform);
				cLimitActivityRewardItem2.SetInfo(rewardcontentData, i, this.Viewer.RightSlip);
				this.rewardsList.Add(cLimitActivityRewardItem2);
			}
		}
		// Surplus reward items are parked off-screen at -1100 and kept for reuse.
		if (length < count)
		{
			pos = new Vector3(-1100f, -1100f, -1100f);
			for (int j = length; j < count; j++)
			{
				C_LimitActivityRewardItem cLimitActivityRewardItem = this.rewardsList[j] as C_LimitActivityRewardItem;
				cLimitActivityRewardItem.SetPosition(pos);
			}
		}
	}
}
