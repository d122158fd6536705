// Stand-in for UnityScript's runtime helpers (UnityScript.Lang): length, parseInt/parseFloat and the enumerator helpers of compiled for-in loops.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array array) { return array.Length; }
		public static int get_length(string text) { return text.Length; }
	}

	public static class UnityBuiltins
	{
		// The leading integer of the text ("12", "-3", "7px" gives 7); 0 when there is none.
		public static int parseInt(string text)
		{
			string s = (text ?? "").Trim();
			int end = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0;
			while (end < s.Length && char.IsAsciiDigit(s[end])) end++;
			int value;
			return int.TryParse(s.Substring(0, end), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		// The number in the text, culture-invariant; 0 when it is not a number.
		public static float parseFloat(string text)
		{
			float value;
			return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static float parseFloat(int value) { return value; }
	}

	public static class UnityRuntimeServices
	{
		public static readonly IEnumerator EmptyEnumerator = new object[0].GetEnumerator();

		// Enumerates a snapshot, so the loop body may destroy or reparent what it walks over.
		public static IEnumerator GetEnumerator(object items)
		{
			if (items == null) return EmptyEnumerator;
			List<object> snapshot = new List<object>();
			foreach (object o in (IEnumerable)items) snapshot.Add(o);
			return snapshot.GetEnumerator();
		}

		// Called after each step of a for-in loop over value-type elements; nothing to write back here.
		public static void Update(IEnumerator enumerator, object current) { }
	}
}
