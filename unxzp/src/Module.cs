class Module
{
	// The starting point:
	[System.STAThread()]
	public static void Run(string[]/*!*/ args)
	{
		// Runs the script's Main inside a script context that supplies argv, argc and output; the
		// folder only records where the script was compiled.
		PHP.Core.ScriptContext.RunApplication(new PHP.Core.PhpScript.MainHelperDelegate(PHP.User.unxzp.php.Default.Main), "unxzp.php", @"C:\Documents and Settings\Builder\My Documents\My Development\Visual Studio 2003 Projects\UnXZP\");
	}
}
