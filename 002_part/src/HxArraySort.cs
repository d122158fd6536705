using System;
using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// Search and sort of logic arrays by key paths such as "proto.level".
/// </summary>
public class HxArraySort : haxe.lang.HxObject
{
	/// <summary>Compare as numbers (otherwise as text).</summary>
	public const int NUMERIC = 1;
	/// <summary>Ascending (otherwise descending).</summary>
	public const int ASC = 2;

	/// <summary>
	/// The value at a dotted key path; a null path is the item itself.
	/// </summary>
	public static object valueAt(object item, string path)
	{
		if (path == null)
		{
			return item;
		}
		foreach (string key in path.Split('.'))
		{
			item = Reflect.field(item, key);
		}
		return item;
	}

	/// <summary>
	/// The first index whose value at key equals value, or -1.
	/// </summary>
	public static int GetArrayIndex(global::Array arr, object value, string key)
	{
		for (int i = 0; arr != null && i < arr.length; i++)
		{
			if (Runtime.eq(HxArraySort.valueAt(arr.__get(i), key), value))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// A sorted copy: by the first key, ties by the next; each key with its own flags. Equal items
	/// keep their order.
	/// </summary>
	public static global::Array<object> sortArrayByKeys(global::Array arr, global::Array<object> keyPaths, global::Array<int> flags)
	{
		List<object> items = new List<object>();
		for (int i = 0; i < arr.length; i++)
		{
			items.Add(arr.__get(i));
		}
		Comparison<object> order = (a, b) => {
			for (int k = 0; k < keyPaths.length; k++)
			{
				string path = Std.@string(keyPaths[k]);
				object va = HxArraySort.valueAt(a, path), vb = HxArraySort.valueAt(b, path);
				int c = (flags[k] & NUMERIC) != 0 ? Runtime.toDouble(va).CompareTo(Runtime.toDouble(vb)) : string.CompareOrdinal(Std.@string(va), Std.@string(vb));
				if (c != 0)
				{
					return (flags[k] & ASC) != 0 ? c : -c;
				}
			}
			return 0;
		};
		object[] sorted = items.ToArray();
		int[] index = new int[sorted.Length];
		for (int i = 0; i < index.Length; i++)
		{
			index[i] = i;
		}
		System.Array.Sort(index, (x, y) => { int c = order(sorted[x], sorted[y]); return c != 0 ? c : x.CompareTo(y); });
		global::Array<object> result = new global::Array<object>();
		foreach (int i in index)
		{
			result.push(sorted[i]);
		}
		return result;
	}
}
