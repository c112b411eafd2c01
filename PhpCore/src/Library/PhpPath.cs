using PHP.Core;

#region class PhpPath

namespace PHP.Library
{
	/// <summary>
	/// PHP's path functions; '\' and '/' both separate folders.
	/// </summary>
	public static class PhpPath
	{
		/// <summary>
		/// The folder separators.
		/// </summary>
		private static readonly char[] Separators = { '/', '\\' };

		/// <summary>
		/// pathinfo: dirname (where there is one), basename, extension (where there is one) and filename.
		/// </summary>
		public static object GetInfo(string path)
		{
			PhpArray info = new PhpArray();
			string directory = GetDirectory(path), name = GetBase(path);
			int dot = name.LastIndexOf('.');
			if (directory.Length > 0) info["dirname"] = directory;
			info["basename"] = name;
			if (dot >= 0) info["extension"] = name.Substring(dot + 1);
			info["filename"] = dot >= 0 ? name.Substring(0, dot) : name;
			return info;
		}

		/// <summary>
		/// dirname: "." where there is no folder, the root where there is only the root.
		/// </summary>
		public static string GetDirectory(string path)
		{
			string trimmed = path.TrimEnd(Separators);
			if (trimmed.Length == 0) return path.Length > 0 ? path.Substring(0, 1) : "";
			int end = trimmed.LastIndexOfAny(Separators);
			if (end < 0) return ".";
			string directory = trimmed.Substring(0, end).TrimEnd(Separators);
			return directory.Length > 0 ? directory : path.Substring(0, 1);
		}

		/// <summary>
		/// basename: the last part, without trailing separators.
		/// </summary>
		public static string GetBase(string path)
		{
			string trimmed = path.TrimEnd(Separators);
			return trimmed.Substring(trimmed.LastIndexOfAny(Separators) + 1);
		}
	}
}
#endregion
