using System;

/// <summary>
/// A logic module's singleton (its static instance()), made anew for each logic run (HxMain.root).
/// </summary>
public class HxModule<T> : haxe.lang.HxObject where T : HxModule<T>, new()
{
	public static T m_instance;

	/// <summary>The logic run this state belongs to.</summary>
	public HxMain root;

	public static T instance()
	{
		if (HxModule<T>.m_instance == null || HxModule<T>.m_instance.root != HxMain.root)
		{
			HxModule<T>.m_instance = new T();
			HxModule<T>.m_instance.root = HxMain.root;
		}
		return HxModule<T>.m_instance;
	}
}
