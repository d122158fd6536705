// Stand-in for UnityScript's growable list UnityScript.Lang.Array (a CollectionBase, as the scripts cast it).
using System.Collections;
using System.Linq;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public Array() { }

		// n empty (null) slots, which the callers then fill by index.
		public Array(int n) { for (int i = 0; i < n; i++) InnerList.Add(null); }

		// One element per item: a char array gives one element per char.
		public Array(IEnumerable items) { foreach (object o in items) InnerList.Add(o); }

		public static implicit operator Array(System.Array items) { return items == null ? null : new Array(items); }

		// Writing past the end grows the array with null slots.
		public object this[int index]
		{
			get { return InnerList[index]; }
			set
			{
				while (InnerList.Count <= index) InnerList.Add(null);
				InnerList[index] = value;
			}
		}

		public int length { get { return InnerList.Count; } }

		public int push(object value) { return Add(value); }
		public int Push(object value) { return Add(value); }
		public int Add(object value) { InnerList.Add(value); return InnerList.Count; }

		public object Shift()
		{
			object first = InnerList[0];
			InnerList.RemoveAt(0);
			return first;
		}

		// Removes deleteCount elements at start and inserts items there; returns the removed ones.
		public Array splice(int start, int deleteCount, params object[] items)
		{
			Array removed = new Array(InnerList.GetRange(start, deleteCount));
			InnerList.RemoveRange(start, deleteCount);
			InnerList.InsertRange(start, items);
			return removed;
		}

		public string join(string separator)
		{
			return string.Join(separator, InnerList.Cast<object>().Select(o => Boo.Lang.Runtime.RuntimeServices.op_Addition(o, "")));
		}
	}
}
