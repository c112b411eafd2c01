using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace PHP.Core
{
	#region interface IPhpEnumerable

	/// <summary>
	/// What foreach walks.
	/// </summary>
	public interface IPhpEnumerable
	{
		/// <summary>
		/// The enumerator of a foreach over this value.
		/// </summary>
		IDictionaryEnumerator GetForeachEnumerator(bool keyed, bool aliasedValues, RuntimeTypeHandle caller);
	}

	#endregion

	#region class PhpArray

	/// <summary>
	/// PHP's ordered array: int and string keys, in the order of insertion.
	/// </summary>
	public class PhpArray : OrderedDictionary, IPhpEnumerable
	{
		/// <summary>
		/// The item of the given key, null where there is none.
		/// </summary>
		public new object this[object key]
		{
			get { return base[Key(key)]; }
			set { base[Key(key)] = value; }
		}

		/// <summary>
		/// Walks a copy, as foreach by value does.
		/// </summary>
		public IDictionaryEnumerator GetForeachEnumerator(bool keyed, bool aliasedValues, RuntimeTypeHandle caller)
		{
			return ((PhpArray)PhpVariable.Copy(this, CopyReason.Unspecified)).GetEnumerator();
		}

		/// <summary>
		/// PHP's key: a string of a whole number is that int, null is "", other values are ints.
		/// </summary>
		private static object Key(object key)
		{
			int i;
			string s = key as string;
			if (s == null) return key is int ? key : key == null ? (object)"" : Convert.ObjectToInteger(key);
			return int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i) && i.ToString(CultureInfo.InvariantCulture) == s ? (object)i : s;
		}
	}

	#endregion
}
