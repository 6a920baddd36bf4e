using System;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Represents a <see cref="System.Uri"/> wrapper.
    /// </summary>
    public interface IUriLinkResolver
    {
        /// <summary>
        /// Resolve the <paramref name="path"/> target.
        /// </summary>
        /// <param name="path">An <see cref="Uri"/> to resolve.</param>
        IResolveLink ResolveLink(string path);
    }
}
