// Stands in for the Haxe C# runtime's haxe.lang.Runtime (dynamic field access, calls, comparison and conversion).
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;

namespace haxe.lang
{
	public static class Runtime
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		// hash -> name, filled as names go by, so a hash-only object literal can still print its field names.
		static readonly ConcurrentDictionary<int, string> names = new ConcurrentDictionary<int, string>();

		/// <summary>The field-name hash the generated code carries beside each name.</summary>
		public static int hash(string name)
		{
			int h = 0;
			unchecked { foreach (char c in name) h = (223 * (h >> 1) + c) << 1; }
			h = (int)((uint)h >> 1);
			names[h] = name;
			return h;
		}

		internal static void keepName(string name, int hash) { if (name != null) names[hash] = name; }
		internal static string nameOf(int hash) { string n; return names.TryGetValue(hash, out n) ? n : null; }

		/// <summary>A missing field of a DynamicObject is null; of a class instance it throws when throwErrors.</summary>
		public static object getField(object o, string name, int hash, bool throwErrors)
		{
			if (o == null)
			{
				if (throwErrors) throw new NullReferenceException("Cannot read field '" + name + "' of null");
				return null;
			}
			HxObject h = o as HxObject;
			if (h != null) return h.__hx_getField(name, hash, throwErrors, false, false);
			if (name == "length")
			{
				if (o is Array) return ((Array)o).length;
				if (o is string) return ((string)o).Length;
			}
			return reflectGet(o, name, hash, throwErrors);
		}

		public static double getField_f(object o, string name, int hash, bool throwErrors)
		{
			HxObject h = o as HxObject;
			if (h != null) return h.__hx_getField_f(name, hash, throwErrors, false);
			return toDouble(getField(o, name, hash, throwErrors));
		}

		public static object setField(object o, string name, int hash, object value)
		{
			if (o == null) throw new NullReferenceException("Cannot set field '" + name + "' of null");
			HxObject h = o as HxObject;
			if (h != null) return h.__hx_setField(name, hash, value, false);
			return reflectSet(o, name, value);
		}

		/// <summary>Haxe objects dispatch through __hx_invokeField; arrays and strings by their Haxe methods;
		/// any other object (e.g. HxMain) by .NET reflection. A null args array means no arguments.</summary>
		public static object callField(object o, string name, int hash, global::Array args)
		{
			if (o == null) throw new NullReferenceException("Cannot call '" + name + "' on null");
			HxObject h = o as HxObject;
			if (h != null) return h.__hx_invokeField(name, hash, args);
			Array a = o as Array;
			if (a != null)
			{
				switch (name)
				{
					case "push": return a.__push(args[0]);
					case "__get": return a.__get(toInt(args[0]));
					case "__set": return a.__set(toInt(args[0]), args[1]);
					case "insert": a.__insert(toInt(args[0]), args[1]); return null;
				}
			}
			if (o is string && name == "split") return StringExt.split((string)o, toString(args[0]));
			return reflectCall(o, name, args);
		}

		/// <summary>Numbers compare by value whatever their boxed type; strings by value; others by Equals.</summary>
		public static bool eq(object a, object b)
		{
			if (a == b) return true;
			if (a == null || b == null) return false;
			if (isNumber(a) && isNumber(b)) return toDouble(a) == toDouble(b);
			return a.Equals(b);
		}

		public static int compare(object a, object b)
		{
			if (a == b) return 0;
			if (a == null) return -1;
			if (b == null) return 1;
			if (isNumber(a) && isNumber(b)) return toDouble(a).CompareTo(toDouble(b));
			if (a is string && b is string) return System.Math.Sign(string.CompareOrdinal((string)a, (string)b));
			return ((IComparable)a).CompareTo(b);
		}

		/// <summary>A dynamic value as a string: null stays null, numbers are culture-invariant, bools lower case.</summary>
		public static string toString(object o) { return o == null ? null : str(o); }

		/// <summary>Null gives 0; doubles truncate.</summary>
		public static int toInt(object o)
		{
			if (o == null) return 0;
			if (o is int) return (int)o;
			if (isNumber(o)) return unchecked((int)toDouble(o));
			return Convert.ToInt32(o, CultureInfo.InvariantCulture);
		}

		public static double toDouble(object o)
		{
			if (o == null) return 0.0;
			if (o is double) return (double)o;
			if (o is float) return (float)o;
			return Convert.ToDouble(o, CultureInfo.InvariantCulture);
		}

		public static string concat(string a, string b) { return (a ?? "null") + (b ?? "null"); }

		internal static bool isNumber(object o)
		{
			if (o is System.Enum) return false;
			IConvertible c = o as IConvertible;
			if (c == null) return false;
			TypeCode t = c.GetTypeCode();
			return t >= TypeCode.SByte && t <= TypeCode.Decimal;
		}

		/// <summary>Std.string's text of any value ("null" for null).</summary>
		internal static string str(object o)
		{
			if (o == null) return "null";
			if (o is string) return (string)o;
			if (o is bool) return (bool)o ? "true" : "false";
			IFormattable f = o as IFormattable;
			return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : o.ToString();
		}

		/// <summary>Converts a dynamic value to a parameter or field type (numbers, strings, Null&lt;T&gt;, Array&lt;T&gt;).</summary>
		internal static object conv(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t == typeof(object) || t.IsInstanceOfType(v)) return v;
			if (t == typeof(int)) return toInt(v);
			if (t == typeof(double)) return toDouble(v);
			if (t == typeof(float)) return (float)toDouble(v);
			if (t == typeof(string)) return str(v);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Null<>))
				return Activator.CreateInstance(t, conv(v, t.GetGenericArguments()[0]), true);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Array<>) && v is Array)
				return typeof(Array).GetMethod("cast").MakeGenericMethod(t.GetGenericArguments()).Invoke(v, null);
			return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		/// <summary>A field or property read by .NET reflection; a method name gives a Closure.</summary>
		internal static object reflectGet(object o, string name, int hash, bool throwErrors)
		{
			Type t = o.GetType();
			FieldInfo f = t.GetField(name, Members);
			if (f != null) return f.GetValue(o);
			PropertyInfo p = t.GetProperty(name, Members);
			if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(o);
			if (System.Array.Exists(t.GetMethods(Members), m => m.Name == name)) return new Closure(o, name, hash);
			if (throwErrors) throw new MissingFieldException(t.Name, name);
			return null;
		}

		internal static object reflectSet(object o, string name, object value)
		{
			Type t = o.GetType();
			FieldInfo f = t.GetField(name, Members);
			if (f != null) { f.SetValue(o, conv(value, f.FieldType)); return value; }
			PropertyInfo p = t.GetProperty(name, Members);
			if (p != null && p.CanWrite) { p.SetValue(o, conv(value, p.PropertyType)); return value; }
			throw new MissingFieldException(t.Name, name);
		}

		/// <summary>Calls the method of that name taking at least as many parameters as given; missing trailing
		/// arguments get their defaults (Haxe optional arguments), each argument is converted to its parameter type.</summary>
		internal static object reflectCall(object o, string name, global::Array args)
		{
			int n = args == null ? 0 : args.length;
			MethodInfo best = null;
			foreach (MethodInfo m in o.GetType().GetMethods(Members))
			{
				int c = m.GetParameters().Length;
				if (m.Name == name && !m.IsGenericMethodDefinition && c >= n && (best == null || c < best.GetParameters().Length)) best = m;
			}
			if (best == null)
			{
				Function fn = reflectGet(o, name, 0, false) as Function;
				if (fn != null) return fn.__hx_invokeDynamic(args);
				throw new MissingMethodException(o.GetType().Name, name);
			}
			ParameterInfo[] ps = best.GetParameters();
			object[] call = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++) call[i] = conv(i < n ? args[i] : null, ps[i].ParameterType);
			return best.Invoke(o, call);
		}
	}
}
