using PHP.Core.Reflection;

using PHP.Core;

#region interface Reflector

namespace PHP.Core.SPL
{
	/// <summary>
	/// Interface implemented by all Reflection objects.
	/// </summary>
	public interface Reflector : IPhpInterface
	{
		/// <summary>
		/// Produce string output.
		/// </summary>
		object __toString(PhpStack stack);

		/// <summary>
		/// Export object.
		/// </summary>
		static abstract object export(PhpStack stack);
	}
}
#endregion
