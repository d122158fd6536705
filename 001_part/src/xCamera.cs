using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The cameras of the main scene by tag (CameraNotify adds each with its tags): Switch turns on the
/// set with that tag and turns off the others ("SHmain" is the main scene's set). The logic switches
/// it too (HxMainSenceCamera on_switch_cam, the tag in EventParam).
/// </summary>
public class xCamera
{
	private static xCamera camera;

	private Dictionary<string, List<GameObject>> cams = new Dictionary<string, List<GameObject>>();

	public static xCamera instance()
	{
		if (camera == null)
		{
			camera = new xCamera();
			NotificationCenter.DefaultCenter().AddObserver(camera, "on_HxMainSenceCamera");
		}
		return camera;
	}

	public virtual void Add(GameObject _cam, string _tag)
	{
		List<GameObject> list;
		if (!cams.TryGetValue(_tag, out list))
		{
			list = new List<GameObject>();
			cams.Add(_tag, list);
		}
		if (!list.Contains(_cam))
		{
			list.Add(_cam);
		}
	}

	/// <summary>
	/// A camera under two tags stays on when one of them is switched to; destroyed ones are skipped.
	/// </summary>
	public virtual void Switch(string _tag)
	{
		foreach (KeyValuePair<string, List<GameObject>> set in cams)
		{
			if (set.Key == _tag)
			{
				continue;
			}
			foreach (GameObject cam in set.Value)
			{
				if (cam != null)
				{
					cam.SetActive(false);
				}
			}
		}
		List<GameObject> list;
		if (cams.TryGetValue(_tag, out list))
		{
			foreach (GameObject cam in list)
			{
				if (cam != null)
				{
					cam.SetActive(true);
				}
			}
		}
	}

	public virtual void on_HxMainSenceCamera(Notification e)
	{
		if (object.Equals(Reflect.field(e.data, "EventThingsName"), "on_switch_cam"))
		{
			Switch(Std.@string(Reflect.field(e.data, "EventParam")));
		}
	}
}
