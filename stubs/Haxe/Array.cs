// Stands in for the Haxe C# runtime's global Array and Array<T> (Haxe arrays as the generated code holds them).
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>An untyped view of any Array&lt;T&gt;: what dynamic code (callField, dynargs[i], HxArray) reads and writes.</summary>
public abstract class Array : IEnumerable
{
	public abstract int length { get; }
	/// <summary>Reads past the end give null, as in Haxe.</summary>
	public abstract object __get(int i);
	/// <summary>Writes past the end grow the array, filling the gap with defaults.</summary>
	public abstract object __set(int i, object v);
	public abstract int __push(object v);
	public abstract void __insert(int pos, object v);

	public object this[int i] { get { return __get(i); } set { __set(i, value); } }

	/// <summary>This array when it already holds T, else a converted copy.</summary>
	public Array<T> cast<T>()
	{
		Array<T> same = this as Array<T>;
		if (same != null) return same;
		Array<T> r = new Array<T>();
		for (int i = 0; i < length; i++) r.push((T)haxe.lang.Runtime.conv(__get(i), typeof(T)));
		return r;
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		for (int i = 0; i < length; i++) yield return __get(i);
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder("[");
		for (int i = 0; i < length; i++) sb.Append(i == 0 ? "" : ",").Append(haxe.lang.Runtime.str(__get(i)));
		return sb.Append(']').ToString();
	}
}

public class Array<T> : Array, IEnumerable<T>
{
	readonly List<T> items;

	public Array() { items = new List<T>(); }
	public Array(T[] native) { items = new List<T>(native); }

	public override int length { get { return items.Count; } }

	public new T this[int i]
	{
		get { return i >= 0 && i < items.Count ? items[i] : default(T); }
		set { while (items.Count <= i) items.Add(default(T)); items[i] = value; }
	}

	public int push(T x) { items.Add(x); return items.Count; }

	/// <summary>Haxe insert: a negative pos counts from the end, a pos past the end appends.</summary>
	public void insert(int pos, T x)
	{
		if (pos < 0) pos = System.Math.Max(0, items.Count + pos);
		items.Insert(System.Math.Min(pos, items.Count), x);
	}

	public override object __get(int i) { return this[i]; }
	public override object __set(int i, object v) { this[i] = (T)haxe.lang.Runtime.conv(v, typeof(T)); return v; }
	public override int __push(object v) { return push((T)haxe.lang.Runtime.conv(v, typeof(T))); }
	public override void __insert(int pos, object v) { insert(pos, (T)haxe.lang.Runtime.conv(v, typeof(T))); }

	public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
}
