/*
 * Drives one row in the guild member list. FormMemberInfo fills the row from a member record,
 * places it, makes it draggable, and subscribes to its button. The name, id and exploit values are
 * stored for later. A click sets the click layer to 2 and posts "memberInfoShow" with the menu
 * anchor position. It then posts "memberInfoSet" with the stored name, id and combined exploit.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime.DynamicDispatching;
using Boo.Lang.Runtime;
using HaxeLang = global::haxe.lang;
using UnityScript.Lang;

[System.Serializable]
public class M_TongPageMemberInfo : MonoBehaviour
{
	public V_TongPageMemberInfo Viewer;

	public NotificationCenter Msger;

	private string thingsName;

	private int MemberId;

	private string MemberName;

	private int TotalExploit;

	private int TodayExploit;

	public M_TongPageMemberInfo()
	{
		// The name starts empty rather than null, so a click before FormMemberInfo sends an empty
		// name.
		this.MemberName = string.Empty;
	}

	private void on_button_click()
	{
		ClickLayer.NowClickLayer = 2;
		// "memberInfoShow" is posted before "memberInfoSet", so the menu is placed before its data
		// arrives.
		this.Msger.PostNotification(this, (object)"memberInfoShow", (object)Viewer.MenuPos.transform.position);
		HaxeLang.DynamicObject dynamicObject = new HaxeLang.DynamicObject();
		Reflect.setField((object)dynamicObject, "MemberName", (object)MemberName);
		// NeedExploit is total plus today, with 0 replaced by 1. For example, 120 and 30 give 150,
		// and 0 and 0 give 1.
		Reflect.setField((object)dynamicObject, "NeedExploit", (object)(TotalExploit + TodayExploit != 0 ? TotalExploit + TodayExploit : 1));
		Reflect.setField((object)dynamicObject, "MemberId", (object)MemberId);
		this.Msger.PostNotification(this, (object)"memberInfoSet", (object)dynamicObject);
	}

	public virtual void FormMemberInfo(HaxeLang.DynamicObject member_info, Vector3 _pos, GameObject _dragObj)
	{
		Viewer.BtnMove.set_drag_back(_dragObj);
		Viewer.BtnMove.set_back_can_drag(true);
		Viewer.BtnMove.AddObserver(this, (object)"on_button_click");
		Viewer.transform.position = _pos;
		// These fields are read again only by on_button_click.
		MemberId = RuntimeServices.UnboxInt32(Reflect.field(member_info, "PlayerId"));
		MemberName = (string)RuntimeServices.Coerce(Reflect.field(member_info, "Name"), typeof(string));
		TotalExploit = RuntimeServices.UnboxInt32(Reflect.field(member_info, "AllDevote"));
		TodayExploit = RuntimeServices.UnboxInt32(Reflect.field(member_info, "TodayDevote"));
		Viewer.LastLoginTimeText.text = global::ColorFont.getColorText("#87340f", Reflect.field(member_info, "LoginTime").ToString());
		Viewer.TotalExploitText.text = global::ColorFont.getColorText("#87340f", TotalExploit.ToString());
		Viewer.TodayExploit.text = global::ColorFont.getColorText("#87340f", TodayExploit.ToString());
		Viewer.LevelText.text = global::ColorFont.getColorText("#87340f", Reflect.field(member_info, "Level").ToString());
		Viewer.DutyText.text = global::ColorFont.getColorText("#87340f", Reflect.field(member_info, "Ocupation").ToString());
		// The name is assigned as or_text and then fomat_text is called, so the displayed name is
		// produced by fomat_text.
		Viewer.TongNameWarp.or_text = MemberName;
		Viewer.TongNameWarp.fomat_text();
	}
}
