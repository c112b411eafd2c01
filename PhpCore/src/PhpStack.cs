using System.Collections.Generic;

#region class PhpStack

namespace PHP.Core
{
	/// <summary>
	/// The argument stack of dynamic calls: one frame of arguments a call.
	/// </summary>
	public sealed class PhpStack
	{
		/// <summary>
		/// The frames, the current one on top.
		/// </summary>
		private readonly Stack<object[]> frames = new Stack<object[]>();

		/// <summary>
		/// The context whose stack this is.
		/// </summary>
		public readonly ScriptContext Context;

		/// <summary>
		/// The name of the function being called, for its warnings.
		/// </summary>
		public string CalleeName;

		/// <summary>
		/// Creates the stack of the given context.
		/// </summary>
		public PhpStack(ScriptContext context)
		{
			Context = context;
		}

		/// <summary>
		/// Puts a frame of arguments on the stack.
		/// </summary>
		public void AddFrame(object[] args)
		{
			frames.Push(args);
		}

		/// <summary>
		/// Argument i of the current frame, from 1, as a reference; a missing one is PHP's warning and null.
		/// </summary>
		public PhpReference PeekReference(int i)
		{
			object[] frame = frames.Peek();
			if (i > frame.Length)
			{
				PhpException.Throw(PhpError.Warning, "Missing argument " + i + " for " + CalleeName + "()");
				return new PhpReference(null);
			}
			return frame[i - 1] as PhpReference ?? new PhpReference(frame[i - 1]);
		}

		/// <summary>
		/// Drops the current frame.
		/// </summary>
		public void RemoveFrame()
		{
			frames.Pop();
		}
	}
}
#endregion
