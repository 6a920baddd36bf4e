using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// An extended item wich represents a file system entry.
    /// </summary>
    public interface IPersistVirtualItem : IVirtualItem
    {
        /// <summary>
        /// Return <c>true</c> if the item exists on the disk.
        /// </summary>
        bool Exists { get; }
    }
}
