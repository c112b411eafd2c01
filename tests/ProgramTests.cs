/*
 * Drives the compiled unxzp program end to end. Each test gets a fresh temporary folder,
 * WriteArchive builds archives there in the binary layout the script reads, and Run starts the
 * program through dotnet and returns its standard output. The assertions check the printed text,
 * where the script's lines end in \r\n and print_r's lines end in \n, and the files and times left
 * on disk.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using PHP.User.unxzp.php;
using Xunit;

namespace PHP.Tests
{
	#region class ProgramTests

	/// <summary>
	/// Runs the built unxzp program as a user does, in a temporary folder.
	/// </summary>
	public sealed class ProgramTests : IDisposable
	{
		private const string Banner = "UnXZP - the XZP File Extractor - Version 1.0\r\n";

		/// <summary>
		/// xUnit makes a new instance for each test, so every test works in its own empty folder,
		/// which Dispose deletes with its contents.
		/// </summary>
		private readonly string folder = Directory.CreateTempSubdirectory().FullName;

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Runs unxzp in the given working folder and gives what it printed.
		/// </summary>
		private static string Run(string workingFolder, params string[] args)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = workingFolder, RedirectStandardOutput = true };
			start.ArgumentList.Add(typeof(Default).Assembly.Location);
			foreach (string arg in args) start.ArgumentList.Add(arg);
			using (Process process = Process.Start(start))
			{
				// Reading to the end before waiting means a child that fills the pipe cannot block
				// while the test waits for it to exit.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				Assert.Equal(0, process.ExitCode);
				return output;
			}
		}

		/// <summary>
		/// Writes an archive of the given entries, in the layout that the script reads.
		/// </summary>
		private static void WriteArchive(string path, params (string Name, byte[] Data, int Time)[] entries)
		{
			// The header is nine 4-byte ints (36 bytes), followed by two tables of 12 bytes per
			// entry, so names start at 36 + 24n.
			int n = entries.Length, namesAt = 36 + 24 * n;
			byte[][] names = entries.Select(e => Encoding.ASCII.GetBytes(e.Name + "\0")).ToArray();
			using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
			{
				// 36 + 12n is where the second table starts.
				foreach (int value in new[] { 0x5A5058, 0, n, 0, 0, 0, n, 36 + 12 * n, 12 * n }) writer.Write(value);
				// Data follows the names and two zero ints. With one entry named "a", namesAt is
				// 60, the name takes 2 bytes, and data starts at 60 + 2 + 8 = 70.
				for (int i = 0, at = namesAt + names.Sum(name => name.Length) + 8; i < n; at += entries[i++].Data.Length)
				{
					writer.Write(i + 1); writer.Write(entries[i].Data.Length); writer.Write(at);
				}
				for (int i = 0, at = namesAt; i < n; at += names[i++].Length)
				{
					writer.Write(i + 1); writer.Write(at); writer.Write(entries[i].Time);
				}
				foreach (byte[] name in names) writer.Write(name);
				writer.Write(0); writer.Write(0);
				foreach (var entry in entries) writer.Write(entry.Data);
			}
		}

		[Fact]
		public void NoArgumentShowsUsage()
		{
			string output = Run(folder);
			Assert.StartsWith(Banner, output);
			Assert.EndsWith("\r\nUsage:\r\nunxzp <filename>\r\n - Extracts XZP file to a directory.\r\n", output);
		}

		[Fact]
		public void MissingFileShowsItsPathInfo()
		{
			string output = Run(folder, "none.xzp");
			Assert.StartsWith(Banner, output);
			Assert.EndsWith("\r\n\r\nArray\n(\n    [dirname] => .\n    [basename] => none.xzp\n    [extension] => xzp\n    [filename] => none\n)\nFile does not exist.", output);
		}

		[Fact]
		public void EmptyFileAndFolderAreInvalid()
		{
			File.WriteAllBytes(Path.Combine(folder, "empty.xzp"), new byte[0]);
			Directory.CreateDirectory(Path.Combine(folder, "folder"));
			Assert.EndsWith("\nInvalid XZP archive.", Run(folder, "empty.xzp"));
			Assert.EndsWith("\nInvalid XZP archive.", Run(folder, "folder"));
		}

		[Fact]
		public void ArchiveIsExtractedBesideItself()
		{
			byte[] bin = Enumerable.Range(0, 600).Select(i => (byte)i).ToArray();
			// The 600 bytes wrap through every byte value, and the third name would climb above
			// the archive's folder.
			WriteArchive(Path.Combine(folder, "game.xzp"), ("readme.txt", Encoding.ASCII.GetBytes("hello\n"), 1000000000), ("maps\\a\\b.bin", bin, 1200000000), ("..\\x.txt", new byte[] { 1 }, 0));
			string expected = "Extracting files...\r\n - Extracting readme.txt... (6 bytes) done.\r\n - Extracting maps\\a\\b.bin... (600 bytes) done.\r\n - Skipping ..\\x.txt (invalid file name).\r\n";
			Assert.EndsWith(")\n" + expected, Run(folder, "game.xzp"));
			// A second run from another folder, given the archive's full path, still extracts
			// beside the archive; mkdir warns because game already exists, and extraction goes on.
			Assert.EndsWith("\nWarning: mkdir(): File exists\n" + expected, Run(Path.GetTempPath(), Path.Combine(folder, "game.xzp")));
			Assert.Equal("hello\n", File.ReadAllText(Path.Combine(folder, "game", "readme.txt")));
			Assert.Equal(bin, File.ReadAllBytes(Path.Combine(folder, "game", "maps", "a", "b.bin")));
			Assert.Equal(DateTime.UnixEpoch.AddSeconds(1200000000), File.GetLastWriteTimeUtc(Path.Combine(folder, "game", "maps", "a", "b.bin")));
			// Only game and the archive remain, so the skipped entry wrote nothing outside game.
			Assert.Equal(new[] { "game", "game.xzp" }, Directory.GetFileSystemEntries(folder).Select(Path.GetFileName).Order());
		}
	}

	#endregion
}
