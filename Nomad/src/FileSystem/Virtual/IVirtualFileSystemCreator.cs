using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Nomad.Commons;


namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Defines a set of methods and properties that a custom file system
    /// wrapper has to follow.
    /// </summary>
    public interface IVirtualFileSystemCreator : IComponent
    {
        /// <summary>
        /// Returns root folders of a maximum 2-level depth file system.
        /// </summary>
        /// <remarks><note type="caution">Implementations must expose a desktop folder,
        /// even if the file system is not native.</note></remarks>
        IEnumerable<IVirtualFolder> GetRootFolders();
        /// <summary>
        /// Returns an item based on an URI and a parent folder for implicit context.
        /// <exception cref="ArgumentNullException">item is null.</exception>
        /// </summary>
        IVirtualItem FromUri(Uri itemUri, VirtualItemType itemType, IVirtualFolder parent);
        /// <summary>
        /// Returns a list of protocol suffixes this file system can provide services to.
        /// </summary>
        IEnumerable<string> SupportedUriSchemes { get; }
    }
}
