using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// The local game data: each table is a JSON array of rows in Resources/Data/&lt;table&gt;.json. A
/// request names the Table, and a Key with its Values (the parameters) to pick rows; no Key gives
/// every row. The answer is {EventThingsName: the request, EventParam: the rows}.
/// </summary>
public class Sql_SH_Read_Write
{
	public static DynamicObject Sql_SH_read(DynamicObject _req)
	{
		global::Array<object> rows = new global::Array<object>();
		TextAsset table = Resources.Load("Data/" + Reflect.field(_req, "Table"), typeof(TextAsset)) as TextAsset;
		string key = Runtime.toString(Reflect.field(_req, "Key"));
		global::Array values = (global::Array)Reflect.field(_req, "Values");
		if (table != null)
		{
			foreach (object row in (global::Array)haxe.Json.parse(table.text))
			{
				if (key == null || picked(values, Std.@string(Reflect.field(row, key))))
				{
					rows.push(row);
				}
			}
		}
		DynamicObject result = new DynamicObject();
		Reflect.setField(result, "EventThingsName", _req);
		Reflect.setField(result, "EventParam", rows);
		return result;
	}

	/// <summary>
	/// Values compare as text, so "3" and 3 pick the same row.
	/// </summary>
	private static bool picked(global::Array _values, string _value)
	{
		foreach (object v in _values)
		{
			if (Std.@string(v) == _value)
			{
				return true;
			}
		}
		return false;
	}
}
