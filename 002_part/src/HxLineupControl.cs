/// <summary>
/// The line-up: how many of its five cells are open, by the role's level.
/// </summary>
public class HxLineupControl : haxe.lang.HxObject
{
	public static HxLineupControl m_instance;

	/// <summary>
	/// The level each cell opens at.
	/// </summary>
	static readonly int[] CellLevels = new int[] { 1, 1, 10, 20, 30 };

	public static HxLineupControl instance()
	{
		if (HxLineupControl.m_instance == null)
		{
			HxLineupControl.m_instance = new HxLineupControl();
		}

		return HxLineupControl.m_instance;
	}

	/// <summary>
	/// The number of open cells.
	/// </summary>
	public virtual int setLineUpGrid()
	{
		int level = HxRoleUser.instance().getLevel(), cells = 0;
		foreach (int open in CellLevels)
		{
			if (level >= open)
			{
				cells++;
			}
		}

		return cells;
	}
}
