/*
 * Static helpers for sorted copies, null-terminated byte lengths, element-wise equality and
 * in-place de-duplication, plus two small classes that hold a value and compare against it with
 * Equals.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorletor.Utils {
	public class Collections {
		/// <summary>
		/// Sorts a new list built from t, so the input keeps its order; the default comparer throws
		/// InvalidOperationException if T has no ordering.
		/// </summary>
		public static ICollection<T> Sorted<T>(ICollection<T> t) {
			List<T> other = new List<T>(t);
			other.Sort();
			return other;
		}

		public static ICollection<T> Sorted<T>(ICollection<T> t, IComparer<T> c) {
			List<T> other = new List<T>(t);
			other.Sort(c);
			return other;
		}

		/// <summary>
		/// Counts bytes from offset up to the first zero byte; for {65,66,0,67} offset 0 gives 2,
		/// and with no zero it returns the rest of the array.
		/// </summary>
		public static int LengthToNull(byte[] data, int offset) {
			for (int i = offset; i < data.Length; ++i)
				if (data[i] == 0) return i - offset;
			return data.Length - offset;
		}

		public class ContainsField<CType, VType> {
			PropertyInfo member;
			readonly VType val;

			public ContainsField(PropertyInfo mem, VType v) {
				member = mem;
				val = v;
			}
			public bool Test(CType kvp) {
				return member.GetValue(kvp,null).Equals(val);
			}
		}

		public class PredicateEquals<T> {
			T Value;
			public PredicateEquals(T value) {
				Value = value;
			}
			public bool Comp(T comp) {
				return Value.Equals(comp);
			}
		}

		/// <summary>
		/// Sorting first puts equal items side by side, so dropping the earlier of each adjacent
		/// equal pair leaves one of each, and the list ends up sorted.
		/// </summary>
		public static void Dedupe<T>(List<T> list) where T : IComparable<T> {
			list.Sort();
			for (int i = 0; i < list.Count - 1; ) {
				if (list[i].CompareTo(list[i + 1]) == 0)
					list.RemoveAt(i);
				else i++;
			}
		}

		public static bool AllEquals<T>(List<T> lhs, List<T> rhs) {
			if (lhs.Count != rhs.Count) return false;
			for (int i = 0; i < lhs.Count; ++i)
				if (!lhs[i].Equals(rhs[i])) return false;
			return true;
		}

		/// <summary>
		/// Equal counts plus every lhs key being present in rhs means both hold the same key set;
		/// the values are then compared with Equals.
		/// </summary>
		public static bool AllEquals<T1,T2>(Dictionary<T1,T2> lhs, Dictionary<T1,T2> rhs) {
			if (lhs.Count != rhs.Count) return false;
			foreach (T1 o in lhs.Keys) {
				if (!rhs.ContainsKey(o)) return false;
				if (!lhs[o].Equals(rhs[o])) return false;
			}
			return true;
		}
	}
}
