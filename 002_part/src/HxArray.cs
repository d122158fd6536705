using System;
using System.Collections;

/// <summary>
/// Index and length of a logic array for the screens, which hold it as a Haxe Array, a native array
/// or an uncast object. A null or non-array gives length 0; an index out of range gives null.
/// </summary>
public class HxArray : haxe.lang.HxObject
{
	public static object getChildByIndex(object arr, int index)
	{
		global::Array a = arr as global::Array;
		if (a != null)
		{
			return a.__get(index);
		}
		IList list = arr as IList;
		return list != null && index >= 0 && index < list.Count ? list[index] : null;
	}

	public static int getLength(object arr)
	{
		global::Array a = arr as global::Array;
		if (a != null)
		{
			return a.length;
		}
		ICollection list = arr as ICollection;
		return list == null ? 0 : list.Count;
	}
}
