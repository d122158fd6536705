/*
 * Runs a confirmation popup for alliance member actions, driven by notifications on Msger.
 * memberInfoSet stores the selected member's name, id and NeedExploit value. A show handler then
 * fills the title and prompt, records the action key in thingsName and moves the viewer to z 20.
 * Pressing btn_ok posts main_on_event with that key and MemberId, so memberInfoSet has to arrive
 * before the show and the confirm. Any of the three buttons then closes the popup by moving it to
 * z -1100.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class M_TongPagePop : MonoBehaviour
{
	public V_TongPagePop Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Action key sent on confirm, such as "KickOut" or "LeaderGiven"; each show handler overwrites
	/// it.
	/// </summary>
	private string thingsName;
	/// <summary>
	/// MemberId, MemberName and NeedExploit are filled only by memberInfoSet and are read by the
	/// kick prompt and sendMessage.
	/// </summary>
	private int MemberId;
	private string MemberName = string.Empty;
	private int NeedExploit;

	public virtual void Start()
	{
		init();
		AddEventListeners();
	}

	public virtual void  AddEventListeners()
	{
		// All three buttons share one handler, which tells them apart by the clicked GameObj.
		Viewer.HashMap["btn_ok"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["btn_cancel"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["btn_hide"].Button.AddObserver(this,"on_release");

		// Observers are bound by method name string, so each name must match a handler method
		// below.
		Msger.AddObserver(this,"onTongPagePopShow");
		Msger.AddObserver(this,"tongInfoKickAskPageShow");
		Msger.AddObserver(this,"tongInfoGiveLeaderAskPageShow");
		Msger.AddObserver(this,"memberInfoSet");
		Msger.AddObserver(this,"onSetTitle");
	}

	void  init()
	{

	}
	void on_release(Notification e)
	{
		if (e.data == Viewer.HashMap["btn_ok"].GameObj)//确定
		{
			sendMessage(thingsName);
		}

		// Reached for ok, cancel and hide alike, so every button closes the popup and restores
		// click layer 1.
		ClickLayer.NowClickLayer = 1;
		Viewer.transform.position = new Vector3(Viewer.transform.position.x,Viewer.transform.position.y,-1100);
	}
	void onTongPagePopShow(Notification e)
	{
		// A generic show takes the action key from the notification data, so non-null data is
		// required.
		Viewer.transform.localPosition = new Vector3(Viewer.transform.localPosition.x, Viewer.transform.localPosition.y, 20);
		thingsName = e.data.ToString();
	}

	public virtual void setTitle(string _str)
	{
		Viewer.HashMap["title_text"].text.text = _str;
	}
	void onSetTitle(Notification e)
	{
		setTitle((string)e.data);
	}

	void memberInfoSet(Notification e)
	{
		haxe.lang.DynamicObject _info = (haxe.lang.DynamicObject)e.data;
		MemberName = (string)Reflect.field(_info,"MemberName");
		// Fields come back as untyped values, so UnboxInt32 turns them into ints.
		NeedExploit = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_info,"NeedExploit"));
		MemberId = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_info,"MemberId"));
	}
	void tongInfoKickAskPageShow(Notification e)
	{
		// Raises the click layer to 2 while the popup is open; on_release sets it back to 1.
		ClickLayer.NowClickLayer = 2;
		Viewer.HashMap["title_text"].text.text = "开除联盟";
		thingsName = "KickOut";
		// The prompt embeds the stored MemberName and NeedExploit in colour-tagged markup that
		// ColorText renders.
		string _str = string.Concat("<s:0.05><c:f2f1a7>踢除<c:0064ff>",MemberName,
		                            "<c:f2f1a7>会扣除<c:00ff00>",NeedExploit.ToString(),"<c:f2f1a7>点贡献值<n>    是否将该成员开除联盟?");
		Viewer.ColorText.change_text(_str);

		Viewer.transform.localPosition = new Vector3(Viewer.transform.localPosition.x,Viewer.transform.localPosition.y, 20);
	}
	void tongInfoGiveLeaderAskPageShow(Notification e)
	{
		ClickLayer.NowClickLayer = 2;
		haxe.lang.DynamicObject _info = (haxe.lang.DynamicObject)e.data;
		Viewer.HashMap["title_text"].text.text = "转让盟主";
		string _str = "<s:0.05><c:f2f1a7>是否将盟主移交给该玩家?";
		thingsName = "LeaderGiven";
		Viewer.ColorText.change_text(_str);

		Viewer.transform.localPosition = new Vector3(Viewer.transform.localPosition.x,Viewer.transform.localPosition.y, 20);
	}

	/// <summary>
	/// The event carries the member (MemberId); receivers tell the action apart by EventThingsName.
	/// </summary>
	private void sendMessage(string _eventThingsName)
	{
		haxe.lang.DynamicObject eventObject = new haxe.lang.DynamicObject();
		Reflect.setField(eventObject,"EventType","click");
		Reflect.setField(eventObject,"EventNode","TongPanel");
		Reflect.setField(eventObject,"EventFrom","UITongInfo");
		Reflect.setField(eventObject,"EventThingsName",_eventThingsName);
		Reflect.setField(eventObject,"EventParam",MemberId);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventObject);
	}

}
