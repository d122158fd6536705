using haxe.lang;

/// <summary>
/// The battle view's side of the logic (node "Fighter", read by AnimaitonMain): story battles put
/// their figures in and close again.
/// </summary>
public class HxFighter : haxe.lang.HxObject
{
	static void output(string things, object param)
	{
		HxMain.root.event_out(HxMain.evt("HxFighter", "Fighter", things, param));
	}

	/// <summary>
	/// A hero-legend story's figures (its standAvatar list, each as add_people_to_scence takes it)
	/// on a fresh battle scene.
	/// </summary>
	public static void LoadStoryModel(object models)
	{
		HxFighter.output("data_ready", null);
		global::Array list = models as global::Array;
		for (int i = 0; list != null && i < list.length; i++)
		{
			HxFighter.output("add_people_to_scence", list[i]);
		}

		HxFighter.output("add_story_to_scence_finish", null);
	}

	/// <summary>
	/// Closes the battle view: a story battle (HxStoryManager.fightType 2) just clears it, a fight
	/// goes back to its stage.
	/// </summary>
	public static void ClosePanel()
	{
		HxFighter.output(HxStoryManager.fightType == 2 ? "HideStory" : "Hide", null);
	}
}
