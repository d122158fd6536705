/*
 * Runs page 6, the guild escort page: it shows the boat's status, the rules popup, and the join
 * buttons. Start stores the join button's layout position, subscribes to page messages, announces
 * page 6 and the "GangEscort" prefab, and hooks four buttons to one release handler. Button
 * releases become "click" events on the default center through sendMessage, or they open and close
 * the shared popup. Page messages are routed by "EventThingsName". "EscortInit" starts a coroutine
 * that either fills the boat details or shows a busy state and hides the boat and the join button.
 * The static ClickLayer is 2 while the popup is open and goes back to 1 when the popup is closed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang.Runtime;
using HaxeLang = global::haxe.lang;
using UnityScript.Lang;

[System.Serializable]
public class M_TongPage6 : MonoBehaviour
{
	public V_TongPage6 Viewer;

	public NotificationCenter Msger;

	private ArrayList RequestJoinArr;

	private Vector3 JoinBtnPos;

	public virtual void Start()
	{
		// JoinBtnPos must be read before any "EscortInit" moves the join button to y -1100. The
		// free-boat branch restores the button's y from it.
		this.init();
		this.AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		this.Msger.AddObserver(this, (object)"tongPageAutoFixCameraSet");
		this.Msger.AddObserver(this, (object)"tongPageOnMessageCome6");
		this.Msger.PostNotification(this, (object)"tongPageCreateDone", (object)6);
		this.Msger.PostNotification(this, (object)"CreatePerfabDone", (object)"GangEscort");
		// All four buttons report to the same "on_release" handler. The handler tells them apart
		// by comparing e.data with each button's gameObject.
		this.Viewer.JoinBtn.AddObserver(this, (object)"on_release");
		this.Viewer.InstructPopBtn.AddObserver(this, (object)"on_release");
		this.Viewer.InstructPopHideBtn.AddObserver(this, (object)"on_release");
		this.Viewer.InstructBtn.AddObserver(this, (object)"on_release");
	}

	private void init()
	{
		this.JoinBtnPos = this.Viewer.JoinBtn.transform.localPosition;
	}

	private void on_release(Notification e)
	{
		if (RuntimeServices.EqualityOperator((object)this.Viewer.JoinBtn.gameObject, e.data))
		{
			// The join request carries a null param. The node "TongPanel" and the name "Join" pick
			// the handler on the receiving side.
			this.sendMessage((object)null, "TongPanel", "Join");
		}
		else if (RuntimeServices.EqualityOperator((object)this.Viewer.InstructPopBtn.gameObject, e.data))
		{
			// Joining closes the popup as its hide button does; the boat's window takes the input.
			this.Viewer.InstructPopObj.localPosition = new Vector3((float)-20, (float)-20, (float)0);
			ClickLayer.NowClickLayer = 1;
			this.sendMessage((object)null, "GangEscort", "JoinCar");
		}
		else if (RuntimeServices.EqualityOperator((object)this.Viewer.InstructPopHideBtn.gameObject, e.data))
		{
			// Moves the popup from the (0, 0, 2) spot that setInstructPop uses and gives input
			// back to layer 1.
			this.Viewer.InstructPopObj.localPosition = new Vector3((float)-20, (float)-20, (float)0);
			ClickLayer.NowClickLayer = 1;
		}
		else if (RuntimeServices.EqualityOperator((object)this.Viewer.InstructBtn.gameObject, e.data))
		{
			string str = "<s:0.042><c:ffffff>海上运输活动规则：<n>1.每日13：00，海军货船将开始，运输时间固定为5个小时，每日只会押运一艘货船。<n>2.货船品质分为：小型、中型、大型、巨型、豪华五种。<n>3.新加入的帮众在24小时之后才能参与联盟海上运输活动。<n>4.每存活60秒即可获得“当前等级”数量的破坏或修理点数。<n>5.击杀低于自己不超过5级的敌人获得“当前等级”数量的点数，击杀低于自己等级5级以上的敌人，获得30点点数。<n>6.攻击敌对玩家的冷却时间为60秒。<n>7货船耐久降至0后，劫船点数最多的联盟自动成为护船方，并且货船耐久回复一半，劫船方将获得更多的破坏点数。<n>8.修理用于增加货船耐久，破坏用于减少镖车耐久。<n><n>备注说明：<n>1.存活时，若退出货船界面，每60秒还是可以自动获取修理或破坏点数。<n>2.在退出界面后被击杀，已有的修理或破坏点数保留。<n>3.每次进行修理/破坏操作，必须要拥有“自身等级*3”次破坏/修理点数。<n>4.玩家报名参与中型品质与大型品质可以立即获得300-600点声望的保底奖励。<n><n>奖励说明：<n>夺标排名奖：占领货船时间最长的3个联盟获得相应排名奖励。<n>破坏修理奖：破坏与修理货船点数越多，则获得奖励越多。<n>玩家参与奖：只要参与过该活动的玩家，也可获得一定的经验奖励。";
			// The fixed rules text opens with the join-car button pushed back, unlike "TipsShow",
			// which passes true.
			this.setInstructPop(str, false);
		}
	}

	private void tongPageOnMessageCome6(Notification e)
	{
		object obj = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(obj, (object)"Show"))
		{
			this.Msger.PostNotification(this, (object)"tongPageAutoFixCameraSet", (object)6);
			this.Msger.PostNotification(this, (object)"onTipTypeBtnClicked", (object)6);
		}
		else if (RuntimeServices.EqualityOperator(obj, (object)"TipsShow"))
		{
			// The tip text comes from the message's "EventParam", and this popup offers the
			// join-car button.
			string str = (string)RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(string));
			this.setInstructPop(str, true);
		}
		else if (RuntimeServices.EqualityOperator(obj, (object)"EscortInit"))
		{
			// A coroutine is needed because the busy-boat branch waits 0.08 seconds before it
			// hides the boat.
			this.StartCoroutine_Auto(this.tong_escort_carstatus_init_set((HaxeLang.DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(HaxeLang.DynamicObject))));
			NotificationCenter.DefaultCenter().PostNotification(this, (object)"mask_screen_set_all_shield_open", (object)"Tong_Main_Page6_cut_Show_Area");
		}
		else if (RuntimeServices.EqualityOperator(obj, (object)"Countdown"))
		{
			TextMesh carLifeTimeText = this.Viewer.CarLifeTimeText;
			string color = "#29f9f9";
			// Countdown text replaces the boat timer's text on every message. Nothing else is
			// updated.
			carLifeTimeText.text = global::ColorFont.getColorText(color, (string)RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(string)));
		}
	}

	/// <summary>
	/// Opens the shared popup and sets click layer 2. The hide button and the join-car button take
	/// it back to layer 1.
	/// </summary>
	private void setInstructPop(string _str, bool _btnStatus)
	{
		this.Viewer.InstructPopColorFont.change_text(_str);
		this.Viewer.InstructPopObj.localPosition = new Vector3((float)0, (float)0, (float)2);
		ClickLayer.NowClickLayer = 2;
		// The scroll position is reset before the new end edge is set, so a long earlier text does
		// not leave the view scrolled past a shorter one. The end edge adds 0.2 to the text
		// height.
		this.Viewer.InstructPopSlip.reset_page_pos();
		this.Viewer.InstructPopSlip.set_end_edge_pos_dis(new Vector3((float)0, this.Viewer.InstructPopColorFont.FontTotalHeight + 0.2f, (float)0));
		if (_btnStatus)
		{
			Vector3 joinCarBtnPos = this.Viewer.InstructPopBtn.transform.localPosition;
			// Only z is changed: 0.1 when the popup offers joining and -1100 otherwise. The
			// button's x and y keep their layout values.
			joinCarBtnPos.z = 0.1f;
			this.Viewer.InstructPopBtn.transform.localPosition = joinCarBtnPos;
		}
		else
		{
			Vector3 joinCarBtnPos = this.Viewer.InstructPopBtn.transform.localPosition;
			joinCarBtnPos.z = -1100f;
			this.Viewer.InstructPopBtn.transform.localPosition = joinCarBtnPos;
		}
		NotificationCenter.DefaultCenter().PostNotification(this, (object)"mask_screen_set_all_shield_open", (object)"Page6_Escort_Car_instruct_Show_Area");
	}

	private IEnumerator tong_escort_carstatus_init_set(HaxeLang.DynamicObject _data)
	{
		object state = Reflect.field(_data, "State");
		// A "State" of the literal string "null" or an empty string counts as a free boat, and the
		// details are filled in. Any other state text is shown in grey, and the boat and the join
		// button are hidden.
		if (RuntimeServices.EqualityOperator((object)"null", state) || RuntimeServices.EqualityOperator((object)string.Empty, state))
		{
			TextMesh carNameText = this.Viewer.CarNameText;
			carNameText.text = global::ColorFont.getColorText("#29f9f9", (string)RuntimeServices.Coerce(Reflect.field(_data, "escortName"), typeof(string)));
			TextMesh carHoldNameText = this.Viewer.CarHoldNameText;
			carHoldNameText.text = global::ColorFont.getColorText("#29f9f9", (string)RuntimeServices.Coerce(Reflect.field(_data, "masterName"), typeof(string)));
			this.Viewer.CarFightingText.text = global::ColorFont.getColorText("#29f9f9", Reflect.field(_data, "strength").ToString());
			// "carType" selects both the colour and the label. Values 1 to 5 map in step, and any
			// other value gives null to both.
			this.Viewer.CarQuailtyText.text = global::ColorFont.getColorText(this.getColor(RuntimeServices.UnboxInt32(Reflect.field(_data, "carType"))), this.getColorString(RuntimeServices.UnboxInt32(Reflect.field(_data, "carType"))));
			this.Viewer.CarLifeText.text = global::ColorFont.getColorText("#29f9f9", Reflect.field(_data, "curLasting").ToString());
			object statuData = Reflect.field(_data, "escortStatue");
			// The left page is rewritten only when "escortStatue" is present and non-empty;
			// otherwise it keeps its earlier text.
			if (!RuntimeServices.EqualityOperator((object)null, statuData) && !RuntimeServices.EqualityOperator((object)string.Empty, statuData))
			{
				this.Viewer.LeftPageColorFont.change_text((string)RuntimeServices.Coerce(statuData, typeof(string)));
				this.Viewer.LeftPageSlip.reset_page_pos();
				this.Viewer.LeftPageSlip.set_end_edge_pos_dis(new Vector3((float)0, this.Viewer.LeftPageColorFont.FontTotalHeight, (float)0));
			}
			this.Msger.PostNotification(this, (object)"GangEscortBoatShowHide", (object)true);
			this.Viewer.StatuText.text = string.Empty;
			Vector3 availablePosition = this.Viewer.JoinBtn.transform.localPosition;
			// Only y is restored from JoinBtnPos, so x and z keep whatever the button currently
			// has.
			availablePosition.y = this.JoinBtnPos.y;
			this.Viewer.JoinBtn.transform.localPosition = availablePosition;
		}
		else
		{
			Vector3 statuPosition = this.Viewer.StatuText.transform.localPosition;
			// The status text gets a fixed x before its grey text is set.
			statuPosition.x = 5.041455f;
			this.Viewer.StatuText.transform.localPosition = statuPosition;
			this.Viewer.StatuText.text = global::ColorFont.getColorText("#7f7f7f", (string)RuntimeServices.Coerce(state, typeof(string)));
			// The wait separates showing the status text from hiding the boat and moving the join
			// button.
			yield return new WaitForSeconds(0.08f);
			this.Msger.PostNotification(this, (object)"GangEscortBoatShowHide", (object)false);
			Vector3 joinPosition = this.Viewer.JoinBtn.transform.localPosition;
			// y -1100 takes the join button out of its row. The free-boat branch above puts it
			// back.
			joinPosition.y = (float)-1100;
			this.Viewer.JoinBtn.transform.localPosition = joinPosition;
		}
	}

	/// <summary>
	/// Returns the display label for the same quality number that getColor maps to a colour name.
	/// </summary>
	private string getColorString(int num)
	{
		if (num == 1)
		{
			return "绿色";
		}
		if (num == 2)
		{
			return "蓝色";
		}
		if (num == 3)
		{
			return "紫色";
		}
		if (num == 4)
		{
			return "橙色";
		}
		if (num == 5)
		{
			return "红色";
		}
		return null;
	}

	private string getColor(int num)
	{
		if (num == 1)
		{
			return "Green";
		}
		if (num == 2)
		{
			return "Blue";
		}
		if (num == 3)
		{
			return "Purple";
		}
		if (num == 4)
		{
			return "Orange";
		}
		if (num == 5)
		{
			return "Red";
		}
		return null;
	}

	private void tongPageAutoFixCameraSet(Notification e)
	{
		// On each placement of page 6, auto location is turned off on all three fix objects.
		if (RuntimeServices.UnboxInt32(e.data) == 6)
		{
			Viewer.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
			this.set_fix_screen_init(Viewer.FixObj);
			this.set_fix_screen_init(Viewer.RightFixObj);
			this.set_fix_screen_init(Viewer.EnterBtnFixObj);
		}
		else
		{
			Viewer.transform.position = new Vector3((float)-1000, (float)-1000, (float)0);
		}
	}

	private void set_fix_screen_init(GameObject _trans)
	{
		// The component is found by its type name string and cast, so _trans must carry an
		// AutoFixScreen.
		AutoFixScreen autoFixScreen = (AutoFixScreen)_trans.GetComponent("AutoFixScreen");
		autoFixScreen.set_location_autoIsFalse();
	}

	/// <summary>
	/// Wraps a button action in the event shape "main_on_event" listeners read. EventType is always
	/// "click" and EventFrom is always "UIGangEscort". It posts on the default center, not on
	/// Msger.
	/// </summary>
	private void sendMessage(object _param, string _node, string _thingsName)
	{
		HaxeLang.DynamicObject dynamicObject = new HaxeLang.DynamicObject();
		Reflect.setField((object)dynamicObject, "EventType", (object)"click");
		Reflect.setField((object)dynamicObject, "EventNode", (object)_node);
		Reflect.setField((object)dynamicObject, "EventFrom", (object)"UIGangEscort");
		Reflect.setField((object)dynamicObject, "EventThingsName", (object)_thingsName);
		Reflect.setField((object)dynamicObject, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, (object)"main_on_event", (object)dynamicObject);
	}
}
