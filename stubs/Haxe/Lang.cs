// Stands in for the small haxe.lang types of the Haxe C# runtime: Null<T>, Function, Closure, StringExt, EmptyObject, Enum.
namespace haxe.lang
{
	/// <summary>An optional argument: default(Null&lt;T&gt;) has no value.</summary>
	public struct Null<T>
	{
		public readonly T value;
		public readonly bool hasValue;

		public Null(T v, bool hasValue)
		{
			this.value = v;
			this.hasValue = hasValue;
		}

		/// <summary>Null gives no value; anything else is converted to D (a double truncates to an int).</summary>
		public static Null<D> ofDynamic<D>(object obj)
		{
			return obj == null ? default(Null<D>) : new Null<D>((D)Runtime.conv(obj, typeof(D)), true);
		}
	}

	public abstract class Function
	{
		public abstract object __hx_invokeDynamic(global::Array args);
	}

	/// <summary>A method taken as a value; calling it calls the method by name on its target.</summary>
	public class Closure : Function
	{
		readonly object target;
		readonly string field;
		readonly int hash;

		public Closure(object target, string field, int hash)
		{
			this.target = target;
			this.field = field;
			this.hash = hash;
		}

		public override object __hx_invokeDynamic(global::Array args) { return Runtime.callField(target, field, hash, args); }
	}

	public static class StringExt
	{
		/// <summary>An empty delimiter splits into single characters.</summary>
		public static global::Array<string> split(string me, string delimiter)
		{
			if (delimiter.Length == 0)
			{
				global::Array<string> chars = new global::Array<string>();
				foreach (char c in me) chars.push(c.ToString());
				return chars;
			}
			return new global::Array<string>(me.Split(new string[] { delimiter }, System.StringSplitOptions.None));
		}

		/// <summary>Out of range gives "".</summary>
		public static string charAt(string me, int index)
		{
			return index >= 0 && index < me.Length ? me[index].ToString() : "";
		}

		/// <summary>A negative pos counts from the end; no len means to the end; a len past the end stops at the end.</summary>
		public static string substr(string me, int pos, Null<int> len)
		{
			if (pos < 0) pos = System.Math.Max(0, me.Length + pos);
			if (pos >= me.Length) return "";
			int n = len.hasValue ? len.value : me.Length - pos;
			if (n <= 0) return "";
			return me.Substring(pos, System.Math.Min(n, me.Length - pos));
		}
	}

	/// <summary>Marks the constructor that skips __hx_ctor.</summary>
	public sealed class EmptyObject
	{
		public static readonly EmptyObject EMPTY = new EmptyObject();
		EmptyObject() { }
	}

	/// <summary>The base of Haxe enums; named by an alias only.</summary>
	public abstract class Enum { }
}
