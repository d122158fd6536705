// The player's commands: press/release/click a named object, drag, type into the open keyboard, wait, show.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Commands
{
	/// <summary>Carries out one command line; false when the player quits.</summary>
	public static bool Run(string line, TextWriter output)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string rest = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "press":
				Host.Press(Find(rest, output));
				Host.Frame();
				break;
			case "release":
				Host.Release(rest == null ? null : Find(rest, output));
				Host.Frame();
				break;
			case "click":
				Host.Press(Find(rest, output));
				Host.Frame();
				Host.Release();
				Host.Frame();
				break;
			case "drag":
				float[] d = rest.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Host.Drag(new Vector3(d[0], d[1], 0));
				Host.Frame();
				break;
			case "type":
				Host.Type(rest ?? "");
				Host.Frame();
				break;
			case "wait":
				Host.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(output);
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("commands: press NAME, release [NAME], click NAME, drag DX DY, type TEXT, wait SECONDS, show, quit");
				break;
		}
		return true;
	}

	/// <summary>An active object by path or by name; "NAME#N" is the Nth active object of that name, as show numbers them.</summary>
	public static GameObject Find(string name, TextWriter output)
	{
		int hash = name.LastIndexOf('#');
		GameObject go = hash > 0 && int.TryParse(name.Substring(hash + 1), out int n)
			? Host.Objects.Where(o => o.name == name.Substring(0, hash) && o.activeInHierarchy).ElementAtOrDefault(n - 1)
			: GameObject.Find(name) ?? Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		if (go == null)
			output.WriteLine("no active object named " + name);
		return go;
	}

	/// <summary>Prints the scene's active objects, indented by depth, with their texts; a name that several share gets #N.</summary>
	public static void Show(TextWriter output)
	{
		output.WriteLine("scene " + Application.loadedLevel);
		GameObject[] active = Host.Objects.Where(o => o.activeInHierarchy).ToArray();
		foreach (GameObject go in active)
		{
			GameObject[] named = active.Where(o => o.name == go.name).ToArray();
			int depth = 0;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				depth++;
			TextMesh text = go.GetComponent<TextMesh>();
			output.WriteLine(new string(' ', depth * 2) + go.name + (named.Length > 1 ? "#" + (System.Array.IndexOf(named, go) + 1) : "") + (text != null && !string.IsNullOrEmpty(text.text) ? " \"" + text.text + "\"" : ""));
		}
	}
}
