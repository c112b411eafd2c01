using PHP.Core.Emit;

namespace PHP.Core.Parsers
{
	#region interface IParser

	/// <summary>
	/// A parser, as <see cref="ParserFactory"/> hands it out.
	/// </summary>
	public interface IParser
	{
	}

	#endregion

	#region class Parser

	/// <summary>
	/// The base parser, bound to one compiler.
	/// </summary>
	public class Parser : IParser
	{
		/// <summary>
		/// The compiler this parser is bound to.
		/// </summary>
		private readonly Compiler compiler;

		/// <summary>
		/// Creates a parser bound to the given compiler.
		/// </summary>
		public Parser(Compiler compiler)
		{
			this.compiler = compiler;
		}
	}

	#endregion
}
