// Stands in for "Bonjour", the platform's sign-in and billing SDK: the signed-in account, its user centre, sign-out and payment (every payment stays unpaid).
using System.Collections.Generic;
using haxe.lang;

public static class Bonjour
{
	/// <summary>The account signed in; the game's own sign-in hands it in when a login succeeds.</summary>
	public static string Account;

	/// <summary>True while the SDK's user centre is open.</summary>
	public static bool UserCenterShown;

	/// <summary>Every payment asked for, in order, each with "paid" false; the SDK never completes one.</summary>
	public static readonly List<DynamicObject> Orders = new List<DynamicObject>();

	public static string get_nick_name()
	{
		return Account ?? "";
	}

	/// <summary>1 (show the user-centre button) while an account is signed in, else 0.</summary>
	public static int GetUserCenterBtnState()
	{
		return string.IsNullOrEmpty(Account) ? 0 : 1;
	}

	public static void show_user_center(object caller)
	{
		UserCenterShown = !string.IsNullOrEmpty(Account);
	}

	public static void user_logout(object caller)
	{
		Account = null;
		UserCenterShown = false;
	}

	public static void SetPayType(object type)
	{
	}

	/// <summary>Records the order (the goods the game's server priced) as unpaid.</summary>
	public static void pay_money(object caller, DynamicObject goods)
	{
		DynamicObject order = new DynamicObject();
		Reflect.setField(order, "goods", goods);
		Reflect.setField(order, "account", get_nick_name());
		Reflect.setField(order, "paid", false);
		Orders.Add(order);
	}

	/// <summary>The main scene is closing: the user centre closes with it.</summary>
	public static void MainScenceOver(object caller)
	{
		UserCenterShown = false;
	}
}
