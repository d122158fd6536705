using System;
using haxe.lang;

/// <summary>
/// The maze: moving on a cell at a time with the day's actions, each move followed by a
/// cool-down; a move during the cool-down asks to clear it for gold, one without actions asks to
/// buy one; the end's reward is received once. The maze's scripts observe On_HxMazeShowClose,
/// on_HxMazeInfo ({isGetReward, Step, Actions, Cool, Reward: the end's reward}) and on_HxMazeTipShowClose.
/// </summary>
public class HxMaze : haxe.lang.HxObject
{
	public static HxMaze m_instance;

	/// <summary>The gold to clear the cool-down and to buy an action (as the server takes them).</summary>
	const int ClearCost = 5, ActionCost = 10;

	public HxMain root;

	/// <summary>The server's last maze: {step, length, actions, cool, isGetReward}.</summary>
	object info;

	bool open;

	/// <summary>When the cool-down ends (ms).</summary>
	double coolEnd;

	/// <summary>A tip (clear the cool-down, buy an action) is on show.</summary>
	bool asking;

	public HxMaze()
	{
	}

	public static HxMaze instance()
	{
		if (HxMaze.m_instance == null || HxMaze.m_instance.root != HxMain.root)
		{
			HxMaze.m_instance = new HxMaze();
			HxMaze.m_instance.root = HxMain.root;
		}
		return HxMaze.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Maze", things, param);
	}

	public virtual void MenuOpen()
	{
		if (this.open)
		{
			return;
		}
		HxCreate.open(this, HxWinIds.WIN_Maze);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		this.output("HxMazeShowClose", "Show", null);
		HxMessageManager.send(HxMessageCode.MAZE, null);
	}

	/// <summary>Paying gold: too little is the tip, else the server is asked.</summary>
	void pay(int cost, string code)
	{
		if (HxRoleUser.instance().getgold() < cost)
		{
			HxMessageManager.Notice("钻石不足", default(string));
			return;
		}
		HxMessageManager.send(code, null);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (things == "Move" && this.info != null)
		{
			if (Runtime.toInt(Reflect.field(this.info, "step")) >= Runtime.toInt(Reflect.field(this.info, "length")))
			{
				HxMessageManager.Notice("已到达终点", default(string));
			}
			else if (this.coolEnd > HxDate.timestamp_utc)
			{
				this.asking = true;
				this.output("HxMazeTipShowClose", "clearCDTips", "<s:0.042><c:ffffff>是否花费" + ClearCost + "钻石清除冷却?");
			}
			else if (Runtime.toInt(Reflect.field(this.info, "actions")) <= 0)
			{
				this.asking = true;
				this.output("HxMazeTipShowClose", "BuyActionCountTips", "<s:0.042><c:ffffff>是否花费" + ActionCost + "钻石购买1次行动?");
			}
			else
			{
				HxMessageManager.send(HxMessageCode.MAZE_MOVE, null);
			}
		}
		else if (things == "clearCD")
		{
			this.pay(ClearCost, HxMessageCode.MAZE_CLEAR);
		}
		else if (things == "BuyActionCount")
		{
			this.pay(ActionCost, HxMessageCode.MAZE_BUY);
		}
		else if (things == "GetReward")
		{
			HxMessageManager.send(HxMessageCode.MAZE_REWARD, null);
		}
		else if (things == "TipsHide")
		{
			this.asking = false;
			this.output("HxMazeTipShowClose", "TipsHide", null);
		}
		else if (things == "Hide" && this.open)
		{
			this.open = false;
			this.output("HxMazeShowClose", "Hide", null);
		}
	}

	/// <summary>A reply: the maze's state on show, what it gave told, the tip on show closed.</summary>
	public virtual void Dmaze(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		this.info = Reflect.field(v, "content");
		this.coolEnd = HxDate.timestamp_utc + Runtime.toInt(Reflect.field(this.info, "cool")) * 1000.0;
		HxRoleUser.instance().refreshPurse(Reflect.field(this.info, "purse"));
		if (!this.open)
		{
			return;
		}
		DynamicObject show = new DynamicObject();
		Reflect.setField(show, "isGetReward", Runtime.toInt(Reflect.field(this.info, "isGetReward")));
		Reflect.setField(show, "Step", Runtime.toInt(Reflect.field(this.info, "step")) + "/" + Runtime.toInt(Reflect.field(this.info, "length")));
		Reflect.setField(show, "Actions", Std.@string(Runtime.toInt(Reflect.field(this.info, "actions"))));
		Reflect.setField(show, "Cool", HxDate.time_to_string_format(Runtime.toInt(Reflect.field(this.info, "cool")) * 1000.0, "HH:mm:ss"));
		global::Array rows = HxDataManager.instance().read("maze", null, null);
		Reflect.setField(show, "Reward", "终点奖励: " + HxMaze.words(haxe.Json.parse(Std.@string(Reflect.field(rows.__get(rows.length - 1), "reward"))) as global::Array));
		this.output("HxMazeInfo", "Init", show);
		if (this.asking)
		{
			this.asking = false;
			this.output("HxMazeTipShowClose", "ClearCD", null);
		}
		string text = HxMaze.words(Reflect.field(this.info, "given") as global::Array);
		if (text != "")
		{
			HxMessageManager.Notice("获得 " + text, default(string));
		}
	}

	/// <summary>A reward list as words ("钻石x20 功勋x50 ").</summary>
	static string words(global::Array given)
	{
		string text = "";
		for (int i = 0; given != null && i < given.length; i++)
		{
			text += HxLimitActivity.rewardName(Std.@string(Reflect.field(given[i], "code"))) + "x" + Runtime.toInt(Reflect.field(given[i], "amount")) + " ";
		}
		return text;
	}
}
