using System.Collections;
using System.IO;

namespace PHP.Core
{
	#region enum CopyReason

	/// <summary>
	/// Why a value is copied.
	/// </summary>
	public enum CopyReason
	{
		/// <summary>An assignment.</summary>
		Unspecified
	}

	#endregion

	#region class PhpVariable

	/// <summary>
	/// PHP's value semantics.
	/// </summary>
	public static class PhpVariable
	{
		/// <summary>
		/// Copies a value as PHP's assignment does: an array with all its nested arrays, others as they are.
		/// </summary>
		public static object Copy(object value, CopyReason reason)
		{
			PhpArray array = value as PhpArray;
			if (array == null) return value;
			PhpArray copy = new PhpArray();
			foreach (DictionaryEntry entry in array) copy.Add(entry.Key, Copy(entry.Value, reason));
			return copy;
		}
	}

	#endregion

	#region class PhpReference

	/// <summary>
	/// A PHP reference: a box that several variables share.
	/// </summary>
	public sealed class PhpReference
	{
		/// <summary>
		/// The referenced value.
		/// </summary>
		public object value;

		/// <summary>
		/// Creates a reference to the given value.
		/// </summary>
		public PhpReference(object value)
		{
			this.value = value;
		}
	}

	#endregion

	#region class PhpBytes

	/// <summary>
	/// A binary string.
	/// </summary>
	public sealed class PhpBytes
	{
		/// <summary>
		/// The bytes.
		/// </summary>
		public readonly byte[] Data;

		/// <summary>
		/// Wraps the given bytes.
		/// </summary>
		public PhpBytes(byte[] data)
		{
			Data = data;
		}
	}

	#endregion

	#region class PhpResource

	/// <summary>
	/// A resource: an open file.
	/// </summary>
	public sealed class PhpResource
	{
		/// <summary>
		/// The open file's stream.
		/// </summary>
		public readonly Stream Stream;

		/// <summary>
		/// Wraps the given stream.
		/// </summary>
		public PhpResource(Stream stream)
		{
			Stream = stream;
		}
	}

	#endregion
}
