using System;

using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Represents a virtual file.
    /// </summary>
    public interface IVirtualFile : IVirtualItem
    {
        /// <summary>
        /// Gets the file extension.
        /// </summary>
        /// <value>The file extension including the leading dot; or <see cref="String.Empty"></see> if there is no extension.</value>
        string Extension { get; }
    }
}
