using System;
using System.IO;
using PHP.Core;

namespace PHP.Library
{
	#region class PhpFile

	/// <summary>
	/// PHP's file functions. A path may separate its folders with '\' or '/', as PHP on Windows allows.
	/// </summary>
	public static class PhpFile
	{
		/// <summary>
		/// The path with '/' for each '\', which every machine takes.
		/// </summary>
		internal static string LocalPath(string path)
		{
			return path.Replace('\\', '/');
		}

		/// <summary>
		/// Shows a failed function's PHP warning.
		/// </summary>
		private static void Warning(string function, Exception e)
		{
			PhpException.Throw(PhpError.Warning, function + "(): " + e.Message);
		}

		/// <summary>
		/// file_exists: whether a file or folder is there.
		/// </summary>
		public static bool Exists(string path)
		{
			return File.Exists(LocalPath(path)) || IsDirectory(path);
		}

		/// <summary>
		/// is_dir.
		/// </summary>
		public static bool IsDirectory(string path)
		{
			return Directory.Exists(LocalPath(path));
		}

		/// <summary>
		/// fopen: mode r reads, others write from the start; null and a warning where it fails.
		/// </summary>
		public static PhpResource Open(string path, string mode)
		{
			bool read = mode.StartsWith("r");
			try
			{
				return new PhpResource(new FileStream(LocalPath(path), read ? FileMode.Open : FileMode.Create, read ? FileAccess.Read : FileAccess.Write));
			}
			catch (Exception e)
			{
				Warning("fopen", e);
				return null;
			}
		}

		/// <summary>
		/// fseek from the start: 0, or -1 for a negative offset.
		/// </summary>
		public static int Seek(PhpResource handle, int offset)
		{
			if (offset < 0) return -1;
			handle.Stream.Seek(offset, SeekOrigin.Begin);
			return 0;
		}

		/// <summary>
		/// fread: up to length bytes, fewer at the end of the file; false and a warning for a length below 1.
		/// </summary>
		public static object Read(PhpResource handle, int length)
		{
			if (length <= 0)
			{
				PhpException.Throw(PhpError.Warning, "fread(): Length parameter must be greater than 0");
				return false;
			}
			byte[] data = new byte[length];
			Array.Resize(ref data, handle.Stream.ReadAtLeast(data, length, false));
			return new PhpBytes(data);
		}

		/// <summary>
		/// file_put_contents: writes the data's bytes, giving their count, or -1 and a warning.
		/// </summary>
		public static int WriteContents(string path, object data)
		{
			byte[] bytes = PHP.Core.Convert.ObjectToPhpBytes(data).Data;
			try
			{
				File.WriteAllBytes(LocalPath(path), bytes);
				return bytes.Length;
			}
			catch (Exception e)
			{
				Warning("file_put_contents", e);
				return -1;
			}
		}

		/// <summary>
		/// touch: makes the file where it is missing and sets its times, in seconds since 1970.
		/// </summary>
		public static bool Touch(string path, int mtime, int atime)
		{
			try
			{
				path = LocalPath(path);
				if (!File.Exists(path)) File.Create(path).Dispose();
				File.SetLastWriteTimeUtc(path, DateTime.UnixEpoch.AddSeconds(mtime));
				File.SetLastAccessTimeUtc(path, DateTime.UnixEpoch.AddSeconds(atime));
				return true;
			}
			catch (Exception e)
			{
				Warning("touch", e);
				return false;
			}
		}
	}

	#endregion

	#region class PhpDirectory

	/// <summary>
	/// PHP's folder functions.
	/// </summary>
	public static class PhpDirectory
	{
		/// <summary>
		/// mkdir: makes one folder, in a parent that is there; a warning where it fails.
		/// </summary>
		public static bool MakeDirectory(string path)
		{
			string full = Path.TrimEndingDirectorySeparator(Path.GetFullPath(PhpFile.LocalPath(path)));
			string error = PhpFile.Exists(full) ? "File exists" : Directory.Exists(Path.GetDirectoryName(full)) ? null : "No such file or directory";
			if (error == null) Directory.CreateDirectory(full);
			else PhpException.Throw(PhpError.Warning, "mkdir(): " + error);
			return error == null;
		}
	}

	#endregion
}
