/*
 * Tests the PHP runtime calls and PHP value rules that the compiled script relies on, one
 * behaviour per test. Tests that print, report errors or call declared functions first call Start,
 * which makes a fresh ScriptContext current with its own StringWriter. They then compare
 * everything written to that writer, so output never carries over from another test.
 */
using System.Collections;
using System.IO;
using System.Linq;
using PHP.Core;
using PHP.Core.Emit;
using PHP.Core.Parsers;
using PHP.Library;
using PHP.User.unxzp.php;
using Xunit;

namespace PHP.Tests
{
	#region class RuntimeTests

	/// <summary>
	/// The runtime's calls and the PHP rules that the script rests on.
	/// </summary>
	public sealed class RuntimeTests
	{
		/// <summary>
		/// Makes a new context current, its output kept.
		/// </summary>
		private static StringWriter Start()
		{
			// Each call replaces the current context, so the returned writer holds only what this
			// test writes.
			StringWriter output = new StringWriter();
			ScriptContext.CurrentContext = new ScriptContext { Output = output };
			return output;
		}

		[Fact]
		public void CreateParserGivesANewParserEachCall()
		{
			Compiler compiler = new Compiler();
			IParser parser = ParserFactory.CreateParser(compiler);
			Assert.IsType<Parser>(parser);
			Assert.NotSame(parser, ParserFactory.CreateParser(compiler));
		}

		[Fact]
		public void DeclaredFunctionsAreCalledByNameInAnyCase()
		{
			StringWriter output = Start();
			ScriptContext context = ScriptContext.CurrentContext;
			// Names are declared in lower case, but the calls below use mixed case and still
			// resolve, so function lookup ignores case.
			PhpFunction.Declare(context, new FunctionDelegate(Default.headerMsg), "headermsg");
			PhpFunction.Declare(context, new FunctionDelegate(Default.NextBinaryInt), "nextbinaryint");
			PhpFunction.Declare(context, new FunctionDelegate(Default.NextBinaryChar), "nextbinarychar");
			// Defined before headermsg runs; the header checked below expects Version 1.0.
			PhpConstants.Define("XZPVERSION", "1.0");
			string path = Path.GetTempFileName();
			File.WriteAllBytes(path, new byte[] { 7, 0, 0, 0, 0xFE, 0xFF, 0xFF, 0xFF, (byte)'A' });
			PhpResource file = PhpFile.Open(path, "rb");
			// The three reads consume the nine bytes in order: the first four give 7, the next
			// four give -2, and the last byte gives "A".
			Assert.Equal(7, context.Call("NextBinaryInt", file));
			Assert.Equal(-2, context.Call("NextBinaryInt", file));
			Assert.Equal("A", context.Call("NEXTBINARYCHAR", file));
			// The stream is closed before File.Delete so the temp file is no longer held open.
			file.Stream.Dispose();
			File.Delete(path);
			context.Call("headermsg");
			Assert.StartsWith("UnXZP - the XZP File Extractor - Version 1.0\r\n", output.ToString());
			// An undefined call writes a fatal error to the same output and throws
			// ScriptDiedException; EndsWith checks the message lands after the header text.
			Assert.Throws<ScriptDiedException>(() => context.Call("nosuch"));
			Assert.EndsWith("\r\n\r\n\nFatal error: Call to undefined function nosuch()\n", output.ToString());
		}

		[Fact]
		public void LooseComparisonFollowsPhp5()
		{
			PhpComparer php = PhpComparer.Default;
			// Under PHP 5 rules null and 0 both equal "", but 7 does not.
			Assert.True(php.CompareEq(null, ""));
			Assert.True(php.CompareEq(0, ""));
			Assert.False(php.CompareEq(7, ""));
			// "\0" and "0" are not both numeric, so they compare as strings and differ.
			Assert.False(php.CompareEq("\0", "0"));
			Assert.False(php.CompareEq(null, "0"));
			// Both strings are numeric, so they compare as numbers: 10 equals 1e1.
			Assert.True(php.CompareEq("10", "1e1"));
			Assert.True(php.CompareEq(null, 0));
			// Increment(1) yields 2, so Compare returns 0.
			Assert.True(php.Compare(2, Operators.Increment(1)) == 0 && php.Compare(1, 2) < 0 && php.Compare("b", "a") > 0);
		}

		[Fact]
		public void UnpackKeysFromOneAndRefusesShortInput()
		{
			StringWriter output = Start();
			// Unnamed formats key the result from 1, as in PHP.
			Assert.Equal(-2, PhpBitConverter.Unpack("i", new PhpBytes(new byte[] { 0xFE, 0xFF, 0xFF, 0xFF }))[1]);
			Assert.Equal(-1, PhpBitConverter.Unpack("c", new PhpBytes(new byte[] { 0xFF }))[1]);
			// Three bytes cannot fill a 4-byte int, so the result is null and a warning is
			// written.
			Assert.Null(PhpBitConverter.Unpack("i", new PhpBytes(new byte[3])));
			// With reporting off, the second short input returns null silently, so output holds
			// only the first warning.
			ScriptContext.CurrentContext.DisableErrorReporting();
			Assert.Null(PhpBitConverter.Unpack("c", new PhpBytes(new byte[0])));
			ScriptContext.CurrentContext.EnableErrorReporting();
			Assert.Equal("\nWarning: unpack(): Type i: not enough input, need 4, have 3\n", output.ToString());
		}

		[Fact]
		public void ExplodeAndPopSplitOffTheFileName()
		{
			PhpArray parts = PhpStrings.Explode("\\", "maps\\a\\b.bin");
			// Pop returns the last element and leaves keys 0 and 1; on an empty array it returns
			// null.
			Assert.Equal("b.bin", PhpArrays.Pop(parts));
			Assert.Equal(new object[] { 0, 1 }, parts.Keys.Cast<object>());
			Assert.Equal(new object[] { "maps", "a" }, parts.Values.Cast<object>());
			Assert.Null(PhpArrays.Pop(new PhpArray()));
		}

		[Fact]
		public void PathFunctionsSplitOnEitherSeparator()
		{
			// With no separator the directory is "."; a root path keeps "/"; otherwise the split
			// is at the last '/' or '\'.
			Assert.Equal(".", PhpPath.GetDirectory("game.xzp"));
			Assert.Equal("/", PhpPath.GetDirectory("/game.xzp"));
			Assert.Equal("data\\sub", PhpPath.GetDirectory("data\\sub/game.xzp"));
			// Trailing separators are dropped before the base name is taken.
			Assert.Equal("sub", PhpPath.GetBase("data/sub//"));
			// An empty path gives only basename and filename, with no dirname or extension.
			PhpArray info = (PhpArray)PhpPath.GetInfo("");
			Assert.Equal(new object[] { "basename", "filename" }, info.Keys.Cast<object>());
			info = (PhpArray)PhpPath.GetInfo("a/b.c.xzp");
			// The extension starts after the last dot, so "b.c" remains the file name.
			Assert.Equal(new object[] { "a", "b.c.xzp", "xzp", "b.c" }, info.Values.Cast<object>());
		}

		[Fact]
		public void PrintRLaysOutNestedArrays()
		{
			StringWriter output = Start();
			PhpArray inner = new PhpArray();
			inner[0] = 1;
			PhpArray outer = new PhpArray();
			outer["a"] = inner;
			outer["b"] = false;
			PhpVariables.Print(outer);
			// An inner array is indented eight spaces and followed by a blank line, and false
			// prints as nothing.
			Assert.Equal("Array\n(\n    [a] => Array\n        (\n            [0] => 1\n        )\n\n    [b] => \n)\n", output.ToString());
		}

		[Fact]
		public void VariablesAndArraysKeepPhpSemantics()
		{
			PhpArray variables = new PhpArray();
			Operators.SetVariable(variables, "file", "handle");
			// Taking a reference makes the entry a reference, so the later set writes through it.
			PhpReference reference = Operators.GetVariableRef(variables, "file");
			Operators.SetVariable(variables, "file", "other");
			Assert.Equal("other", reference.value);
			Assert.Equal("other", Operators.GetVariable(variables, "file"));
			object header = null;
			// Setting an item on null turns header into an array.
			Operators.SetItem(5, "ID", ref header);
			Assert.Equal(5, Operators.GetItem(header, "ID", Operators.GetItemKinds.Get));
			PhpArray fat = new PhpArray();
			// The key "7" becomes the integer 7 and null becomes "", so the loop updates those two
			// entries and adds no keys.
			Operators.SetArrayItem(Operators.EnsureItemIsArray(fat, "7"), "Offset", 1);
			Operators.SetArrayItem(Operators.EnsureItemIsArray(fat, null), "Offset", 2);
			IDictionaryEnumerator walk = fat.GetForeachEnumerator(true, false, default);
			while (walk.MoveNext()) Operators.SetArrayItem(Operators.EnsureItemIsArray(fat, walk.Key), "Filename", "");
			Assert.Equal(new object[] { 7, "" }, fat.Keys.Cast<object>());
			Assert.Equal(1, Operators.GetItem(fat[7], "Offset", Operators.GetItemKinds.Get));
			Assert.Equal("", Operators.GetItem(fat[""], "Filename", Operators.GetItemKinds.Get));
		}
	}

	#endregion
}
