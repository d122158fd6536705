using System;
using haxe.lang;

/// <summary>
/// The rankings: each type (Gather, Hero, Level, Pk, Press, Putdown, Thegang, War) as the server
/// ranks the area's roles (or guilds), ten rows a page; searching a name turns to its page. A row's
/// role is looked at through the check-equipment window (GameContainer/ViewEquip, HxCheckEquip).
/// </summary>
public class HxRanking : haxe.lang.HxObject
{
	public static HxRanking m_instance;

	public HxMain root;

	/// <summary>The last ranking the server sent.</summary>
	public object list;

	bool open;

	public HxRanking()
	{
	}

	public static HxRanking instance()
	{
		if (HxRanking.m_instance == null || HxRanking.m_instance.root != HxMain.root)
		{
			HxRanking.m_instance = new HxRanking();
			HxRanking.m_instance.root = HxMain.root;
		}
		return HxRanking.m_instance;
	}

	void output(string things, object param)
	{
		HxMain.output("HxRankingAccept", "Ranking", things, param);
	}

	public virtual void MenuOpen()
	{
		if (this.open)
		{
			return;
		}
		this.open = true;
		HxCreate.open(this, HxWinIds.WIN_Ranking);
	}

	/// <summary>It opens on the level ranking.</summary>
	public virtual void UICreated(object mark)
	{
		this.output("Show", null);
		HxMessageManager.send(HxMessageCode.RANKING_LIST, HxMain.obj("type", "Level"));
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom")), things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (from == "UIRankingAceept")
		{
			HxMessageManager.send(HxMessageCode.RANKING_LIST, HxMain.obj("type", things));
		}
		else if (from == "UIRankingHide")
		{
			this.open = false;
			this.output("Hide", null);
		}
		else if (from == "UIRankingSearch" && this.list != null)
		{
			this.search(Std.@string(Reflect.field(v, "EventParam")).Trim());
		}
	}

	/// <summary>The page (1-10) of the row whose name column holds the name.</summary>
	void search(string name)
	{
		if (name == "" || name == "null")
		{
			HxMessageManager.Notice("请输入要查找的名称", default(string));
			return;
		}
		object rows = Reflect.field(this.list, "rows");
		int column = Runtime.eq(Reflect.field(this.list, "type"), "Thegang") ? 2 : 1;
		for (int i = 0; i < HxArray.getLength(rows); i++)
		{
			if (Std.@string(HxArray.getChildByIndex(Reflect.field(HxArray.getChildByIndex(rows, i), "cells"), column)) == name)
			{
				this.output("Search", i / 10 + 1);
				return;
			}
		}
		HxMessageManager.Notice("排行榜中没有" + name, default(string));
	}

	/// <summary>{code, content:{type, titles, rows:[{cells, playerId, sex, self}], rank}} -> the screen's arrays.</summary>
	public virtual void DrankingList(object v)
	{
		HxLoading.Release(HxLoading.Common, new Null<bool>(false, true));
		if (!Runtime.eq(Reflect.field(v, "code"), 0) || !this.open)
		{
			return;
		}
		this.list = Reflect.field(v, "content");
		global::Array<object> ranking = new global::Array<object>(), colors = new global::Array<object>();
		ranking.push(Reflect.field(this.list, "titles"));
		colors.push(HxRanking.colorRow("White"));
		object rows = Reflect.field(this.list, "rows");
		for (int i = 0; i < HxArray.getLength(rows); i++)
		{
			object r = HxArray.getChildByIndex(rows, i), cells = Reflect.field(r, "cells");
			global::Array<object> row = new global::Array<object>();
			row.push(Runtime.toInt(HxArray.getChildByIndex(cells, 0)));
			for (int c = 1; c < 5; c++)
			{
				row.push(Std.@string(HxArray.getChildByIndex(cells, c)));
			}
			row.push(Std.@string(Reflect.field(r, "playerId")));
			row.push("Role_" + Runtime.toInt(Reflect.field(r, "sex")));
			row.push(null);
			row.push(new global::Array<object>());
			ranking.push(row);
			colors.push(HxRanking.colorRow(Runtime.eq(Reflect.field(r, "self"), true) ? "Yellow" : "White"));
		}
		DynamicObject init = new DynamicObject();
		Reflect.setField(init, "Select", Std.@string(Reflect.field(this.list, "type")));
		Reflect.setField(init, "Rank", Runtime.toInt(Reflect.field(this.list, "rank")));
		Reflect.setField(init, "RankingArray", ranking);
		Reflect.setField(init, "ColorArray", colors);
		this.output("Init", init);
	}

	static global::Array<object> colorRow(string quality)
	{
		global::Array<object> row = new global::Array<object>();
		for (int c = 0; c < 5; c++)
		{
			row.push(quality);
		}
		return row;
	}
}
