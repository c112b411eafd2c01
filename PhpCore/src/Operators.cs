using System;
using System.Collections;

#region class Operators

namespace PHP.Core
{
	/// <summary>
	/// PHP's operators on variables, items and values, as compiled code calls them.
	/// </summary>
	public static class Operators
	{
		/// <summary>
		/// What an item is read for.
		/// </summary>
		public enum GetItemKinds
		{
			/// <summary>Its value.</summary>
			Get
		}

		/// <summary>
		/// A variable's value, through a reference where it has become one; null when unset.
		/// </summary>
		public static object GetVariable(IDictionary variables, string name)
		{
			object value = variables[name];
			PhpReference reference = value as PhpReference;
			return reference == null ? value : reference.value;
		}

		/// <summary>
		/// A variable's value, where an unset one is expected.
		/// </summary>
		public static object GetVariableUnchecked(IDictionary variables, string name)
		{
			return GetVariable(variables, name);
		}

		/// <summary>
		/// A variable as a reference, making it one where it is not.
		/// </summary>
		public static PhpReference GetVariableRef(IDictionary variables, string name)
		{
			PhpReference reference = variables[name] as PhpReference;
			if (reference == null) variables[name] = reference = new PhpReference(variables[name]);
			return reference;
		}

		/// <summary>
		/// Assigns a variable, through its reference where it is one.
		/// </summary>
		public static void SetVariable(IDictionary variables, string name, object value)
		{
			PhpReference reference = variables[name] as PhpReference;
			if (reference == null) variables[name] = value;
			else reference.value = value;
		}

		/// <summary>
		/// $container[$key]: null where the container is no array or has no such item.
		/// </summary>
		public static object GetItem(object container, object key, GetItemKinds kind)
		{
			PhpArray array = container as PhpArray;
			return array == null ? null : array[key];
		}

		/// <summary>
		/// $variable[$key] = $value, making the array where the variable is unset.
		/// </summary>
		public static void SetItem(object value, object key, ref object variable)
		{
			PhpArray array = EnsureVariableIsArray(ref variable);
			if (array != null) array[key] = value;
		}

		/// <summary>
		/// The variable's array: null, false and "" become a new one; another scalar is PHP's warning and null.
		/// </summary>
		public static PhpArray EnsureVariableIsArray(ref object variable)
		{
			PhpArray array = variable as PhpArray;
			if (array == null && (variable == null || false.Equals(variable) || "".Equals(variable))) variable = array = new PhpArray();
			else if (array == null) PhpException.Throw(PhpError.Warning, "Cannot use a scalar value as an array");
			return array;
		}

		/// <summary>
		/// The item's array, made as <see cref="EnsureVariableIsArray"/> makes a variable's.
		/// </summary>
		public static PhpArray EnsureItemIsArray(PhpArray array, object key)
		{
			object item = array[key];
			PhpArray result = EnsureVariableIsArray(ref item);
			array[key] = item;
			return result;
		}

		/// <summary>
		/// $array[$key] = $value.
		/// </summary>
		public static void SetArrayItem(PhpArray array, object key, object value)
		{
			array[key] = value;
		}

		/// <summary>
		/// The . operator.
		/// </summary>
		public static string Concat(params object[] values)
		{
			return string.Concat(Array.ConvertAll(values, Convert.ObjectToString));
		}

		/// <summary>
		/// The .= operator: the new value.
		/// </summary>
		public static object Append(object value, object appended)
		{
			return Concat(value, appended);
		}

		/// <summary>
		/// The ++ operator: the new value, an int where it fits one, else a float.
		/// </summary>
		public static object Increment(object x)
		{
			double result = Convert.ObjectToDouble(x) + 1;
			return result >= int.MinValue && result <= int.MaxValue && result == Math.Floor(result) ? (object)(int)result : result;
		}
	}
}
#endregion
