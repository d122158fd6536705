using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

/// <summary>
/// The cross-server war window ("CrossServerWar(Clone)"): it asks the game server, through the
/// logic's message path, for the war's players and round times, a fight's details, the player's
/// bets and prizes, and the claims; each answer (on main_php_in, by its code) opens its window
/// (WarStatus, MyGuess, MyReward) and hands it over as "send_CrossWar_Click_Event" (WarStatuInit,
/// WarStatuGuess, MyGuest, MyPrize). A failed answer shows the server's message. Its windows' buttons call in here (CrossServerWar_Click_Event,
/// MyGuess_Click_Id, CrossServerWar_MyReward_Id, ...).
/// </summary>
[Serializable]
public class CrossServerWar_Data : MonoBehaviour
{
	/// <summary>
	/// The war's messages: players and round times {userinfo, timer}; a fight {id} ->
	/// {racedetail, fightdetail, guessdetail}; a bet {id, race, winner, chips}; the bets {} or a bet's
	/// prize {id} -> {guessinfo}; the prizes {} or a prize {id} -> {rewardinfo}.
	/// </summary>
	public const string WAR_USERS = "2091_001", WAR_FIGHT = "2091_002", WAR_GUESS = "2091_003", WAR_MY_GUESS = "2091_004",
		WAR_GUESS_PRIZE = "2091_005", WAR_MY_PRIZE = "2091_006", WAR_PRIZE = "2091_007";

	public Transform WarStatusWin;
	public Transform MyGuessWin;
	public Transform MyRewardWin;
	public GameObject Loading;

	/// <summary>
	/// The war's players {uid, nickname, gender, soul}.
	/// </summary>
	public object userInfo;

	/// <summary>
	/// The three rounds' times (null until known).
	/// </summary>
	public string[] timerArr;

	private Transform warStatus;
	private Transform myGuess;
	private Transform myReward;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "main_php_in");
	}

	public virtual void Start()
	{
		send(WAR_USERS, null);
	}

	public virtual void RequestWarInfo(int _id)
	{
		send(WAR_FIGHT, id(_id));
	}

	/// <summary>
	/// The player's equipment, as the other screens show it (from window 67).
	/// </summary>
	public virtual void RequestPlayerInfo(string _uid)
	{
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "Id", _uid);
		Reflect.setField(param, "WindId", 67);
		Reflect.setField(param, "Name", Reflect.field(getSingleUserInfo(_uid), "nickname"));
		DynamicObject info = new DynamicObject();
		Reflect.setField(info, "EventType", "click");
		Reflect.setField(info, "EventNode", "GameContainer");
		Reflect.setField(info, "EventFrom", "UIGameContainer");
		Reflect.setField(info, "EventThingsName", "ViewEquip");
		Reflect.setField(info, "EventParam", param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
	}

	public virtual void Guess(string _race, int _fightId, string _winnerId, int _chips)
	{
		DynamicObject data = id(_fightId);
		Reflect.setField(data, "race", _race);
		Reflect.setField(data, "winner", _winnerId);
		Reflect.setField(data, "chips", _chips);
		send(WAR_GUESS, data);
	}

	public virtual void RequestMyGuess()
	{
		send(WAR_MY_GUESS, null);
	}

	public virtual void RequestMyPrize()
	{
		send(WAR_MY_PRIZE, null);
	}

	public virtual void GetWarPrize(int _id)
	{
		send(WAR_PRIZE, id(_id));
	}

	public virtual void GetGusetPrize(int _id)
	{
		send(WAR_GUESS_PRIZE, id(_id));
	}

	public virtual object getSingleUserInfo(string _uid)
	{
		int num = userInfo == null ? 0 : HxArray.getLength((Array)userInfo);
		for (int i = 0; i < num; i++)
		{
			object user = HxArray.getChildByIndex((Array)userInfo, i);
			if (RuntimeServices.EqualityOperator(Reflect.field(user, "uid"), _uid))
			{
				return user;
			}
		}
		return null;
	}

	/// <summary>
	/// A race is "type-size-advancing": "A-16-08" is 16进8强, then the semi-final and the final.
	/// </summary>
	public virtual string race_type(string _race)
	{
		string[] parts = _race.Split('-');
		switch (parts[1])
		{
		case "04":
			return "半决赛";
		case "02":
			return "决赛";
		default:
			return int.Parse(parts[1]) + "进" + int.Parse(parts[2]) + "强";
		}
	}

	/// <summary>
	/// The portrait cell of a soul; {0, 0} when there is none (the caller then goes by gender).
	/// </summary>
	public virtual int[] set_soul_pic(string _soul)
	{
		switch (_soul)
		{
		case "BAIHU":
			return new int[] { 1621, 730 };
		case "QINGLONG":
			return new int[] { 1702, 730 };
		case "XUANWU":
			return new int[] { 1459, 730 };
		case "YANDI":
			return new int[] { 1783, 730 };
		case "ZHUQUE":
			return new int[] { 1540, 730 };
		default:
			return new int[2];
		}
	}

	public virtual void setMesh_UV(Transform _t, int _x, int _y)
	{
		The_2D_Tile_Sprite_MeshUV uv = (The_2D_Tile_Sprite_MeshUV)_t.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
		uv.SpriteX = _x;
		uv.SpriteY = _y;
		uv.set_mesh_uv();
	}

	/// <summary>
	/// A bet button's look: lit while betting is open, grey once it is closed.
	/// </summary>
	public virtual void Item_Button_Statu(Transform _btn, Transform _text, bool _flag)
	{
		setMesh_UV(_btn, 838, _flag ? 214 : 283);
		TextMesh text = (TextMesh)_text.GetComponent(typeof(TextMesh));
		text.color = _flag ? new Color(1f, 1f, 0.01f, 1f) : new Color(0.898f, 0.898f, 0.898f, 1f);
	}

	public virtual void showHideLoading(string _state)
	{
		if (Loading != null)
		{
			Loading.SetActive(_state == "Show");
		}
	}

	private static DynamicObject id(int _id)
	{
		DynamicObject data = new DynamicObject();
		Reflect.setField(data, "id", _id);
		return data;
	}

	private void send(string _code, DynamicObject _data)
	{
		showHideLoading("Show");
		HxMessageManager.post(_code, _data);
	}

	public virtual void main_php_in(Notification e)
	{
		object reply = e.data;
		string code = Std.@string(Reflect.field(reply, "Code"));
		if (!code.StartsWith("2091_"))
		{
			return;
		}
		object serverData = Reflect.field(reply, "ServerData");
		object content = Reflect.field(serverData, "content");
		if (!RuntimeServices.EqualityOperator(Reflect.field(serverData, "code"), 0))
		{
			showHideLoading("Hide");
			// A failed exchange (no message) already showed the reconnect tip.
			if (Reflect.field(content, "php_msg") != null)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>" + Reflect.field(content, "php_msg"));
			}
			return;
		}
		// A bet, a bet's return or a prize moves the copper: the top bar follows the purse.
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		switch (code)
		{
		case WAR_USERS:
			userInfo = Reflect.field(content, "userinfo");
			object timer = Reflect.field(content, "timer");
			timerArr = new string[3];
			for (int i = 0; i < 3 && timer != null && i < HxArray.getLength((Array)timer); i++)
			{
				timerArr[i] = Std.@string(HxArray.getChildByIndex((Array)timer, i));
			}
			break;
		case WAR_FIGHT:
			warStatus = open(warStatus, WarStatusWin);
			post("WarStatuInit", content);
			break;
		case WAR_GUESS:
			post("WarStatuGuess", content);
			break;
		case WAR_MY_GUESS:
		case WAR_GUESS_PRIZE:
			myGuess = open(myGuess, MyGuessWin);
			post("MyGuest", content);
			break;
		default:
			myReward = open(myReward, MyRewardWin);
			post("MyPrize", content);
			break;
		}
		showHideLoading("Hide");
	}

	/// <summary>
	/// A window closes itself (destroyed on hide), so a new one is made when it is gone.
	/// </summary>
	private Transform open(Transform _win, Transform _prefab)
	{
		if (_win != null)
		{
			return _win;
		}
		_win = (Transform)UnityEngine.Object.Instantiate(_prefab);
		_win.parent = transform;
		return _win;
	}

	/// <summary>
	/// The windows read it both ways: WarStatus_Init by key (e.data["EventThingsName"]), the others
	/// with Reflect.field.
	/// </summary>
	public class WarEvent : DynamicObject
	{
		public object this[string _name]
		{
			get { return Reflect.field(this, _name); }
		}
	}

	private void post(string _thingsName, object _param)
	{
		WarEvent ev = new WarEvent();
		Reflect.setField(ev, "EventThingsName", _thingsName);
		Reflect.setField(ev, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "send_CrossWar_Click_Event", ev);
	}
}
