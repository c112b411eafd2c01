using System;

#region class PhpComparer

namespace PHP.Core
{
	/// <summary>
	/// PHP 5's loose comparison.
	/// </summary>
	public sealed class PhpComparer
	{
		/// <summary>
		/// The comparer of == and &lt;.
		/// </summary>
		public static readonly PhpComparer Default = new PhpComparer();

		/// <summary>
		/// ==: whether the two compare equal.
		/// </summary>
		public bool CompareEq(object x, object y)
		{
			return Compare(x, y) == 0;
		}

		/// <summary>
		/// Compares two values: two strings as numbers when both are numeric, else by their bytes;
		/// null with a string as ""; null or a boolean with anything as booleans; others as numbers.
		/// </summary>
		public int Compare(object x, object y)
		{
			string sx = x as string, sy = y as string;
			if (sx != null && sy != null && !(Convert.IsNumeric(sx) && Convert.IsNumeric(sy))) return Math.Sign(string.CompareOrdinal(sx, sy));
			if (sx != null && y == null || x == null && sy != null) return Math.Sign(string.CompareOrdinal(sx ?? "", sy ?? ""));
			if (x == null || y == null || x is bool || y is bool) return Convert.ObjectToBoolean(x).CompareTo(Convert.ObjectToBoolean(y));
			return Convert.ObjectToDouble(x).CompareTo(Convert.ObjectToDouble(y));
		}
	}
}
#endregion
