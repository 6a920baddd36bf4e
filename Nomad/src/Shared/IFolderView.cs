using System;

using Nomad.FileSystem.Virtual;

namespace Nomad.Shared
{
    /// <summary>
    /// Represents a view which currently displays a folder.
    /// </summary>
    public interface IFolderView
    {
        /// <summary>
        /// Gets the current folder.
        /// </summary>
        IVirtualFolder CurrentFolder { get; }
        /// <summary>
        /// Raised after CurrentFolder has changed to another folder.
        /// </summary>
        event EventHandler CurrentFolderChanged;
    }
}
