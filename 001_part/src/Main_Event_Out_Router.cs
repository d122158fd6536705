/*
 * Routes each event the logic posts on "on_event_out" to one or more notifications on the default
 * hub. names_of picks the names: first the "EventFrom/EventThingsName" key in Irregular, then
 * "EventFrom" alone, and otherwise "on_" + EventFrom. A '|' in a value sends the event under
 * several names, in order. Before each post, names in WindowIds update Und3WindowId on "Show" and
 * "Hide", and names in ParamOnly get only the EventParam instead of the whole event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// Turns the logic's output ("on_event_out") into the notification the screen observes:
/// "on_" + EventFrom, with the whole event as data, except the few names in Irregular.
/// </summary>
[Serializable]
public class Main_Event_Out_Router : MonoBehaviour
{
	/// <summary>
	/// "EventFrom/EventThingsName" or "EventFrom" -> the notification names ('|' between several).
	/// </summary>
	public static readonly Dictionary<string, string> Irregular = new Dictionary<string, string> {
		{ "HxChatPage", "chat_page_on_message_come" },
		{ "HxPeoplePropertyPeople/SelectInit", "on_HxPeoplePropertyPeople|on_HxPeoplePropertySelectInit" },
		{ "HxPeopleProperty/Init", "on_HxPeoplePropertyInit" },
		{ "HxPeopleProperty/Show", "on_HxPeoplePropertyShowClose" },
		{ "HxPeopleProperty/Hide", "on_HxPeoplePropertyShowClose" },
		{ "HxPeopleProperty/Refresh", "on_people_property_refresh" },
		{ "HxPeoplePropertyTitleList", "on_people_property_title_list" },
		{ "HxStarUp/StarUpInit", "on_UpgradeStar_info" },
		{ "HxStarUp/StarUpSuccess", "on_UpgradeStar_info" },
		{ "HxStarUp/StarUpShow", "on_HxUpgradeStarShowClose" },
		{ "HxStarUp/StarUpHide", "on_UpgradeStar_info|on_HxUpgradeStarShowClose" },
		{ "HxPersonQualityLvUp", "on_page_info_in" },
		{ "HxMainScenceInit", "main_scence_on_init_msg_come" },
		{ "HxTongPanel", "on_tong_page_message_come" },
		{ "HxTongInfo", "on_tong_page_message_come" },
		{ "HxDoJo", "on_tong_page_message_come" },
		{ "HxDynamic", "on_tong_page_message_come" },
		{ "HxGangEscort", "on_tong_page_message_come" },
		{ "HxWeiMing", "on_tong_page_message_come" },
		{ "HxWuhon", "on_tong_page_message_come" },
		{ "HxJoinGuildScene", "On_HxOn_HxJoinGuildScene" },
		{ "HxAcceptCreateGuild", "On_HxOn_HxAcceptCreateGuild" },
		{ "HxGangEscortShowHide", "On_HxGangEscortShowHide" },
		{ "HxWarCampClose", "On_Destory_Control" },
		{ "HxCrossWarClose", "On_Destory_Control" },
		{ "HxSettingPage", "on_setting_page_message_come" },
		{ "HxPersonInfo", "on_setting_page_message_come" },
		{ "HxAccountCenter", "on_setting_page_message_come" },
		{ "HxGangMainTips", "on_HxHxGangMainTips" },
		{ "HxNoticeCommon", "system_tip_show_text" },
		{ "HxLoading", "system_show_loading" },
		{ "HxGatherHeroBattleArray", "gather_hero_battle_array_on_msg_come" },
		{ "HxStrengthHeroBattleArray", "Strength_hero_battle_array_on_msg_come" },
		{ "HxBattleArray/PageInfo", "battle_array_on_receive_page_info" },
		{ "HxBattleArray/EquipInfo", "battle_array_on_receive_equip_hero_info" },
		{ "HxBattleArray/HeroInfo", "battle_array_on_hero_info_return" },
		{ "HxBattleArray", "on_HxBattleArrayShowClose" },
		{ "HxBeforeBattlePrepare/Page", "before_battle_prepare_on_receive_page_info" },
		{ "HxBeforeBattlePrepare/Refresh", "before_battle_prepare_on_refresh_page_info" },
		{ "HxBeforeBattlePrepare", "on_hx_before_battle_prepare_show_close" },
		{ "HxTattooCombinePop", "createTattooCombinePop" },
		{ "HxGemInlaid", "On_HxGemInlaid" },
		{ "HxGemInlaidShowHide", "On_HxGemInlaidShowHide" },
		{ "HxGemSell", "On_HxGemSell" },
		{ "HxGemWashInit", "On_HxGemWashInit" },
		{ "HxGemWashShowHide", "On_HxGemWashShowHide" },
		{ "HxMarketInit", "HxMarketInit" },
		{ "HxDiscountShopInit", "On_HxDiscountShopInit" },
		{ "HxDiscountShopShowHide", "On_HxDiscountShopShowHide" },
		{ "HxVip", "On_HxVip" },
		{ "HxTaskRewardEffect", "PlayTaskRewardAnimation" },
		{ "HxLimitActivityInit", "On_HxLimitActivityInit" },
		{ "HxLimitActivityShowHide", "On_HxLimitActivityShowHide" },
		{ "HxMazeShowClose", "On_HxMazeShowClose" },
	};

	/// <summary>
	/// Notifications whose observers read the EventParam alone.
	/// </summary>
	public static readonly HashSet<string> ParamOnly = new HashSet<string> { "system_tip_show_text", "system_show_loading", "On_Destory_Control",
		"battle_array_on_receive_page_info", "battle_array_on_receive_equip_hero_info", "battle_array_on_hero_info_return",
		"before_battle_prepare_on_receive_page_info", "before_battle_prepare_on_refresh_page_info" };

	/// <summary>
	/// Screens whose scripts read the front window's id (Und3WindowId): their notification -> the id they
	/// take on "Show" and give back on "Hide".
	/// </summary>
	public static readonly Dictionary<string, int> WindowIds = new Dictionary<string, int> {
		{ "On_HxGemInlaidShowHide", 32 }, { "on_HxTattooTurnShowClose", 14 }, { "on_HxVipTable_init", 77 } };

	public virtual void Awake()
	{
		// Registered in Awake, so events posted before this object wakes are not routed.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_event_out");
		NotificationCenter.DefaultCenter().AddObserver(this, "people_property_headmap_clicked");
	}

	/// <summary>
	/// A head of the hero property page clicked (its icons, or the page itself): the page's model
	/// observes it as on_people_property_select.
	/// </summary>
	public virtual void people_property_headmap_clicked(Notification e)
	{
		// The click's data is passed on unchanged.
		NotificationCenter.DefaultCenter().PostNotification(this, "on_people_property_select", e.data);
	}

	public static string[] names_of(object evt)
	{
		string from = Std.@string(Reflect.field(evt, "EventFrom"));
		string names;
		// The more specific key is tried first. For EventFrom "HxBattleArray" with EventThingsName
		// "PageInfo", the pair key gives battle_array_on_receive_page_info. With "Show", the pair
		// key misses and the lookup falls back to "HxBattleArray", giving
		// on_HxBattleArrayShowClose.
		if (!Irregular.TryGetValue(from + "/" + Std.@string(Reflect.field(evt, "EventThingsName")), out names) && !Irregular.TryGetValue(from, out names))
		{
			// For example, EventFrom "HxSenceDialogueAccept" gives "on_HxSenceDialogueAccept",
			// which M_SenceDialogue observes.
			names = "on_" + from;
		}
		// A value without '|' yields a one-item array. "HxStarUp/StarUpHide" yields two names,
		// posted as on_UpgradeStar_info and then on_HxUpgradeStarShowClose.
		return names.Split('|');
	}

	public virtual void on_event_out(Notification e)
	{
		object evt = e.data;
		foreach (string name in names_of(evt))
		{
			int id;
			// Only the three screens listed in WindowIds touch the window id; all other names post
			// straight away.
			if (WindowIds.TryGetValue(name, out id))
			{
				object things = Reflect.field(evt, "EventThingsName");
				// On "Show", SetId gets the current front id and this screen's id. On "Hide", the
				// old id comes back only while this screen is still the front window, so a Hide
				// arriving after another window has taken the front leaves that window's id alone.
				if (Runtime.eq(things, "Show"))
					Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), id);
				else if (Runtime.eq(things, "Hide") && Und3WindowId.Get_WIN_id() == id)
					Und3WindowId.SetId(id, Und3WindowId.Get_WIN_old_id());
			}
			// ParamOnly observers, such as system_tip_show_text, get the bare EventParam. All
			// others get the whole event and read EventThingsName and EventParam themselves, as
			// M_SenceDialogue does.
			NotificationCenter.DefaultCenter().PostNotification(this, name, ParamOnly.Contains(name) ? Reflect.field(evt, "EventParam") : evt);
		}
	}
}
