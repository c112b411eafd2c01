using PHP.Core.Emit;

#region class ParserFactory

namespace PHP.Core.Parsers
{
	/// <summary>
	/// Creates parsers.
	/// </summary>
	public class ParserFactory
	{
		#region Method: CreateParser

		/// <summary>
		/// Create a base parser instance.
		/// </summary>
		/// <param name="compiler">The PHP compiler instance.</param>
		/// <returns>The parser instance.</returns>
		public static IParser CreateParser(Compiler compiler)
		{
			// Each call returns a new Parser bound to the given compiler, typed only as IParser
			// for callers.
			return new Parser(compiler);
		}

		#endregion
	}
}
#endregion
