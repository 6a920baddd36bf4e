using System;
using System.IO;

using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Specifies virtual file system item type.
    /// </summary>
    public enum VirtualItemType
    {
        /// <summary>
        /// Unknown item type.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Folder.
        /// </summary>
        Folder = 1,
        /// <summary>
        /// File.
        /// </summary>
        File = 2,
    }

    /// <summary>
    /// Represents a virtual file system item, folder or file.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public interface IVirtualItem : ISimpleItem, IEquatable<IVirtualItem>
    {
        /// <summary>
        /// Gets the full name of the virtual item.
        /// </summary>
        string FullName { get; }
        /// <summary>
        /// Gets the short name of the virtual item.
        /// </summary>
        string ShortName { get; }
        /// <summary>
        /// Gets attributes of a virtual item.
        /// </summary>
        FileAttributes Attributes { get; }
        /// <summary>
        /// Gets the parent folder of the virtual item.
        /// </summary>
        IVirtualFolder Parent { get; }
    }
}
