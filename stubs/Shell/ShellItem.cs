// Stand-in for the Windows shell wrappers (shell items and .lnk shell links), which can't run under
// Mono on Linux. Compiled into Nomad so its service interfaces build; nothing here calls the shell.
namespace Microsoft.Shell
{
	/// <summary>Stand-in for a Windows shell namespace item.</summary>
	public class ShellItem
	{
	}

	/// <summary>Stand-in for a Windows shell link (.lnk file).</summary>
	public class ShellLink
	{
	}
}
