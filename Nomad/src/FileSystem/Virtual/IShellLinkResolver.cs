using Microsoft.Shell;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Represents a shell links wrapper.
    /// </summary>
    public interface IShellLinkResolver
    {
        /// <summary>
        /// Resolve the link target.
        /// </summary>
        /// <param name="link">The link to resolve.</param>
        IResolveLink ResolveLink(ShellLink link);
    }
}
