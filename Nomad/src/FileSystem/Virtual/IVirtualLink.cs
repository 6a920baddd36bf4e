/*
 * LinkType holds bit flags, each member a distinct power of two so they can be combined;
 * IVirtualLink is an item that exposes its target item.
 */
using System;

using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
    [Flags]
    public enum LinkType
    {
        None = 0,
        Default = 1,
        ShellFolderLink = 2,
        HardLink = 4,
        JuntionPoint = 8,
        MountPoint = 16,
        SymbolicLink = 32,
    }
    /// <summary>
    /// Represents a virtual file system link.
    /// </summary>
    public interface IVirtualLink : IVirtualItem
    {
        IVirtualItem Target { get; }
    }
}
