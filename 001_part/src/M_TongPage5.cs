/*
 * Builds and refreshes page 5's two lists: the players applying to join, and a guild message text.
 * Start creates RequestJoinArr, then subscribes on Msger and posts "tongPageCreateDone" with 5.
 * Page messages are routed by their "EventThingsName" field. "MemberInfo" rebuilds the applicant
 * rows from an array, "DynamicInfo" fills the message text, and "Show" asks every page to place
 * itself for page 5. RequestJoinArr owns the applicant items built here, and each rebuild destroys
 * the previous set first.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class M_TongPage5 : MonoBehaviour
{
	public V_TongPage5 Viewer;

	public NotificationCenter Msger;

	private ArrayList RequestJoinArr;

	public virtual void Start()
	{
		// RequestJoinArr must exist before messages are subscribed, because initPlayerApply clears
		// it before filling it.
		this.init();
		this.AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		this.Msger.AddObserver(this, (object)"tongPageAutoFixCameraSet");
		this.Msger.AddObserver(this, (object)"tongPageOnMessageCome5");
		// The page number posted here is the same value tongPageAutoFixCameraSet compares against
		// to decide whether this page is placed or moved away.
		this.Msger.PostNotification(this, (object)"tongPageCreateDone", (object)5);
	}

	private void init()
	{
		this.RequestJoinArr = new ArrayList();
	}

	private void tongPageOnMessageCome5(Notification e)
	{
		object obj = Reflect.field(e.data, "EventThingsName");
		// Each branch reads "EventParam" from the same payload, so the payload's type depends on
		// the branch: an array for "MemberInfo" and a string for "DynamicInfo".
		if (RuntimeServices.EqualityOperator(obj, (object)"MemberInfo"))
		{
			this.initPlayerApply(e.data);
			NotificationCenter.DefaultCenter().PostNotification(this, (object)"mask_screen_set_all_shield_open", (object)"Tong_Main_Page5_player_List_set_Show_Area");
		}
		else if (RuntimeServices.EqualityOperator(obj, (object)"Show"))
		{
			this.Msger.PostNotification(this, (object)"tongPageAutoFixCameraSet", (object)5);
			this.Msger.PostNotification(this, (object)"onTipTypeBtnClicked", (object)5);
		}
		else if (RuntimeServices.EqualityOperator(obj, (object)"DynamicInfo"))
		{
			this.initGuildMessage(e.data);
			NotificationCenter.DefaultCenter().PostNotification(this, (object)"mask_screen_set_all_shield_open", (object)"Tong_Main_Page5_info_List_set_Show_Area");
		}
	}

	private void initPlayerApply(object _param)
	{
		// Rows from an earlier "MemberInfo" message are destroyed before the new array is read, so
		// the list never holds rows from two messages.
		this.clearRequestJoinArray();
		object obj = RuntimeServices.Coerce(Reflect.field(_param, "EventParam"), typeof(global::Array));
		int getLength = global::HxArray.getLength((global::Array)obj);
		// Each row is given 0.34 units of scroll length, so 3 applicants give an end edge of 1.02,
		// and an empty array gives 0.
		Viewer.PlayerApplySlip.set_end_edge_pos_dis(new Vector3((float)0, (float)getLength * 0.34f, (float)0));
		C_TongPlayerApplyItem c_TongPlayerApplyItem = null;
		Transform transform = null;
		for (int i = 0; i < getLength; i++)
		{
			transform = (Transform)UnityEngine.Object.Instantiate((UnityEngine.Object)Viewer.ApplyItem);
			transform.parent = Viewer.PlayerApplyCut.transform;
			Vector3 position = transform.position;
			position.x = Viewer.PlayerApplyStartPostion.position.x;
			transform.position = position;
			Vector3 position2 = transform.position;
			// Row i is placed at start y plus i times 0.34. Row 0 sits at the start point and row
			// 2 sits 0.68 above it, matching the scroll length set above.
			position2.y = Viewer.PlayerApplyStartPostion.position.y + (float)i * 0.34f;
			transform.position = position2;
			c_TongPlayerApplyItem = new C_TongPlayerApplyItem();
			// Build attaches the item to the cloned row before SetInfo fills it with the i-th
			// array entry.
			c_TongPlayerApplyItem.Build(this.Msger, transform.gameObject, base.transform);
			c_TongPlayerApplyItem.SetInfo((object)global::HxArray.getChildByIndex((global::Array)obj, i));
			this.RequestJoinArr.Add((object)c_TongPlayerApplyItem);
		}
	}

	private void clearRequestJoinArray()
	{
		int count = this.RequestJoinArr.Count;
		C_TongPlayerApplyItem c_TongPlayerApplyItem = null;
		for (int i = 0; i < count; i++)
		{
			c_TongPlayerApplyItem = this.RequestJoinArr[i] as C_TongPlayerApplyItem;
			c_TongPlayerApplyItem.Destroy();
		}
		// The list is emptied only after every stored item has been destroyed.
		this.RequestJoinArr.Clear();
	}

	private void initGuildMessage(object _param)
	{
		string str = (string)RuntimeServices.Coerce(Reflect.field(_param, "EventParam"), typeof(string));
		Viewer.MessageText.change_text(str);
		// The scroll end is read from FontTotalHeight after change_text, so it measures the new
		// message.
		Viewer.GuildMessageSlip.set_end_edge_pos_dis(new Vector3((float)0, Viewer.MessageText.FontTotalHeight, (float)0));
	}

	private void tongPageAutoFixCameraSet(Notification e)
	{
		// Any page number other than 5 moves this page's viewer to (-1000, -1000) in world space.
		// Only page 5 resets it to the local origin.
		if (RuntimeServices.UnboxInt32(e.data) == 5)
		{
			Viewer.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
		}
		else
		{
			Viewer.transform.position = new Vector3((float)-1000, (float)-1000, (float)0);
		}
	}

	private void set_fix_screen_init(GameObject _trans)
	{
		AutoFixScreen autoFixScreen = (AutoFixScreen)_trans.GetComponent("AutoFixScreen");
		autoFixScreen.set_location_autoIsFalse();
	}
}
