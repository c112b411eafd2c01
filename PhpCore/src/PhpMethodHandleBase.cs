using System.Reflection.Emit;

using PHP.Core.Emit;
using PHP.Core.Reflection;

#region class PhpMethodHandleBase

namespace PHP.Core
{
	/// <summary>
	/// Method handle.
	/// </summary>
	public abstract class PhpMethodHandleBase
	{
		/// <summary>
		/// A protected constructor to disable instancing of this class.
		/// </summary>
		protected PhpMethodHandleBase()
		{

		}
	}
}
#endregion
