using System;
using System.Collections.Generic;

using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Represents a virtual folder.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public interface IVirtualFolder : IVirtualItem, IEquatable<IVirtualFolder>, IDisposable
    {
        /// <summary>
        /// Returns the content of this folder, files and subdirectories.
        /// </summary>
        IEnumerable<IVirtualItem> GetContent();
        /// <summary>
        /// Returns the content of this folder, subdirectories only.
        /// </summary>
        IEnumerable<IVirtualFolder> GetFolders();
        /// <summary>
        /// Check if the item is a direct child of this folder.
        /// </summary>
        /// <returns><c>true</c> if the item is a child.</returns>
        bool IsChild(IVirtualItem Item);
    }
}
