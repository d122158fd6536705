// Stands in for the Haxe C# runtime's haxe.Json and the haxe.* namespaces the code imports.
using System;
using System.Globalization;
using System.Text;
using haxe.lang;

namespace haxe
{
	public static class Json
	{
		/// <summary>Objects become DynamicObjects, arrays Array&lt;object&gt;; a number without fraction or exponent
		/// that fits is a boxed Int32, any other number a double.</summary>
		public static object parse(string text)
		{
			int pos = 0;
			object v = value(text, ref pos);
			skip(text, ref pos);
			if (pos != text.Length) throw fail(text, pos);
			return v;
		}

		static void skip(string s, ref int p)
		{
			while (p < s.Length && (char.IsWhiteSpace(s[p]) || s[p] == '\uFEFF')) p++;
		}

		static Exception fail(string s, int p) { return new FormatException("Invalid JSON at " + p + ": " + s); }

		static object value(string s, ref int p)
		{
			skip(s, ref p);
			if (p >= s.Length) throw fail(s, p);
			char c = s[p];
			if (c == '{')
			{
				DynamicObject o = new DynamicObject();
				p++; skip(s, ref p);
				if (p < s.Length && s[p] == '}') { p++; return o; }
				while (true)
				{
					skip(s, ref p);
					if (p >= s.Length || s[p] != '"') throw fail(s, p);
					string key = str(s, ref p);
					skip(s, ref p);
					if (p >= s.Length || s[p++] != ':') throw fail(s, p);
					Runtime.setField(o, key, Runtime.hash(key), value(s, ref p));
					skip(s, ref p);
					if (p < s.Length && s[p] == ',') { p++; continue; }
					if (p < s.Length && s[p] == '}') { p++; return o; }
					throw fail(s, p);
				}
			}
			if (c == '[')
			{
				global::Array<object> a = new global::Array<object>();
				p++; skip(s, ref p);
				if (p < s.Length && s[p] == ']') { p++; return a; }
				while (true)
				{
					a.push(value(s, ref p));
					skip(s, ref p);
					if (p < s.Length && s[p] == ',') { p++; continue; }
					if (p < s.Length && s[p] == ']') { p++; return a; }
					throw fail(s, p);
				}
			}
			if (c == '"') return str(s, ref p);
			if (word(s, ref p, "true")) return true;
			if (word(s, ref p, "false")) return false;
			if (word(s, ref p, "null")) return null;
			int start = p;
			bool whole = true;
			while (p < s.Length && "+-0123456789.eE".IndexOf(s[p]) >= 0) { if ("eE.".IndexOf(s[p]) >= 0) whole = false; p++; }
			string num = s.Substring(start, p - start);
			int i;
			if (whole && int.TryParse(num, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i)) return i;
			double d;
			if (double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
			throw fail(s, start);
		}

		static bool word(string s, ref int p, string w)
		{
			if (string.CompareOrdinal(s, p, w, 0, w.Length) != 0) return false;
			p += w.Length;
			return true;
		}

		static string str(string s, ref int p)
		{
			StringBuilder sb = new StringBuilder();
			p++;
			while (true)
			{
				if (p >= s.Length) throw fail(s, p);
				char c = s[p++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				if (p >= s.Length) throw fail(s, p);
				char e = s[p++];
				switch (e)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u':
						if (p + 4 > s.Length) throw fail(s, p);
						sb.Append((char)int.Parse(s.Substring(p, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
						p += 4;
						break;
					// An unknown escape letter is kept as that letter in this stub, whereas Haxe's
					// JSON parser throws on an invalid escape sequence.
					default: sb.Append(e); break;
				}
			}
		}

		/// <summary>JSON text of DynamicObjects, Arrays, strings, numbers, bools and null. A DynamicObject field
		/// whose name never went by (a hash-only literal never read by name) cannot be written and throws.</summary>
		public static string stringify(object value)
		{
			StringBuilder sb = new StringBuilder();
			write(sb, value);
			return sb.ToString();
		}

		static void write(StringBuilder sb, object v)
		{
			if (v == null) { sb.Append("null"); return; }
			if (v is string) { quote(sb, (string)v); return; }
			if (v is bool) { sb.Append((bool)v ? "true" : "false"); return; }
			if (Runtime.isNumber(v))
			{
				double d = Runtime.toDouble(v);
				sb.Append(double.IsNaN(d) || double.IsInfinity(d) ? "null" : Runtime.str(v));
				return;
			}
			global::Array a = v as global::Array;
			if (a != null)
			{
				sb.Append('[');
				for (int i = 0; i < a.length; i++) { if (i > 0) sb.Append(','); write(sb, a[i]); }
				sb.Append(']');
				return;
			}
			DynamicObject o = v as DynamicObject;
			if (o != null)
			{
				sb.Append('{');
				bool first = true;
				foreach (var kv in o.fields)
				{
					string name = Runtime.nameOf(kv.Key);
					if (name == null) throw new InvalidOperationException("Field name unknown for hash " + kv.Key);
					if (!first) sb.Append(',');
					first = false;
					quote(sb, name);
					sb.Append(':');
					write(sb, kv.Value);
				}
				sb.Append('}');
				return;
			}
			// Any other value, such as a class instance, is written here as a quoted Runtime.str
			// string, whereas Haxe's stringify writes a class instance's fields as a JSON object.
			quote(sb, Runtime.str(v));
		}

		static void quote(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}
}

// The code imports these namespaces and uses nothing from them; each holds one internal marker so that it exists for the game's assembly.
namespace haxe.root { internal static class Namespace { } }
namespace haxe.ds { internal static class Namespace { } }
namespace haxe.io { internal static class Namespace { } }
namespace haxe.xml { internal static class Namespace { } }
