using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace PHP.Core
{
	#region class Convert

	/// <summary>
	/// PHP's conversions between types.
	/// </summary>
	public static class Convert
	{
		/// <summary>
		/// The number at the start of a string, as PHP reads it.
		/// </summary>
		private static readonly Regex NumberPrefix = new Regex(@"^\s*[+-]?(\d+(\.\d*)?|\.\d+)([eE][+-]?\d+)?");

		/// <summary>
		/// Converts a value to a string: null and false are "", true is "1", an array is "Array".
		/// </summary>
		public static string ObjectToString(object value)
		{
			PhpBytes bytes = value as PhpBytes;
			if (value == null || false.Equals(value)) return "";
			if (true.Equals(value)) return "1";
			if (value is double) return ((double)value).ToString("G14", CultureInfo.InvariantCulture);
			if (bytes != null) return Encoding.Latin1.GetString(bytes.Data);
			return value is PhpArray ? "Array" : value.ToString();
		}

		/// <summary>
		/// Converts a value to a boolean: null, 0, "", "0" and an empty array are false.
		/// </summary>
		public static bool ObjectToBoolean(object value)
		{
			PhpArray array = value as PhpArray;
			if (value is bool) return (bool)value;
			if (array != null) return array.Count > 0;
			if (value is int || value is double) return ObjectToDouble(value) != 0;
			string s = ObjectToString(value);
			return s.Length > 0 && s != "0";
		}

		/// <summary>
		/// Converts a value to an integer, as <see cref="ObjectToDouble"/> does, then truncated.
		/// </summary>
		public static int ObjectToInteger(object value)
		{
			return value is int ? (int)value : (int)ObjectToDouble(value);
		}

		/// <summary>
		/// Converts a value to a number: a string gives the number it starts with, or 0.
		/// </summary>
		public static double ObjectToDouble(object value)
		{
			if (value is int) return (int)value;
			if (value is double) return (double)value;
			if (!(value is string || value is PhpBytes)) return ObjectToBoolean(value) ? 1 : 0;
			Match match = NumberPrefix.Match(ObjectToString(value));
			return match.Success ? double.Parse(match.Value, CultureInfo.InvariantCulture) : 0;
		}

		/// <summary>
		/// Converts a value to binary data: a string's characters are its bytes.
		/// </summary>
		public static PhpBytes ObjectToPhpBytes(object value)
		{
			return value as PhpBytes ?? new PhpBytes(Encoding.Latin1.GetBytes(ObjectToString(value)));
		}

		/// <summary>
		/// Whether the whole string is a number, as PHP's comparison asks.
		/// </summary>
		internal static bool IsNumeric(string s)
		{
			Match match = NumberPrefix.Match(s);
			return match.Success && match.Length == s.Length;
		}
	}

	#endregion
}
