// Stand-in for the Boo runtime's RuntimeServices: the dynamic conversions, equality and concatenation the decompiled scripts call.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		const BindingFlags Statics = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

		// Converts a value to the type the caller is about to cast it to: numbers between number
		// types and to text, any list (Haxe array, UnityScript Array, System.Array, ArrayList) to
		// another list type, and user-defined conversions. Anything else comes back unchanged.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return value is IConvertible ? Str(value) : value;
			if (IsNumber(value) && (toType.IsPrimitive || toType == typeof(decimal)))
				return Convert.ChangeType(value, toType, Inv);
			if (value is IEnumerable list && !(value is string))
			{
				object[] items = list.Cast<object>().ToArray();
				if (toType == typeof(System.Array) || toType == typeof(object[])) return items;
				if (toType == typeof(UnityScript.Lang.Array)) return new UnityScript.Lang.Array(items);
				if (toType == typeof(ArrayList)) return new ArrayList(items);
				if (toType.IsAssignableFrom(typeof(global::Array<object>))) return new global::Array<object>(items);
			}
			MethodInfo op = Operator(toType, value.GetType(), toType) ?? Operator(value.GetType(), value.GetType(), toType);
			return op != null ? op.Invoke(null, new[] { value }) : value;
		}

		static MethodInfo Operator(Type on, Type from, Type to)
		{
			return on.GetMethods(Statics).FirstOrDefault(m =>
				(m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == to
				&& m.GetParameters()[0].ParameterType.IsAssignableFrom(from));
		}

		// Equality as Boo's `==`: numbers by value whatever their boxed type, strings by value,
		// then the type's own == operator (an engine object compares equal to null once destroyed).
		public static bool EqualityOperator(object a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a, Inv) == Convert.ToDouble(b, Inv);
			if (a is string sa) return sa.Equals(b);
			if (b is string) return false;
			object x = a ?? b, y = a == null ? null : b;
			MethodInfo eq = x.GetType().GetMethods(Statics).FirstOrDefault(m => m.Name == "op_Equality" && m.GetParameters().All(p =>
				p.ParameterType.IsInstanceOfType(x) && (y == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(y))));
			if (eq != null) return (bool)eq.Invoke(null, new[] { x, y });
			return y != null && x.Equals(y);
		}

		// Element-wise equality of two arrays.
		public static bool op_Equality(System.Array a, System.Array b)
		{
			if (a == null || b == null) return a == b;
			if (a.Length != b.Length) return false;
			for (int i = 0; i < a.Length; i++)
				if (!EqualityOperator(a.GetValue(i), b.GetValue(i))) return false;
			return true;
		}

		// Boo's `+` with text on one side: concatenation, null as empty, numbers culture-invariant.
		public static string op_Addition(object a, object b)
		{
			return Str(a) + Str(b);
		}

		// The Unbox* family accepts any boxed number or numeric text; null gives 0 (or false).
		public static int UnboxInt32(object value) { return (int)Number(value); }
		public static long UnboxInt64(object value) { return (long)Number(value); }
		public static float UnboxSingle(object value) { return (float)Number(value); }
		public static double UnboxDouble(object value) { return Number(value); }

		public static bool UnboxBoolean(object value)
		{
			if (value is string s) return s.Equals("true", StringComparison.OrdinalIgnoreCase);
			return ToBool(value);
		}

		// Truthiness: null, false, 0 and "" are false; an engine object is false once destroyed
		// (through its bool conversion); everything else is true.
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool b) return b;
			if (value is string s) return s.Length != 0;
			if (IsNumber(value)) return Convert.ToDouble(value, Inv) != 0;
			MethodInfo op = Operator(value.GetType(), value.GetType(), typeof(bool));
			return op == null || (bool)op.Invoke(null, new[] { value });
		}

		// A named member of an object: a field of a Haxe dynamic object or a dictionary entry,
		// otherwise a public property or field.
		public static object GetProperty(object target, string name)
		{
			if (target is haxe.lang.DynamicObject) return haxe.lang.Runtime.getField(target, name, haxe.lang.Runtime.hash(name), false);
			if (target is IDictionary d) return d[name];
			Type t = target.GetType();
			PropertyInfo p = t.GetProperty(name);
			if (p != null) return p.GetValue(target);
			FieldInfo f = t.GetField(name);
			if (f != null) return f.GetValue(target);
			throw new MissingMemberException(t.FullName, name);
		}

		static bool IsNumber(object v)
		{
			return v is int || v is double || v is float || v is long || v is short || v is byte
				|| v is uint || v is ulong || v is ushort || v is sbyte || v is decimal;
		}

		static double Number(object value)
		{
			if (value == null) return 0;
			if (value is string s) return double.Parse(s, NumberStyles.Float, Inv);
			return Convert.ToDouble(value, Inv);
		}

		static string Str(object v)
		{
			if (v == null) return "";
			return v is IFormattable f ? f.ToString(null, Inv) : v.ToString();
		}
	}
}
