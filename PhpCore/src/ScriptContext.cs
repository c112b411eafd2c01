using System;
using System.Collections.Generic;
using System.IO;

namespace PHP.Core
{
	#region class ScriptContext

	/// <summary>
	/// The state of one running script: its output, constants, declared functions and argument stack.
	/// </summary>
	public sealed class ScriptContext
	{
		[ThreadStatic]
		private static ScriptContext current;

		/// <summary>
		/// The context of the script running on this thread, for code with no context parameter.
		/// </summary>
		public static ScriptContext CurrentContext { get { return current; } set { current = value; } }

		/// <summary>
		/// Where echo writes: standard output unless set otherwise.
		/// </summary>
		public TextWriter Output = Console.Out;

		/// <summary>
		/// The argument stack of dynamic calls.
		/// </summary>
		public readonly PhpStack Stack;

		/// <summary>
		/// Constants made by define.
		/// </summary>
		internal readonly Dictionary<string, object> Constants = new Dictionary<string, object>();

		/// <summary>
		/// Declared functions, by lowercase name.
		/// </summary>
		internal readonly Dictionary<string, FunctionDelegate> Functions = new Dictionary<string, FunctionDelegate>();

		/// <summary>
		/// How many @ operators are in force; no error is shown while it is above zero.
		/// </summary>
		internal int ErrorReportingDisabled;

		/// <summary>
		/// Creates a context with an empty argument stack.
		/// </summary>
		public ScriptContext()
		{
			Stack = new PhpStack(this);
		}

		/// <summary>
		/// Runs a script's main code as PHP's command line does: argv holds the script's name and the
		/// program's arguments, and the script ends quietly when it dies. The source root only records
		/// where the script was compiled; files resolve from the current folder.
		/// </summary>
		public static void RunApplication(PhpScript.MainHelperDelegate main, string relativeSourcePath, string sourceRoot)
		{
			ScriptContext context = CurrentContext = new ScriptContext();
			string[] args = Environment.GetCommandLineArgs();
			PhpArray argv = new PhpArray();
			argv[0] = relativeSourcePath;
			for (int i = 1; i < args.Length; i++) argv[i] = args[i];
			PhpArray variables = new PhpArray();
			variables["argv"] = argv;
			variables["argc"] = argv.Count;
			try
			{
				main(context, variables, null, default(RuntimeTypeHandle), true);
			}
			catch (ScriptDiedException)
			{
			}
			context.Output.Flush();
		}

		/// <summary>
		/// Calls a declared function by name, in any case, with the given arguments as its frame.
		/// </summary>
		public object Call(string name, params object[] args)
		{
			FunctionDelegate function;
			if (!Functions.TryGetValue(name.ToLowerInvariant(), out function)) PhpException.Throw(PhpError.Error, "Call to undefined function " + name + "()");
			Stack.AddFrame(args);
			return function(Stack);
		}

		/// <summary>
		/// echo: writes each value converted to a string.
		/// </summary>
		public void Echo(params object[] values)
		{
			foreach (object value in values) Output.Write(Convert.ObjectToString(value));
		}

		/// <summary>
		/// die: prints a string status, then ends the script.
		/// </summary>
		public void Die(object status)
		{
			if (status is string) Echo(status);
			throw new ScriptDiedException();
		}

		/// <summary>
		/// Starts an @ operator's span.
		/// </summary>
		public void DisableErrorReporting()
		{
			ErrorReportingDisabled++;
		}

		/// <summary>
		/// Ends an @ operator's span.
		/// </summary>
		public void EnableErrorReporting()
		{
			ErrorReportingDisabled--;
		}
	}

	#endregion

	#region class ScriptDiedException

	/// <summary>
	/// Ends a script, on die or a fatal error.
	/// </summary>
	public sealed class ScriptDiedException : Exception
	{
	}

	#endregion
}
