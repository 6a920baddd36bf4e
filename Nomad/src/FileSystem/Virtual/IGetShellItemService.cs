using Microsoft.Shell;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that returns the shell item.
    /// </summary>
    public interface IGetShellItemService
    {
        /// <summary>
        /// Gets the shell item.
        /// </summary>
        ShellItem ShellItem { get; }
    }
}
