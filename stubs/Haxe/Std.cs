// Stands in for the Haxe C# runtime's global Reflect, Std and Math classes, and for Reflect_ComponentLib_ (the
// component library's copy of Reflect, which some files alias as Reflect).
using haxe.lang;

public static class Reflect
{
	/// <summary>A missing field, or a null object, reads as null.</summary>
	public static object field(object o, string name)
	{
		return o == null ? null : Runtime.getField(o, name, Runtime.hash(name), false);
	}

	public static void setField(object o, string name, object value)
	{
		Runtime.setField(o, name, Runtime.hash(name), value);
	}

	/// <summary>True when the field exists, even holding null.</summary>
	public static bool hasField(object o, string name)
	{
		if (o == null) return false;
		DynamicObject d = o as DynamicObject;
		if (d != null) return d.hasField(Runtime.hash(name));
		System.Type t = o.GetType();
		const System.Reflection.BindingFlags f = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
		return t.GetField(name, f) != null || t.GetProperty(name, f) != null;
	}

	public static Array<string> fields(object o)
	{
		Array<object> names = new Array<object>();
		HxObject h = o as HxObject;
		if (h != null) h.__hx_getFields(names);
		return names.cast<string>();
	}
}

public static class Reflect_ComponentLib_
{
	public static object field(object o, string name) => Reflect.field(o, name);

	public static void setField(object o, string name, object value) => Reflect.setField(o, name, value);
}

public static class Std
{
	/// <summary>Null gives "null"; numbers are culture-invariant; bools are "true"/"false".</summary>
	public static string @string(object s) { return Runtime.str(s); }

	/// <summary>Drops the fraction.</summary>
	public static int @int(double x) { return unchecked((int)x); }

	/// <summary>The leading (signed) decimal integer of the text; no digits gives no value.</summary>
	public static Null<int> parseInt(string x)
	{
		if (x == null) return default(Null<int>);
		string s = x.TrimStart();
		int i = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0, start = i;
		while (i < s.Length && s[i] >= '0' && s[i] <= '9') i++;
		if (i == start) return default(Null<int>);
		return new Null<int>(unchecked((int)long.Parse(s.Substring(0, i), System.Globalization.CultureInfo.InvariantCulture)), true);
	}
}

public static class Math
{
	/// <summary>Fixed seed, so runs repeat.</summary>
	public static readonly System.Random rand = new System.Random(1);
}
