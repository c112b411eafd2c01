namespace PHP.Core
{
	#region enum PhpError

	/// <summary>
	/// The levels of PHP's errors that the runtime reports.
	/// </summary>
	public enum PhpError
	{
		/// <summary>A fatal error: the script ends.</summary>
		Error,
		/// <summary>A warning: the script goes on.</summary>
		Warning
	}

	#endregion

	#region class PhpException

	/// <summary>
	/// Reports PHP's errors on the current script's output.
	/// </summary>
	public static class PhpException
	{
		/// <summary>
		/// Shows the error unless reporting is disabled; a fatal error then ends the script.
		/// </summary>
		public static void Throw(PhpError error, string message)
		{
			ScriptContext context = ScriptContext.CurrentContext;
			if (context.ErrorReportingDisabled == 0) context.Output.Write("\n" + (error == PhpError.Error ? "Fatal error" : "Warning") + ": " + message + "\n");
			if (error == PhpError.Error) throw new ScriptDiedException();
		}

		/// <summary>
		/// A function was given a value of the wrong type.
		/// </summary>
		public static void InvalidImplicitCast(object value, string type, string function)
		{
			string given = value == null ? "null" : value is bool ? "boolean" : value is int ? "integer" : value is double ? "double" : value is PhpArray ? "array" : "string";
			Throw(PhpError.Warning, function + "() expects parameter 1 to be " + type + ", " + given + " given");
		}

		/// <summary>
		/// foreach was given something that is not an array.
		/// </summary>
		public static void InvalidForeachArgument()
		{
			Throw(PhpError.Warning, "Invalid argument supplied for foreach()");
		}
	}

	#endregion
}
