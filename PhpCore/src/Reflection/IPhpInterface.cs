#region interface IPhpInterface

namespace PHP.Core.Reflection
{
	/// <summary>
	/// The interface that every PHP-level interface extends.
	/// </summary>
	public interface IPhpInterface
	{
	}
}
#endregion
