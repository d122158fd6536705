/*
 * Drives the settings page. It opens the window once and asks the server for the player's details
 * when the window is created or when the person-info screen asks. It turns the reply into the
 * screen's Init data. Screen events arrive through event_in, which sends each source and name pair
 * to a purchase request, a refill dialog, the account centre's server fetch or closing the page.
 * The details reply is kept so later refill dialogs can read the buys left, and replies are
 * ignored while the page is closed.
 */
using System;
using haxe.lang;

/// <summary>
/// The settings: the player's details (from the server), the account centre (the areas and the
/// account's roles there, read from the platform server at the link the page gives), the VIP page.
/// Feedback, the password and the binding go from the screens to the servers directly.
/// </summary>
public class HxSettingPage : haxe.lang.HxObject
{
	public static HxSettingPage m_instance;

	public HxMain root;

	/// <summary>
	/// Set by MenuOpen and cleared only by Hide or VIP. It stops a second window from being opened,
	/// and it makes DpersonInfo and the server list ignore replies that arrive after the page is
	/// closed.
	/// </summary>
	bool open;
	/// <summary>The last details: {profile, purse, exp, maxExp, healthLeft, staminaLeft}.</summary>
	object details;

	public HxSettingPage()
	{
	}

	public static HxSettingPage instance()
	{
		// A new instance is made whenever HxMain.root has changed, so the open flag and the kept
		// details from an earlier root are not carried over.
		if (HxSettingPage.m_instance == null || HxSettingPage.m_instance.root != HxMain.root)
		{
			HxSettingPage.m_instance = new HxSettingPage();
			HxSettingPage.m_instance.root = HxMain.root;
		}
		return HxSettingPage.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "SettingPage", things, param);
	}

	public virtual void MenuOpen()
	{
		if (this.open)
		{
			return;
		}
		this.open = true;
		HxCreate.open(this, HxWinIds.WIN_SettingPage);
	}

	/// <summary>The page opens on the player's details.</summary>
	public virtual void UICreated(object mark)
	{
		this.output("HxSettingPage", "Show", null);
		this.personInfo();
	}

	void personInfo()
	{
		// The reply comes back through DpersonInfo, which fills the screen.
		HxMessageManager.send(HxMessageCode.PERSON_INFO, null);
	}

	void buy(string kind, object p)
	{
		// Health and stamina buys pass an empty object here, so only the "hp" buy carries the
		// PackageType and PackageNum fields from the screen's event.
		DynamicObject data = new DynamicObject();
		Reflect.setField(data, "kind", kind);
		Reflect.setField(data, "type", Runtime.toInt(Reflect.field(p, "PackageType")));
		Reflect.setField(data, "num", Runtime.toInt(Reflect.field(p, "PackageNum")));
		HxMessageManager.send(HxMessageCode.PERSON_BUY, data);
	}

	/// <summary>The health or stamina dialog: the price and the buys left today (none left: the notice instead).</summary>
	void refill(string things, string field, string what)
	{
		// Before any details reply has arrived, details is null and left counts as 0, so the
		// notice is shown instead of the dialog.
		int left = this.details == null ? 0 : Runtime.toInt(Reflect.field(this.details, field));
		if (left <= 0)
		{
			HxMessageManager.Notice("今日购买" + what + "次数已用完", default(string));
			return;
		}
		DynamicObject p = new DynamicObject();
		Reflect.setField(p, "Result", true);
		Reflect.setField(p, "Title", "<s:0.042><c:ffffff>是否花费20钻石购买50点" + what + "?");
		Reflect.setField(p, "TimesLeft", left);
		this.output("HxPersonInfo", things, p);
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom")), things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (from == "UISettingPage" && (things == "Hide" || things == "VIP"))
		{
			// Both Hide and VIP close the page, and VIP then sends the VIP window its Show event.
			this.open = false;
			this.output("HxSettingPage", "Hide", null);
			if (things == "VIP")
			{
				HxMain.root.event_in(HxMain.evt("UIVip", "Vip", "Show", null));
			}
		}
		else if (from == "UIPersonInfo" && things == "Show")
		{
			this.personInfo();
		}
		else if (from == "UIPersonInfo" && things == "InitHp")
		{
			// The two hp package prices are fixed here rather than taken from the details.
			DynamicObject prices = new DynamicObject();
			Reflect.setField(prices, "BigPrice", 20);
			Reflect.setField(prices, "SmallPrice", 10);
			this.output("HxPersonInfo", "InitHp", prices);
		}
		else if (from == "UIPersonInfo" && things == "InitHealth")
		{
			this.refill(things, "healthLeft", "体力");
		}
		else if (from == "UIPersonInfo" && things == "InitStamina")
		{
			this.refill(things, "staminaLeft", "精力");
		}
		else if (from == "UIPersonInfo" && things == "BuyHp")
		{
			this.buy("hp", Reflect.field(v, "EventParam"));
		}
		else if (from == "UIPersonInfo" && (things == "BuyHealth" || things == "BuyStamina"))
		{
			this.buy(things == "BuyHealth" ? "health" : "stamina", new DynamicObject());
		}
		else if (from == "UIAccountCenter" && things == "Show")
		{
			// The event's param is passed on as the address to fetch, and the event built for the
			// reply has the same source and name as the ServerList branch below.
			HxMain.root.MainMc.main_php_out_www(Std.@string(Reflect.field(v, "EventParam")), HxMain.evt("UIAccountCenter", "SettingPage", "ServerList", null));
		}
		else if (from == "UIAccountCenter" && things == "ServerList" && this.open)
		{
			DynamicObject init = new DynamicObject();
			// The areas are read from EventParam.ServerData.content and become the ServerInfo
			// array the account page is initialised with.
			Reflect.setField(init, "ServerInfo", HxSettingPage.servers(Reflect.field(Reflect.field(Reflect.field(v, "EventParam"), "ServerData"), "content")));
			this.output("HxAccountCenter", "Init", init);
		}
	}

	/// <summary>The server list's areas as the account page reads them (UnityScript arrays), each role with its head by sex.</summary>
	static UnityScript.Lang.Array servers(object content)
	{
		UnityScript.Lang.Array list = new UnityScript.Lang.Array();
		object areas = Reflect.field(content, "areas");
		for (int i = 0; i < HxArray.getLength(areas); i++)
		{
			object area = HxArray.getChildByIndex(areas, i);
			DynamicObject server = new DynamicObject();
			Reflect.setField(server, "Id", Reflect.field(area, "id"));
			Reflect.setField(server, "Name", Reflect.field(area, "name"));
			Reflect.setField(server, "State", Reflect.field(area, "state"));
			Reflect.setField(server, "Host", Reflect.field(area, "host"));
			Reflect.setField(server, "Url", Reflect.field(area, "url"));
			UnityScript.Lang.Array roles = new UnityScript.Lang.Array();
			object given = Reflect.field(area, "roles");
			for (int j = 0; j < HxArray.getLength(given); j++)
			{
				object r = HxArray.getChildByIndex(given, j);
				DynamicObject role = new DynamicObject();
				// Each role's head cell is chosen from its sex through head, the same way as the
				// player's own head.
				Reflect.setField(role, "HeadBmp", HxSettingPage.head(Runtime.toInt(Reflect.field(r, "sex"))));
				Reflect.setField(role, "Level", Reflect.field(r, "level"));
				Reflect.setField(role, "NickName", Std.@string(Reflect.field(r, "nickname")));
				Reflect.setField(role, "AreaId", Std.@string(Reflect.field(r, "areaId")));
				Reflect.setField(role, "UserId", Runtime.toInt(Reflect.field(r, "user_id")));
				Reflect.setField(role, "Pf", Std.@string(Reflect.field(r, "pf")));
				Reflect.setField(role, "OpenId", Std.@string(Reflect.field(r, "openid")));
				roles.push(role);
			}
			Reflect.setField(server, "Roles", roles);
			list.push(server);
		}
		return list;
	}

	/// <summary>The head icon's cell for a sex (0, 1, 2), as on the server list.</summary>
	static DynamicObject head(int sex)
	{
		DynamicObject o = new DynamicObject();
		// Sex 1 gives X 1378 and any other sex gives 1459; sex 0 gives Y 1 and any other gives
		// 487, so sex 2 gives (1459, 487).
		Reflect.setField(o, "X", sex == 1 ? 1378 : 1459);
		Reflect.setField(o, "Y", sex == 0 ? 1 : 487);
		return o;
	}

	/// <summary>{code, content:{profile, purse, exp, maxExp, healthLeft, staminaLeft}}, for the details and after a purchase.</summary>
	public virtual void DpersonInfo(object v)
	{
		// A failed reply leaves the kept details and the screen unchanged.
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		if (!this.open)
		{
			return;
		}
		// The content is stored in details before anything is shown, because refill later reads
		// healthLeft and staminaLeft from it.
		object content = this.details = Reflect.field(v, "content"), profile = Reflect.field(content, "profile"), purse = Reflect.field(content, "purse");
		// The profile and purse are written into the role first, so the user fields read below
		// already hold the new values.
		HxRoleUser.instance().setProfile(profile);
		HxRoleUser.instance().refreshPurse(purse);
		HxRoleUser user = HxRoleUser.instance();
		DynamicObject info = HxSystemConfigure.bars(user);
		Reflect.setField(info, "VIP_Level", user.vip);
		Reflect.setField(info, "Exp", Runtime.toInt(Reflect.field(content, "exp")));
		Reflect.setField(info, "MaxExp", Runtime.toInt(Reflect.field(content, "maxExp")));
		Reflect.setField(info, "Profession", "");
		Reflect.setField(info, "Name", user.nickName);
		Reflect.setField(info, "Color", "Green");
		Reflect.setField(info, "VipTip", "VIP" + user.vip);
		Reflect.setField(info, "Level", user.level);
		Reflect.setField(info, "HeadBmp", HxSettingPage.head(user.sex));
		this.output("HxPersonInfo", "Init", info);
	}
}
