/*
 * Drives a toy screen with three tabbed pages and a rewards popup. Events arriving through
 * on_HxToy build one page controller at a time. changePage destroys the previous controller and
 * toggles the tab buttons, while on_release turns button clicks into click events for the main
 * handler. Lottery rewards are laid out one at a time: setRewards stores the list and resets the
 * position, then setReward and the setHeroReward coroutine call each other every half second,
 * sharing currentIndex and pos. At heroIndex the chain pauses for a hero effect and resumes only
 * when a DestroyGetHeroEffect notification arrives.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class M_Toy : MonoBehaviour {
	public V_Toy Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Which page is shown: 1, 2 or 3, matching the lottery, call-hero and compose-drug controllers
	/// torn down in changePage.
	/// </summary>
	private int currentPage;
	private C_ToyLottery toyLottery;
	private C_ToyCallHero toyCallHero;
	private C_ToyComposeDrug toyComposeDrug;
	private C_GetHeroEffect getHeroEffect;
	private object rewardList;
	/// <summary>
	/// Index of the next reward to lay out. setHeroReward increments it before its first yield, so
	/// setReward already sees the advanced value when StartCoroutine returns.
	/// </summary>
	private int currentIndex;
	private int heroIndex;
	private haxe.lang.DynamicObject heroInfo;
	/// <summary>
	/// Next slot position in the rewards popup. setHeroReward receives a copy as _pos and then
	/// advances this field.
	/// </summary>
	private Vector3 pos;
	private UnityScript.Lang.Array itemList;
	/// <summary>
	/// Horizontal and vertical grid steps in world units, shared by the reward layout and
	/// creatAllToyItem.
	/// </summary>
	private float V_length;
	private float H_length;

	public M_Toy() {
		V_length = 0.69f;
		H_length = 0.72f;
	}

	public virtual void Start() {
		currentPage = 1;
		itemList = new UnityScript.Lang.Array();
		addEventListener();
		// Listeners are registered before the prefab is announced as ready.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}

	private void addEventListener() {
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxToy");
		Viewer.HashMap["lotteryBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["callHeroBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["composeDrugBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["rewardLotteryBtn"].Button.AddObserver(this, "on_release");
		Viewer.RewardsTipsConfirmBtn.AddObserver(this, "on_release");
		Msger.AddObserver(this, "DestroyGetHeroEffect");
	}

	public virtual void on_HxToy(Notification e) {
		object param = Reflect.field(e.data, "EventParam");
		object eventName = Reflect.field(e.data, "EventThingsName");
		// Hide resets the click layer to 0 and asks for this control to be destroyed; Show sets
		// the layer to 1.
		if (Equals(eventName, "Hide")) {
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_Toy");
		} else if (Equals(eventName, "Show")) {
			ClickLayer.NowClickLayer = 1;
		} else if (Equals(eventName, "Init")) {
			// changePage runs first, so the previous page controller is destroyed before the
			// lottery page is instantiated under the viewer.
			changePage(1);
			toyLottery = new C_ToyLottery();
			GameObject page = (GameObject)UnityEngine.Object.Instantiate(Viewer.LotteryPage);
			setParent(page.transform);
			toyLottery.Build(Msger, page);
			M_ToyLottery lottery = toyLottery.modeler.GetComponent<M_ToyLottery>();
			lottery.setLotteryData((haxe.lang.DynamicObject)param);
		} else if (Equals(eventName, "CallHeroInit")) {
			setCallHeroPage(param);
		} else if (Equals(eventName, "AlchemyInit")) {
			setDrugPage(param);
		} else if (Equals(eventName, "LotteryResult")) {
			// Rewards start laying out before the lottery page refreshes. The open popup raises
			// the click layer to 2 until closeReward lowers it to 1.
			setRewards((haxe.lang.DynamicObject)param);
			if (toyLottery != null) {
				M_ToyLottery lottery = toyLottery.modeler.GetComponent<M_ToyLottery>();
				lottery.RefreshData((haxe.lang.DynamicObject)param);
			}
			Viewer.RewardsTips.SetActive(true);
			ClickLayer.NowClickLayer = 2;
		} else if (Equals(eventName, "SellResult")) {
			// Result events are re-posted asynchronously on Msger, unchanged and under the same
			// name.
			StartCoroutine(Msger.AsynPostNotification(this, "SellResult", param));
		} else if (Equals(eventName, "CallHeroResult")) {
			StartCoroutine(Msger.AsynPostNotification(this, "CallHeroResult", param));
		} else if (Equals(eventName, "ComposeDrugResult")) {
			StartCoroutine(Msger.AsynPostNotification(this, "ComposeDrugResult", param));
		}
	}

	private void setParent(Transform _childObj) {
		Transform parent = Viewer.transform;
		_childObj.parent = parent;
		// Places the page one unit further along z than the viewer.
		_childObj.position = parent.position + new Vector3(0, 0, 1);
	}

	public virtual void CleanChild() {
		if (toyLottery != null) ((ControlBase)toyLottery).Destroy();
		if (toyCallHero != null) toyCallHero.Destroy();
		if (toyComposeDrug != null) toyComposeDrug.Destroy();
	}

	/// <summary>
	/// Resumes the reward chain paused at heroIndex. With no active effect, the notification does
	/// nothing.
	/// </summary>
	public virtual void DestroyGetHeroEffect(Notification e) {
		if (getHeroEffect != null) {
			getHeroEffect.Destroy();
			getHeroEffect = null;
			setReward();
		}
	}

	private IEnumerator setHeroReward(haxe.lang.DynamicObject _heroInfo, Vector3 _pos, bool _showSp) {
		GameObject toyGameObj = (GameObject)UnityEngine.Object.Instantiate(Viewer.ToyItem, _pos, Quaternion.identity);
		toyGameObj.transform.parent = Viewer.RewardsTips.transform;
		C_ToyItem toyItem = new C_ToyItem();
		toyItem.Build(Msger, toyGameObj, transform);
		string headPoint = (string)Reflect.field(_heroInfo, "headPoint");
		toyItem.SetItemData(haxe.Json.parse(headPoint), "1", 0, false);
		int quality = RuntimeServices.UnboxInt32(Reflect.field(_heroInfo, "quality"));
		string heroName = (string)Reflect.field(_heroInfo, "name");
		toyItem.setName(ColorFont.getColorTextByQualityNum(quality, heroName), _showSp);
		itemList.push(toyItem);
		// Each slot moves right by 0.828 (0.69 × 1.2). After the fifth reward (index 4), x returns
		// to the popup start and y shifts by 0.936 (0.72 × 1.3), so ten rewards form two rows of
		// five.
		pos.x = pos.x + V_length * 1.2f;
		if (currentIndex == 4) {
			pos.x = Viewer.RewardsTipsPos.position.x;
			pos.y = pos.y + H_length * 1.3f;
		}
		currentIndex++;
		// Only regular rewards continue the chain after the half-second delay. The hero reward
		// passes false, so the chain waits for DestroyGetHeroEffect.
		yield return new WaitForSeconds(0.5f);
		if (_showSp) setReward();
	}

	private void setReward() {
		// Once every reward is shown, the confirm and draw-again buttons appear.
		if (currentIndex < HxArray.getLength((Array)rewardList)) {
			if (currentIndex == heroIndex) {
				// The hero slot uses rewardHero rather than the list entry. It also builds the
				// hero effect from the data HxToy returns for that hero's id.
				StartCoroutine(setHeroReward(heroInfo, pos, false));
				getHeroEffect = new C_GetHeroEffect();
				getHeroEffect.Build(Msger);
				string heroId = (string)Reflect.field(heroInfo, "id");
				getHeroEffect.SetHeroData((haxe.lang.DynamicObject)HxToy.getLotteryHeroInfo(heroId));
			} else {
				haxe.lang.DynamicObject reward = (haxe.lang.DynamicObject)HxArray.getChildByIndex((Array)rewardList, currentIndex);
				haxe.lang.DynamicObject userHero = (haxe.lang.DynamicObject)Reflect.field(reward, "user_hero");
				StartCoroutine(setHeroReward(userHero, pos, true));
			}
		} else {
			Viewer.RewardsTipsConfirmBtn.gameObject.SetActive(true);
			Viewer.HashMap["rewardLotteryBtn"].GameObj.SetActive(true);
		}
	}

	private void setRewards(haxe.lang.DynamicObject _data) {
		rewardList = Reflect.field(_data, "rewardsResult");
		pos = Viewer.RewardsTipsPos.position;
		heroInfo = (haxe.lang.DynamicObject)Reflect.field(_data, "rewardHero");
		heroIndex = RuntimeServices.UnboxInt32(Reflect.field(_data, "heroIndex"));
		currentIndex = 0;
		// A single reward is centred by offsetting x by 1.725 (0.69 × 2.5) and y by 0.36 (0.72 ×
		// 0.5). The draw-again label also differs between the one-reward and multi-reward cases.
		if (HxArray.getLength((Array)rewardList) == 1) {
			pos.x = pos.x + V_length * 2.5f;
			pos.y = pos.y + H_length * 0.5f;
			Viewer.HashMap["rewardLotteryBtn"].text.text = "再抽一次";
		} else {
			Viewer.HashMap["rewardLotteryBtn"].text.text = "再抽十次";
		}
		setReward();
	}

	private void setCallHeroPage(object _list) {
		changePage(2);
		toyCallHero = new C_ToyCallHero();
		GameObject page = (GameObject)UnityEngine.Object.Instantiate(Viewer.CallHeroPage);
		setParent(page.transform);
		toyCallHero.Build(Msger, page);
		M_ToyCallHero callHero = toyCallHero.modeler.GetComponent<M_ToyCallHero>();
		Vector3 startPos = callHero.Viewer.PageDrag.StartPoint.transform.position;
		callHero.Init(_list);
		// Builds 90 item slots (3 pages of 30, in rows of 10) before SetCallHeroData fills them.
		creatAllToyItem(callHero.Viewer.DragParant, 30, 10, startPos, callHero.ItemList);
		callHero.SetCallHeroData();
	}

	private void setDrugPage(object _data) {
		M_ToyComposeDrug composeDrug = null;
		// A fresh page is built only when Isopen is true; otherwise the existing toyComposeDrug
		// page receives the new data.
		if (RuntimeServices.ToBool(Reflect.field(_data, "Isopen"))) {
			changePage(3);
			toyComposeDrug = new C_ToyComposeDrug();
			GameObject page = (GameObject)UnityEngine.Object.Instantiate(Viewer.ComposeDrugPage);
			setParent(page.transform);
			toyComposeDrug.Build(Msger, page);
			composeDrug = toyComposeDrug.modeler.GetComponent<M_ToyComposeDrug>();
			Vector3 startPos = composeDrug.Viewer.PageDrag.StartPoint.transform.position;
			composeDrug.Init();
			composeDrug.SetAllData(Reflect.field(_data, "Data"));
			// Builds 63 slots: 3 pages of 21, in rows of 7.
			creatAllToyItem(composeDrug.Viewer.DragParant, 21, 7, startPos, composeDrug.ItemList);
			composeDrug.SetDrugData();
		} else {
			composeDrug = toyComposeDrug.modeler.GetComponent<M_ToyComposeDrug>();
			composeDrug.SetAllData(Reflect.field(_data, "Data"));
			composeDrug.SetDrugData();
		}
	}

	private void creatAllToyItem(Transform _parantGameObj, int _pageNum, int _lineNum, Vector3 _startPos, UnityScript.Lang.Array _itemList) {
		Vector3 itemPos = default(Vector3);
		for (int i = 0; i < 3 * _pageNum; i++) {
			// Slot i sits on page i / _pageNum, and each page is offset by _lineNum × 0.69 plus a
			// 0.23 gap. Within a page, the column is i % _pageNum % _lineNum and the row is i %
			// _pageNum / _lineNum. Example with 30 and 10: i = 47 is page 1, index 17, column 7,
			// row 1, so x = start + 7.13 + 4.83 and y = start + 0.72.
			itemPos.x = _startPos.x + i / _pageNum * (V_length * _lineNum + V_length / 3) + i % _pageNum % _lineNum * V_length;
			itemPos.y = _startPos.y + i % _pageNum / _lineNum * H_length;
			itemPos.z = _startPos.z;
			GameObject itemObj = (GameObject)UnityEngine.Object.Instantiate(Viewer.ToyItem, itemPos, Quaternion.identity);
			itemObj.transform.parent = _parantGameObj;
			C_ToyItem item = new C_ToyItem();
			item.Build(Msger, itemObj, transform);
			item.SetDragBack(_parantGameObj.gameObject);
			_itemList.push(item);
		}
	}

	/// <summary>
	/// Any page number other than 1 or 2 is treated as 3. The old page's tab button is re-enabled
	/// and its controller destroyed, then the new page's tab is hidden, so the current page's own
	/// tab is not shown.
	/// </summary>
	private void changePage(int _page) {
		if (currentPage == 1) {
			Viewer.HashMap["lotteryBtn"].GameObj.SetActive(true);
			if (toyLottery != null) {
				((ControlBase)toyLottery).Destroy();
				toyLottery = null;
			}
		} else if (currentPage == 2) {
			Viewer.HashMap["callHeroBtn"].GameObj.SetActive(true);
			if (toyCallHero != null) {
				toyCallHero.Destroy();
				toyCallHero = null;
			}
		} else {
			Viewer.HashMap["composeDrugBtn"].GameObj.SetActive(true);
			if (toyComposeDrug != null) {
				toyComposeDrug.Destroy();
				toyComposeDrug = null;
			}
		}
		if (_page == 1) {
			Viewer.HashMap["lotteryBtn"].GameObj.SetActive(false);
		} else if (_page == 2) {
			Viewer.HashMap["callHeroBtn"].GameObj.SetActive(false);
		} else {
			Viewer.HashMap["composeDrugBtn"].GameObj.SetActive(false);
		}
		currentPage = _page;
	}

	/// <summary>
	/// Wraps the name in a click event from UIToy with a null parameter. It is posted
	/// asynchronously as main_on_event on the default center, not on Msger.
	/// </summary>
	private void uiEvent(string _eventName) {
		haxe.lang.DynamicObject evt = new haxe.lang.DynamicObject();
		Reflect.setField(evt, "EventType", "click");
		Reflect.setField(evt, "EventNode", "Toy");
		Reflect.setField(evt, "EventFrom", "UIToy");
		Reflect.setField(evt, "EventThingsName", _eventName);
		Reflect.setField(evt, "EventParam", null);
		StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", evt));
	}

	private void closeReward() {
		// Destroys every reward item, resets the list and hides the popup and its two buttons.
		for (int i = 0; i < itemList.length; i++) {
			C_ToyItem item = (C_ToyItem)itemList[i];
			((ControlBase)item).Destroy();
		}
		itemList = new UnityScript.Lang.Array();
		ClickLayer.NowClickLayer = 1;
		Viewer.RewardsTipsConfirmBtn.gameObject.SetActive(false);
		Viewer.HashMap["rewardLotteryBtn"].GameObj.SetActive(false);
		Viewer.RewardsTips.SetActive(false);
	}

	public virtual void on_release(Notification e) {
		object clicked = e.data;
		if (Equals(clicked, Viewer.HashMap["lotteryBtn"].Button.gameObject)) {
			// Clicking the tab of the page already shown is ignored. The page itself changes only
			// when on_HxToy later receives an init event.
			if (currentPage != 1) uiEvent("LotteryInit");
		} else if (Equals(clicked, Viewer.HashMap["callHeroBtn"].Button.gameObject)) {
			if (currentPage != 2) uiEvent("CallHeroInit");
		} else if (Equals(clicked, Viewer.HashMap["composeDrugBtn"].Button.gameObject)) {
			if (currentPage != 3) uiEvent("AlchemyInit");
		} else if (Equals(clicked, Viewer.HashMap["rewardLotteryBtn"].Button.gameObject)) {
			// Draw-again closes the popup before announcing the click on Msger.
			closeReward();
			Msger.PostNotification(this, "rewardLotteryBtnClick");
		} else if (Equals(clicked, Viewer.RewardsTipsConfirmBtn.gameObject)) {
			closeReward();
		}
	}
}
