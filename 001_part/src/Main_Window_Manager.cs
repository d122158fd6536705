using UnityEngine;
using System;
using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// Builds the windows the logic opens (HxCreate, seen here as "on_HxCreate" with the window id):
/// each top-level C_X builds its own view on its layer; a window that is a scene script's view
/// alone (no control) is instantiated from Resources on its layer. A window's "CreatePerfabDone" is answered
/// one frame later (some models post it before they observe) with the event Create/Done and the
/// id, back to the logic; "On_Destory_Control" destroys the named window whatever the case of the
/// name, and a null name the window opened last, other than the main scene's own.
/// </summary>
[Serializable]
public class Main_Window_Manager : MonoBehaviour
{
	/// <summary>
	/// Window id -> control class, or the view of a window without one.
	/// </summary>
	public static readonly Dictionary<int, string> Windows = new Dictionary<int, string> {
		{ HxWinIds.WIN_GameMenu, "C_GameMenu" },
		{ HxWinIds.WIN_MainSceneTopInfo, "C_MainSceneTopInfo" },
		{ HxWinIds.WIN_PeopleProperty, "C_PeopleProperty" },
		{ HxWinIds.WIN_Toy, "C_Toy" },
		{ HxWinIds.WIN_NewMenu, "Game_New_Function" },
	};

	/// <summary>
	/// The layer of a window without a control.
	/// </summary>
	public const int ViewLayer = 5;

	/// <summary>
	/// The main scene's own windows: a null name never closes them.
	/// </summary>
	public static readonly HashSet<int> Resident = new HashSet<int> { HxWinIds.WIN_GameMenu, HxWinIds.WIN_MainSceneTopInfo };

	private class Window
	{
		public int id;
		public string name;
		public ControlBase control;
		public GameObject view;
		public bool answered;
	}

	/// <summary>
	/// Open windows, oldest first.
	/// </summary>
	private List<Window> open = new List<Window>();

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCreate");
		NotificationCenter.DefaultCenter().AddObserver(this, "CreatePerfabDone");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_Destory_Control");
	}

	public virtual void on_HxCreate(Notification e)
	{
		int id = Runtime.toInt(Reflect.field(e.data, "EventParam"));
		string name;
		Type type = Windows.TryGetValue(id, out name) ? Type.GetType(name) : null;
		UnityEngine.Object view = name == null || type != null ? null : Resources.Load(name);
		if ((type == null || !typeof(ControlBase).IsAssignableFrom(type)) && view == null)
		{
			Debug.Log("Main_Window_Manager: no window " + id);
			return;
		}
		Window window = new Window();
		window.id = id;
		window.name = name;
		open.Add(window);
		if (view != null)
		{
			window.view = (GameObject)UnityEngine.Object.Instantiate(view);
			window.view.transform.parent = SceneConfig.instance().Layer[ViewLayer];
			return;
		}
		window.control = (ControlBase)Activator.CreateInstance(type);
		window.control.Build((NotificationCenter)null);
	}

	/// <summary>
	/// The data, when there is one, names the window; else the last window still waiting.
	/// </summary>
	public virtual void CreatePerfabDone(Notification e)
	{
		Window window = find(e.data as string, w => !w.answered);
		if (window == null)
		{
			return;
		}
		window.answered = true;
		StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", HxMain.evt("UICreate", "Create", "Done", window.id)));
	}

	public virtual void On_Destory_Control(Notification e)
	{
		string name = e.data as string;
		Window window = find(name, w => name != null || !Resident.Contains(w.id));
		if (window == null)
		{
			return;
		}
		open.Remove(window);
		if (window.control != null)
		{
			window.control.Destroy();
		}
		else
		{
			UnityEngine.Object.Destroy(window.view);
		}
	}

	/// <summary>
	/// The last open window that fits, of that name (any case, else whose name starts with it), or
	/// of any name.
	/// </summary>
	private Window find(string name, Predicate<Window> fits)
	{
		open.RemoveAll(w => w.control == null && w.view == null);
		if (name == null)
		{
			return open.FindLast(fits);
		}
		return open.FindLast(w => fits(w) && string.Equals(w.name, name, StringComparison.OrdinalIgnoreCase))
			?? open.FindLast(w => fits(w) && w.name.StartsWith(name, StringComparison.OrdinalIgnoreCase));
	}
}
