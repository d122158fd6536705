// Stands in for the Haxe C# runtime's haxe.lang.DynamicObject (anonymous objects, keyed by field-name hash).
using System.Collections.Generic;
using System.Text;

namespace haxe.lang
{
	/// <summary>Fields live by name hash, so a literal built from hashes and a read by name (Reflect.field,
	/// Runtime.hash) meet. A missing field reads as null. Values keep their boxed type; literal numeric fields
	/// are doubles.</summary>
	public class DynamicObject : HxObject
	{
		internal readonly Dictionary<int, object> fields = new Dictionary<int, object>();

		public DynamicObject() { }

		/// <summary>An object literal: object fields, then numeric fields (stored as double).</summary>
		public DynamicObject(global::Array<int> hashes, global::Array<object> values, global::Array<int> hashesF, global::Array<double> valuesF)
		{
			for (int i = 0; i < hashes.length; i++) fields[hashes[i]] = values[i];
			for (int i = 0; i < hashesF.length; i++) fields[hashesF[i]] = valuesF[i];
		}

		public bool hasField(int hash) { return fields.ContainsKey(hash); }

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			Runtime.keepName(field, hash);
			object v;
			return fields.TryGetValue(hash, out v) ? v : null;
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			Runtime.keepName(field, hash);
			fields[hash] = value;
			return value;
		}

		/// <summary>Calls a field that holds a function.</summary>
		public override object __hx_invokeField(string field, int hash, global::Array dynargs)
		{
			Function f = __hx_getField(field, hash, false, false, false) as Function;
			if (f == null) throw new System.MissingMethodException("DynamicObject", field);
			return f.__hx_invokeDynamic(dynargs);
		}

		/// <summary>Field names in insertion order (a hash whose name never went by shows as "#hash").</summary>
		public override void __hx_getFields(global::Array<object> baseArr)
		{
			foreach (int h in fields.Keys) baseArr.push(Runtime.nameOf(h) ?? "#" + h);
		}

		public override string ToString()
		{
			if (fields.Count == 0) return "{}";
			StringBuilder sb = new StringBuilder("{ ");
			int n = 0;
			foreach (KeyValuePair<int, object> kv in fields)
				sb.Append(n++ == 0 ? "" : ", ").Append(Runtime.nameOf(kv.Key) ?? "#" + kv.Key).Append(" : ").Append(Runtime.str(kv.Value));
			return sb.Append(" }").ToString();
		}
	}
}
