#region class Compiler

namespace PHP.Core.Emit
{
	/// <summary>
	/// The PHP compiler instance that parsers are bound to.
	/// </summary>
	public class Compiler
	{
	}
}
#endregion
