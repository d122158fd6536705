using System;
using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// The text table by id (read once the logic runs); an id with no row gives "".
/// </summary>
public class HxTEXT : haxe.lang.HxObject
{
	static Dictionary<int, string> texts;

	public static string OneString(int id)
	{
		if (HxTEXT.texts == null && HxMain.root != null)
		{
			HxTEXT.texts = new Dictionary<int, string>();
			foreach (object row in HxDataManager.instance().read("text", null, null))
			{
				HxTEXT.texts[Runtime.toInt(Reflect.field(row, "id"))] = Std.@string(Reflect.field(row, "text"));
			}
		}
		string text;
		return HxTEXT.texts != null && HxTEXT.texts.TryGetValue(id, out text) ? text : "";
	}
}
