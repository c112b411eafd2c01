using System.Collections;
using System.Text;
using PHP.Core;

namespace PHP.Library
{
	#region class PhpVariables

	/// <summary>
	/// PHP's variable functions.
	/// </summary>
	public static class PhpVariables
	{
		/// <summary>
		/// print_r: echoes the value, an array in PHP's layout.
		/// </summary>
		public static bool Print(object value)
		{
			StringBuilder output = new StringBuilder();
			Print(output, value, 0);
			ScriptContext.CurrentContext.Echo(output.ToString());
			return true;
		}

		/// <summary>
		/// Writes the value; an array's lines are indented by the given count.
		/// </summary>
		private static void Print(StringBuilder output, object value, int indent)
		{
			PhpArray array = value as PhpArray;
			if (array == null)
			{
				output.Append(PHP.Core.Convert.ObjectToString(value));
				return;
			}
			string pad = new string(' ', indent);
			output.Append("Array\n").Append(pad).Append("(\n");
			foreach (DictionaryEntry entry in array)
			{
				output.Append(pad).Append("    [").Append(entry.Key).Append("] => ");
				Print(output, entry.Value, indent + 8);
				output.Append('\n');
			}
			output.Append(pad).Append(")\n");
		}
	}

	#endregion

	#region class PhpConstants

	/// <summary>
	/// PHP's constant functions.
	/// </summary>
	public static class PhpConstants
	{
		/// <summary>
		/// define: makes the constant in the current script; false where it is already there.
		/// </summary>
		public static bool Define(string name, object value)
		{
			return ScriptContext.CurrentContext.Constants.TryAdd(name, value);
		}
	}

	#endregion

	#region class PhpArrays

	/// <summary>
	/// PHP's array functions.
	/// </summary>
	public static class PhpArrays
	{
		/// <summary>
		/// array_pop: removes and gives the last item; null for an empty array.
		/// </summary>
		public static object Pop(PhpArray array)
		{
			if (array.Count == 0) return null;
			// OrderedDictionary's int indexer reads by position, not by key.
			object value = ((System.Collections.Specialized.OrderedDictionary)array)[array.Count - 1];
			array.RemoveAt(array.Count - 1);
			return value;
		}
	}

	#endregion
}
