/*
 * Bit flags returned by IFileSystemManager.GetCapabilities; each member is a distinct power of
 * two, so they combine.
 */
using System;

namespace Nomad.FileSystem.Virtual
{
    [Flags]
    public enum VirtualItemCapabilities
    {
        None = 0,
        IsLocalFile = 1,
        CanCreate = 2,
        CanOpen = 4,
        CanOpenRead = 8,
        IsSlow = 16,
    }
}
