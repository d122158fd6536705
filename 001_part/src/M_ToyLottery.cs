/*
 * Drives a three-tier box draw panel. It fills costs, free-draw counts and cooldown timers from
 * server data, runs a once-per-second countdown, and turns button presses into draw or
 * cooldown-clear events. A draw button press reaches on_release, which records the tier and count
 * in lotteryType and lotteryNum and then calls rewardLotteryBtnClick. That method either shows the
 * confirmation popup or posts an event at once. The popup's confirm, close and don't-ask buttons
 * come back through on_release and reuse those two fields, so they must stay set between the draw
 * click and the answer.
 */
using System;
using System.Text;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_ToyLottery : MonoBehaviour {
	
	/// <summary>
	/// View holding the buttons, labels and popup objects this controller reads and writes; it must
	/// be assigned before Start subscribes to its buttons.
	/// </summary>
	public V_ToyLottery Viewer;
	/// <summary>
	/// Channel on which this controller listens for rewardLotteryBtnClick notifications; draw and
	/// clean events go out through NotificationCenter.DefaultCenter instead.
	/// </summary>
	public NotificationCenter Msger;
	/// <summary>
	/// Per-tier flags (normal, medium, advance) flipped by the popup's don't-ask button; while one
	/// is true, that tier skips its confirmation popup and posts directly. The close button resets
	/// all three to false.
	/// </summary>
	private bool normalNotTips;
	private bool mediumNotTips;
	private bool advanceNotTips;
	/// <summary>
	/// Remaining cooldown of the normal tier in seconds; countTimeDown shows it and then lowers it
	/// each second until it falls below zero.
	/// </summary>
	private int normal_time;
	/// <summary>
	/// Diamond costs of a single draw and of a ten-draw for the normal tier, shown in the cost
	/// label and the popup text.
	/// </summary>
	private int pergold_normal;
	private int tengold_normal;
	/// <summary>
	/// Cost quoted in the cooldown-clear popup for a free single draw of the normal tier.
	/// </summary>
	private float clear_time_cose;
	/// <summary>
	/// Free draws left for the normal tier, read from residuenum_normal; while above zero a single
	/// normal draw goes through the clean event instead of spending diamonds.
	/// </summary>
	private int freenum_normal;
	/// <summary>
	/// Total free draws per tier, read from the freenum_* fields and shown as the denominator of
	/// the count labels.
	/// </summary>
	private int freeTotalnum_normal;
	private int freeTotalnum_medium;
	private int freeTotalnum_advance;
	/// <summary>
	/// Remaining cooldown of the medium tier in seconds, counted down like normal_time.
	/// </summary>
	private int medium_time;
	private int pergold_medium;
	private int tengold_medium;
	private int freenum_medium;
	/// <summary>
	/// Remaining cooldown of the advance tier in seconds, counted down like normal_time.
	/// </summary>
	private int advance_time;
	private int pergold_advance;
	private int tengold_advance;
	private int freenum_advance;
	private string normalKey;
	private string mediumKey;
	private string advanceKey;
	/// <summary>
	/// Tier of the last draw button pressed, holding one of the three key strings; it stays set so
	/// the confirm and don't-ask buttons know which tier they answer.
	/// </summary>
	private string lotteryType;
	/// <summary>
	/// Draw count of the last draw button pressed, 1 or 10.
	/// </summary>
	private int lotteryNum;
	
	public M_ToyLottery()
	{
		// These strings are both the values stored in lotteryType and the field names read from
		// the residue_time object.
		normalKey = "normal";
		mediumKey = "medium";
		advanceKey = "advance";
	}
	
	public virtual void Start()
	{
		// Subscribes once the component starts; Viewer and Msger must already be set, or these
		// calls fail on null.
		M_ToyLottery self = this;
		self.addEventListener();
	}
	
	
	private  void  addEventListener (){
		// Every button routes to the same on_release handler, which tells them apart by the
		// pressed game object.
		Viewer.Normal_oneBtn.AddObserver(this,"on_release");
		Viewer.Normal_tenBtn.AddObserver(this,"on_release");
		Viewer.Medium_oneBtn.AddObserver(this,"on_release");
		Viewer.Medium_tenBtn.AddObserver(this,"on_release");
		Viewer.Advance_oneBtn.AddObserver(this,"on_release");
		Viewer.Advance_tenBtn.AddObserver(this,"on_release");
		Viewer.LotteryTipsConfirmBtn.AddObserver(this,"on_release");
		Viewer.LotteryTipsCloseBtn.AddObserver(this,"on_release");
		Viewer.LotteryTipsNotTipsBtn.AddObserver(this,"on_release");
		// Lets other senders trigger the draw decision by name; that method ignores its argument,
		// which is why on_release can pass null.
		Msger.AddObserver(this,"rewardLotteryBtnClick");
	}
	
	//初始化构造数据
	public virtual void  setLotteryData (DynamicObject _data){
		//钻石抽取各类宝箱需要的开销
		pergold_normal = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "pergold_normal"))) ));
		tengold_normal = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "tengold_normal"))) ));
		freenum_normal = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "residuenum_normal"))) ));
		clear_time_cose = (( (float)(global::Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(_data, "clear_time_cose"))) ));
		pergold_medium = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "pergold_medium"))) ));
		tengold_medium = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "tengold_medium"))) ));
		freenum_medium = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "residuenum_medium"))) ));
		pergold_advance = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "pergold_advance"))) ));
		tengold_advance = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "tengold_advance"))) ));
		freenum_advance = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "residuenum_advance"))) ));
		//各个宝箱的剩余时间
		object residueTimeValue = Reflect.field(_data, "residue_time");
		// residue_time is used as is when it is already a DynamicObject and coerced otherwise; its
		// fields are named by the three tier keys.
		global::haxe.lang.DynamicObject residueTime = (( residueTimeValue is global::haxe.lang.DynamicObject )?((global::haxe.lang.DynamicObject) residueTimeValue ):( (global::haxe.lang.DynamicObject) global::Boo.Lang.Runtime.RuntimeServices.Coerce(residueTimeValue, typeof(global::haxe.lang.DynamicObject))) );
		normal_time = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(residueTime, normalKey))) ));
		medium_time = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(residueTime, mediumKey))) ));
		advance_time = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(residueTime, advanceKey))) ));
		//显示钻石消耗多少钻石
		Viewer.Normal_costgoldText.text = pergold_normal.ToString();
		Viewer.Medium_costgoldText.text = pergold_medium.ToString();
		Viewer.Advance_costgoldText.text = pergold_advance.ToString();
		//显示免费的次数
		freeTotalnum_normal = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "freenum_normal"))) ));
		freeTotalnum_medium = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "freenum_medium"))) ));
		freeTotalnum_advance = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "freenum_advance"))) ));
		string freeText = "免费次数：";
		// Count labels show remaining over total; for example 2 left of 5 gives 免费次数：2/5.
		Viewer.Normal_countText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(freeText, freenum_normal), "/"), freeTotalnum_normal);
		Viewer.Medium_countText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(freeText, freenum_medium), "/"), freeTotalnum_medium);
		Viewer.Advance_countText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(freeText, freenum_advance), "/"), freeTotalnum_advance);
		// The countdown starts only when some tier has cooldown left; it fires at once and then
		// every second.
		if ((normal_time > 0 || medium_time > 0) || advance_time > 0)
		InvokeRepeating("countTimeDown", ((float)0), ((float)1));
	}
	
	//更新剩余次数
	public virtual void  RefreshData (DynamicObject _data){
		string freeText = "免费次数：";
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, normalKey)){
			freenum_normal = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "residuenum_normal"))) ));
			normal_time = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "nexttime"))) ));
			Viewer.Normal_countText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(freeText, freenum_normal), "/"), freeTotalnum_normal);
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, mediumKey)){
			freenum_medium = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "residuenum_medium"))) ));
			medium_time = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "nexttime"))) ));
			Viewer.Medium_countText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(freeText, freenum_medium), "/"), freeTotalnum_medium);
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, advanceKey)){
			freenum_advance = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "residuenum_advance"))) ));
			advance_time = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_data, "nexttime"))) ));
			Viewer.Advance_countText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(freeText, freenum_advance), "/"), freeTotalnum_advance);
		}
		// The IsInvoking check keeps a second repeating call from starting, which would lower
		// every timer twice per second; a stopped countdown restarts only when some tier has time
		// left.
		if (!IsInvoking("countTimeDown"))
		if ((normal_time > 0 || medium_time > 0) || advance_time > 0)
		InvokeRepeating("countTimeDown", ((float)0), ((float)1));
	}
	
	
	/// <summary>
	/// Runs once a second: each tier whose timer is zero or above shows the formatted time and then
	/// loses one second. A timer of 2 shows 2, 1 and 0 over three ticks and then rests at -1, after
	/// which its label is no longer changed. The repeating call itself is not cancelled here.
	/// </summary>
	private  void  countTimeDown (){
		M_ToyLottery self = this;
		if (normal_time >= 0){
			Viewer.Normal_timeText.text = self.famateTime(normal_time);
			normal_time -= 1;
		}
		if (medium_time >= 0){
			Viewer.Medium_timeText.text = self.famateTime(medium_time);
			medium_time -= 1;
		}
		if (advance_time >= 0){
			Viewer.Advance_timeText.text = self.famateTime(advance_time);
			advance_time -= 1;
		}
	}
	
	
	/// <summary>
	/// Formats seconds as hours, minutes and seconds, each padded to two digits, after the 免费时间：
	/// prefix. For 3725: 3725/3600 = 1 hour, 3725%3600 = 125 and 125/60 = 2 minutes, 3725%60 = 5
	/// seconds, giving 01:02:05. Hours of 100 or more print with three digits, since padding only
	/// adds one zero below 10.
	/// </summary>
	private  string  famateTime (int  _lastTime){
		StringBuilder sb = new StringBuilder("免费时间：");
		int hour = ( _lastTime / 3600 );
		int minute = ( ( _lastTime % 3600 ) / 60 );
		int second = ( _lastTime % 60 );
		if (hour < 10)
		sb.Append("0");
		sb.Append(hour.ToString());
		sb.Append(":");
		if (minute < 10)
		sb.Append("0");
		sb.Append(minute.ToString());
		sb.Append(":");
		if (second < 10)
		sb.Append("0");
		sb.Append(second.ToString());
		return sb.ToString();
	}

	
	/// <summary>
	/// Posts a draw request carrying the stored tier, count and the given confirm flag, wrapped in
	/// the click-event envelope under main_on_event. The post is started as a coroutine through the
	/// default center.
	/// </summary>
	private  void  uiLotteryEvent (int  _confirm){
		DynamicObject eventMsg = new DynamicObject();
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "Type", lotteryType);
		Reflect.setField(param, "Num", lotteryNum);
		Reflect.setField(param, "Confirm", _confirm);
		Reflect.setField(eventMsg, "EventType", "click");
		Reflect.setField(eventMsg, "EventNode", "Toy");
		Reflect.setField(eventMsg, "EventFrom", "UIToy" );
		Reflect.setField(eventMsg, "EventThingsName", "Lottery");
		Reflect.setField(eventMsg, "EventParam", param );
		StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this,"main_on_event", eventMsg));
	}

	/// <summary>
	/// Posts the CleanLottery event with no parameter, in the same envelope and through the same
	/// coroutine path as uiLotteryEvent.
	/// </summary>
	private  void  uiLotteryCleanEvent (){
		DynamicObject eventMsg = new DynamicObject();
		Reflect.setField(eventMsg, "EventType", "click");
		Reflect.setField(eventMsg, "EventNode", "Toy");
		Reflect.setField(eventMsg, "EventFrom", "UIToy" );
		Reflect.setField(eventMsg, "EventThingsName", "CleanLottery");
		Reflect.setField(eventMsg, "EventParam", null);
		StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this,"main_on_event", eventMsg));
	}
	
	
	/// <summary>
	/// Flips the don't-ask flag of the current tier and shows or hides the tick to match; with no
	/// matching tier nothing changes.
	/// </summary>
	private  void  setTipsActive (){
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, normalKey)){
			normalNotTips =  ( normalNotTips ? false : true ) ;
			Viewer.LotteryTipsNotTips.SetActive(normalNotTips);
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, mediumKey)){
			mediumNotTips =  ( mediumNotTips ? false : true ) ;
			Viewer.LotteryTipsNotTips.SetActive(mediumNotTips);
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, advanceKey)){
			advanceNotTips =  ( advanceNotTips ? false : true ) ;
			Viewer.LotteryTipsNotTips.SetActive(advanceNotTips);
		}
	}


	/// <summary>
	/// Decides, for the tier and count in lotteryType and lotteryNum, whether to ask first or post
	/// at once. Showing the popup sets the click layer to 2 and fills the tips text with the cost;
	/// the user's answer comes back through on_release.
	/// </summary>
	public virtual void rewardLotteryBtnClick (Notification  e){
		M_ToyLottery self = this;
		//普通宝箱提示
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, normalKey)){
			//如果抽取奖励为一次
			if (lotteryNum == 1){
				//如果免费次数大于0
				if (freenum_normal > 0){
					// With free draws left, a running cooldown and no don't-ask flag, the popup
					// quotes clear_time_cose; otherwise the clean event is posted at once, also
					// when no cooldown is running.
					if (!normalNotTips && normal_time > 0){
						Viewer.LotteryTipsText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("此次抽取奖励需花费", clear_time_cose), "铜钱清除冷却时间\n是否继续？");
						//当前点击层为弹出层
						ClickLayer.NowClickLayer =  2 ;
						Viewer.LotteryTips.SetActive(true);
					}
					//直接东钱调清除时间CD接口
					else self.uiLotteryCleanEvent();
				}
				else{
					// Without free draws, the popup quotes the single diamond cost unless the
					// don't-ask flag is set, in which case a confirm-1 draw is posted.
					if (!normalNotTips){
						Viewer.LotteryTipsText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("此次抽取奖励需花费", pergold_normal), "钻石\n是否继续？");
						//当前点击层为弹出层
						ClickLayer.NowClickLayer =  2 ;
						Viewer.LotteryTips.SetActive(true);
					}
					//直接抽取东西
					else self.uiLotteryEvent( 1 );
				}
			}
			else if (lotteryNum == 10){
				// Ten-draws check neither free draws nor cooldowns: with the flag set they post
				// confirm 1 directly, otherwise they ask with the ten-draw cost.
				if (normalNotTips == true)
				self.uiLotteryEvent( 1 );
				else{
					Viewer.LotteryTipsText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("普通宝箱抽取10次奖励需花费", tengold_normal), "钻石\n是否继续？");
					//当前点击层为弹出层
					ClickLayer.NowClickLayer =  2 ;
					Viewer.LotteryTips.SetActive(true);
				}
			}
		}
		//中级宝箱提示
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, mediumKey)){
			if (lotteryNum == 1){
				// For this tier a single draw asks, or posts confirm 1 when flagged, only while
				// the cooldown runs; with no cooldown it posts at once with confirm 0.
				if (medium_time > 0){
					if (mediumNotTips == true)
					self.uiLotteryEvent( 1 );
					else{
						Viewer.LotteryTipsText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("此次抽取奖励需花费", pergold_medium), "钻石\n是否继续？");
						//当前点击层为弹出层
						ClickLayer.NowClickLayer =  2 ;
						Viewer.LotteryTips.SetActive(true);
					}
				}
				else self.uiLotteryEvent( 0 );
			}
			else if (lotteryNum == 10){
				if (mediumNotTips == true)
				self.uiLotteryEvent( 1 );
				else{
					Viewer.LotteryTipsText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("高级宝箱抽取10次奖励需花费", tengold_medium), "钻石\n是否继续？");
					//当前点击层为弹出层
					ClickLayer.NowClickLayer =  2 ;
					Viewer.LotteryTips.SetActive(true);
				}
			}
		}
		//高级宝箱提示
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lotteryType, advanceKey))
		{
				if (lotteryNum == 1){
					// Same rule as the medium tier: a running cooldown means a diamond draw, asked
					// about unless flagged; no cooldown posts confirm 0.
					if (advance_time > 0){
						if (advanceNotTips == true)
						self.uiLotteryEvent( 1 );
						else{
							Viewer.LotteryTipsText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("此次抽取奖励需花费", pergold_advance), "钻石\n是否继续？");
							//当前点击层为弹出层
							ClickLayer.NowClickLayer =  2 ;
							Viewer.LotteryTips.SetActive(true);
						}
					}
					else self.uiLotteryEvent( 0 );
				}
				else if (lotteryNum == 10){
					if (advanceNotTips == true)
					self.uiLotteryEvent( 1 );
					else{
						Viewer.LotteryTipsText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("神秘宝箱抽取10次奖励需花费", tengold_advance), "钻石\n是否继续？");
						//当前点击层为弹出层
						ClickLayer.NowClickLayer =  2 ;
						Viewer.LotteryTips.SetActive(true);
					}
				}
		}
	}
	
	
	/// <summary>
	/// Maps the pressed game object in e.data to an action. Each draw button records count and tier
	/// before calling rewardLotteryBtnClick, which reads those two fields, so the assignments must
	/// come first.
	/// </summary>
	public virtual void on_release (Notification  e){
		M_ToyLottery self = this;
		object go = e.data;
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.Normal_oneBtn) .transform).gameObject) ){
			lotteryNum = 1;
			lotteryType = normalKey;
			rewardLotteryBtnClick(((Notification) null));
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.Normal_tenBtn) .transform).gameObject) ){
			lotteryNum = 10;
			lotteryType = normalKey;
			rewardLotteryBtnClick(((Notification) null));
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.Medium_oneBtn) .transform).gameObject) ){
			lotteryNum = 1;
			lotteryType = mediumKey;
			rewardLotteryBtnClick(((Notification) null));
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.Medium_tenBtn) .transform).gameObject) ){
			lotteryNum = 10;
			lotteryType = mediumKey;
			rewardLotteryBtnClick(((Notification) null));
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.Advance_oneBtn) .transform).gameObject) ){
			lotteryNum = 1;
			lotteryType = advanceKey;
			rewardLotteryBtnClick(((Notification) null));
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.Advance_tenBtn) .transform).gameObject) ){
			lotteryNum = 10;
			lotteryType = advanceKey;
			rewardLotteryBtnClick(((Notification) null));
		}
		//确认
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.LotteryTipsConfirmBtn) .transform).gameObject) ){
			//抽取宝箱
			if (freenum_normal > 0 && lotteryType == normalKey && lotteryNum == 1)
			self.uiLotteryCleanEvent();
			else self.uiLotteryEvent( 1 );
			//返回UI层
			ClickLayer.NowClickLayer =  1 ;
			// After a confirm, which posts the clean event for a normal single draw with free
			// draws left and a confirm-1 draw otherwise, the popup and tick are hidden; the
			// don't-ask flags are kept.
			Viewer.LotteryTips.SetActive(false);
			Viewer.LotteryTipsNotTips.SetActive(false);
		}
		//关闭提示
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.LotteryTipsCloseBtn) .transform).gameObject) ){
			//返回UI层
			ClickLayer.NowClickLayer =  1 ;
			// Closing hides the popup and tick and clears all three don't-ask flags, so a flag
			// ticked before a cancelled popup does not carry over.
			Viewer.LotteryTips.SetActive(false);
			Viewer.LotteryTipsNotTips.SetActive(false);
			//还原设置
			normalNotTips =  false ;
			mediumNotTips =  false ;
			advanceNotTips =  false ;
		}
		//是否提示
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,((Component) ((Component) Viewer.LotteryTipsNotTipsBtn) .transform).gameObject) )
		self.setTipsActive();
	}

	
	
}
