using System;
using System.Collections;

namespace PHP.Core
{
	#region class ScriptAttribute

	/// <summary>
	/// Marks a compiled script, with the time stamp of its source.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ScriptAttribute : Attribute
	{
		/// <summary>
		/// The source's time stamp.
		/// </summary>
		public readonly long SourceTimestamp;

		/// <summary>
		/// Marks a script compiled from a source of the given time stamp.
		/// </summary>
		public ScriptAttribute(long sourceTimestamp)
		{
			SourceTimestamp = sourceTimestamp;
		}
	}

	#endregion

	#region interface IPhpScript

	/// <summary>
	/// Implemented by every compiled script.
	/// </summary>
	public interface IPhpScript
	{
	}

	#endregion

	#region class PhpScript

	/// <summary>
	/// What compiled scripts share.
	/// </summary>
	public static class PhpScript
	{
		/// <summary>
		/// A script's main code.
		/// </summary>
		public delegate object MainHelperDelegate(ScriptContext context, IDictionary variables, PhpObject self, RuntimeTypeHandle includer, bool isMain);
	}

	#endregion

	#region class PhpObject

	/// <summary>
	/// A PHP object, such as the $this of a script's code.
	/// </summary>
	public class PhpObject
	{
	}

	#endregion
}
