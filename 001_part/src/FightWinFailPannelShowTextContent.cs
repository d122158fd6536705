using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// The battle's win or fail panel. The playback hands it the logic's result: each field goes into
/// the child text of the same name. Its buttons close the panel (on_AniFight_WinFailWindows_close)
/// or replay the battle (on_AniFight_WinFailWindows_Replay).
/// </summary>
[Serializable]
public class FightWinFailPannelShowTextContent : MonoBehaviour
{
	public GuiButtonWithEvent CloseBtn;

	public GuiButtonWithEvent ReplayBtn;

	public virtual void Start()
	{
		if (CloseBtn != null)
		{
			CloseBtn.AddObserver(this, "on_release");
		}
		if (ReplayBtn != null)
		{
			ReplayBtn.AddObserver(this, "on_release");
		}
	}

	public virtual void set_win_text_at_FightWinFailPannelShowTextContent(DynamicObject _v)
	{
		if (_v == null)
		{
			return;
		}
		global::Array<string> names = Reflect.fields(_v);
		for (int i = 0; i < names.length; i++)
		{
			Transform child = transform.Find(names[i]);
			TextMesh text = child == null ? null : (TextMesh)child.GetComponent(typeof(TextMesh));
			if (text != null)
			{
				text.text = Std.@string(Reflect.field(_v, names[i]));
			}
		}
	}

	public virtual void on_release(Notification e)
	{
		if (CloseBtn != null && e.data == CloseBtn.gameObject)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "on_AniFight_WinFailWindows_close");
		}
		else if (ReplayBtn != null && e.data == ReplayBtn.gameObject)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "on_AniFight_WinFailWindows_Replay");
		}
	}
}
