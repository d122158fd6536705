using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// The role's progress through the stages, as the server keeps it: {stages: [{id, pass}] (the
/// stages reached; a stage not listed is locked), current, chapters: [{id "chapter:N", stars,
/// rewards (the star tiers received)}]}; and the stage being played with its difficulty.
/// </summary>
public class HxTollgateManager : haxe.lang.HxObject
{
	public static HxTollgateManager m_instance;

	readonly Dictionary<string, int> pass = new Dictionary<string, int>();

	public string currentTollgate = "guanqia:1";

	public string currentDiff = "1";

	/// <summary>
	/// The stars of chapter N at [N].
	/// </summary>
	public global::Array<int> chapterStars = new global::Array<int>();

	/// <summary>
	/// The star tiers received in chapter N at [N] (an Array of numbers).
	/// </summary>
	public global::Array<object> chapterStarsRewards = new global::Array<object>();

	public static HxTollgateManager instance()
	{
		if (HxTollgateManager.m_instance == null)
		{
			HxTollgateManager.m_instance = new HxTollgateManager();
		}

		return HxTollgateManager.m_instance;
	}

	/// <summary>
	/// Asks the server for the progress (DtollgateInfo).
	/// </summary>
	public virtual void init()
	{
		HxMessageManager.post(HxMessageCode.TOLLGATE_INFO, null);
	}

	/// <summary>
	/// Also resumes the guide at the step saved last (guide), caches the story saved last (story), or
	/// the current stage's, as the stage story, and loads the map's tables.
	/// </summary>
	public virtual void DtollgateInfo(object v)
	{
		if (!Runtime.eq(Reflect.field(v, "code"), 0))
		{
			return;
		}

		object progress = Reflect.field(Reflect.field(v, "content"), "tollgate");
		this.setProgress(progress);
		HxNewGuide.instance().setNodeIndex(System.Math.Max(1, Runtime.toInt(Reflect.field(progress, "guide"))));
		HxNewGuide.instance().AllMaps = null;
		HxWorldMapControl.instance().DataReadyCheck();
		object story = Reflect.field(progress, "story") ?? Reflect.field(HxDataManager.instance().getStageSO(this.currentTollgate), "storyId");
		if (story != null)
		{
			DynamicObject req = new DynamicObject();
			Reflect.setField(req, "Mark", "init");
			HxDataManager.instance().loadStoryConfigById(req, Runtime.toString(story));
		}
	}

	/// <summary>
	/// The story and guide step saved (U_SAVE_STORY_NODE, sent by HxStoryManager); a failure is logged.
	/// </summary>
	public virtual void DsaveStory(object v)
	{
		if (!Runtime.eq(Reflect.field(v, "code"), 0))
		{
			HxMessageManager.print("HxTollgateManager: story step not saved, code " + Std.@string(Reflect.field(v, "code")));
		}
	}

	/// <summary>
	/// N of "guanqia:N" (or "chapter:N"); 0 for anything else.
	/// </summary>
	public static int indexOf(string id)
	{
		int colon = id == null ? -1 : id.IndexOf(':');
		Null<int> n = colon < 0 ? default(Null<int>) : global::Std.parseInt(id.Substring(colon + 1));
		return n.hasValue ? n.value : 0;
	}

	public virtual void setProgress(object progress)
	{
		this.pass.Clear();
		this.refreshProgress(progress);
		this.chapterStars = new global::Array<int>();
		this.chapterStarsRewards = new global::Array<object>();
		global::Array chapters = (global::Array) Reflect.field(progress, "chapters");
		for (int i = 0; chapters != null && i < chapters.length; i++)
		{
			int n = HxTollgateManager.indexOf(Runtime.toString(Reflect.field(chapters[i], "id")));
			this.chapterStars[n] = Runtime.toInt(Reflect.field(chapters[i], "stars"));
			this.chapterStarsRewards[n] = Reflect.field(chapters[i], "rewards");
		}

		if (Reflect.field(progress, "current") != null)
		{
			this.currentTollgate = Runtime.toString(Reflect.field(progress, "current"));
		}
	}

	/// <summary>
	/// New pass statuses for the stages listed, {stages: [{id, pass}]}; the rest stay.
	/// </summary>
	public virtual void refreshProgress(object progress)
	{
		global::Array stages = (global::Array) Reflect.field(progress, "stages");
		for (int i = 0; stages != null && i < stages.length; i++)
		{
			this.pass[Runtime.toString(Reflect.field(stages[i], "id"))] = Runtime.toInt(Reflect.field(stages[i], "pass"));
		}
	}

	public virtual int getPassStatus(string gateId)
	{
		int status;
		return this.pass.TryGetValue(gateId ?? "", out status) ? status : HxTollgateType.LEVEL_LOCK;
	}

	/// <summary>
	/// The stage, or null while it is locked.
	/// </summary>
	public virtual HxTollgate getTollgateByGateId(string gateId)
	{
		int status = this.getPassStatus(gateId);
		if (status < HxTollgateType.LEVEL_NORMAL)
		{
			return null;
		}

		return new HxTollgate(gateId, HxDataManager.instance().getStageSO(gateId), status);
	}

	int maxIndex(int minStatus)
	{
		int max = 0;
		foreach (KeyValuePair<string, int> p in this.pass)
		{
			if (p.Value >= minStatus)
			{
				max = System.Math.Max(max, HxTollgateManager.indexOf(p.Key));
			}
		}

		return max;
	}

	/// <summary>
	/// The highest stage open.
	/// </summary>
	public virtual int getMaxTollgateIndex()
	{
		return this.maxIndex(HxTollgateType.LEVEL_NORMAL);
	}

	/// <summary>
	/// The highest stage passed (0 before the first).
	/// </summary>
	public virtual int GetMaxStageIndex()
	{
		return this.maxIndex(HxTollgateType.LEVEL_NORMAL + 1);
	}

	/// <summary>
	/// The stage the role has got to, the guide's point of progress.
	/// </summary>
	public virtual string getCurrentPoint()
	{
		return "guanqia:" + System.Math.Max(1, this.getMaxTollgateIndex());
	}

	/// <summary>
	/// The stage chosen last (entered, or the one the role has got to).
	/// </summary>
	public virtual string getCurrentTollgate()
	{
		return this.currentTollgate;
	}

	public virtual void setCurrentTollgate(string gateId, Null<bool> unused)
	{
		this.currentTollgate = gateId;
	}

	public virtual void setCurrentDifficulty(string diff, Null<bool> unused)
	{
		this.currentDiff = diff;
	}

	public virtual string getCurrentDiff()
	{
		return this.currentDiff;
	}
}
