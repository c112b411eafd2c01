namespace PHP.Core
{
	#region delegate FunctionDelegate

	/// <summary>
	/// The argument-stack entry point of a declared function.
	/// </summary>
	public delegate object FunctionDelegate(PhpStack stack);

	#endregion

	#region class PhpFunction

	/// <summary>
	/// Declares a script's functions.
	/// </summary>
	public static class PhpFunction
	{
		/// <summary>
		/// Keeps the function in the context under the given name.
		/// </summary>
		public static void Declare(ScriptContext context, FunctionDelegate function, string name)
		{
			context.Functions[name] = function;
		}
	}

	#endregion

	#region class PhpConstant

	/// <summary>
	/// Reads a script's constants.
	/// </summary>
	public static class PhpConstant
	{
		/// <summary>
		/// The constant's value; an undefined constant gives its own name, as PHP assumes.
		/// </summary>
		public static object GetValue(ScriptContext context, string name)
		{
			object value;
			return context.Constants.TryGetValue(name, out value) ? value : name;
		}
	}

	#endregion
}
