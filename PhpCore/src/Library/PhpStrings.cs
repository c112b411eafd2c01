using System;
using PHP.Core;

namespace PHP.Library
{
	#region class PhpStrings

	/// <summary>
	/// PHP's string functions.
	/// </summary>
	public static class PhpStrings
	{
		/// <summary>
		/// str_replace: every search in subject replaced; an empty search changes nothing.
		/// </summary>
		public static string Replace(string search, string replace, string subject)
		{
			return search.Length == 0 ? subject : subject.Replace(search, replace);
		}

		/// <summary>
		/// explode: the parts between the separators, keyed from 0.
		/// </summary>
		public static PhpArray Explode(string separator, string str)
		{
			PhpArray parts = new PhpArray();
			foreach (string part in str.Split(separator)) parts[parts.Count] = part;
			return parts;
		}

		/// <summary>
		/// chr: the character of the code's low byte.
		/// </summary>
		public static string Chr(int code)
		{
			return ((char)(code & 0xFF)).ToString();
		}
	}

	#endregion

	#region class PhpBitConverter

	/// <summary>
	/// PHP's pack and unpack.
	/// </summary>
	public static class PhpBitConverter
	{
		/// <summary>
		/// unpack of one code, i (an int in machine order) or c (a signed char), keyed 1 as PHP keys an
		/// unnamed value; too little input is PHP's warning and no array.
		/// </summary>
		public static PhpArray Unpack(string format, PhpBytes data)
		{
			int size = format[0] == 'i' ? 4 : 1;
			if (data.Data.Length < size)
			{
				PhpException.Throw(PhpError.Warning, "unpack(): Type " + format[0] + ": not enough input, need " + size + ", have " + data.Data.Length);
				return null;
			}
			PhpArray result = new PhpArray();
			result[1] = size == 4 ? BitConverter.ToInt32(data.Data, 0) : (int)(sbyte)data.Data[0];
			return result;
		}
	}

	#endregion
}
