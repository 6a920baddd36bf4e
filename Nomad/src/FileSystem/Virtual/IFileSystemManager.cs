using System;
using System.Collections.Generic;
using System.IO;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// A set of methods and properties to manipuate the virtual file system.
    /// </summary>
	public interface IFileSystemManager : IEnumerable<IVirtualFileSystemCreator>
    {
        /// <summary>
        /// Returns a root folders of a maximum 2-level depth file system.
        /// </summary>
        /// <remarks><note type="note">Always returns the desktop folder and a network's folder.</note></remarks>
        IEnumerable<IVirtualFolder> GetRootFolders();

        /// <summary>
        /// Returns a virtual item based on the <paramref name="fullName"/> and <paramref name="type"/>.
        /// </summary>
        /// <param name="fullName">The full name to parse.</param>
        /// <param name="type">The expected item's type.</param>
        IVirtualItem FromFullName(string fullName, VirtualItemType type);

        /// <summary>
        /// Returns a virtual item based on the <paramref name="fullName"/>, <paramref name="type"/>
        /// and <paramref name="current"/> folder.
        /// </summary>
        /// <param name="fullName">The full name to parse.</param>
        /// <param name="type">The expected item's type.</param>
        /// <param name="current">The current folder.</param>
        IVirtualItem FromFullName(string fullName, VirtualItemType type, IVirtualFolder current);

        /// <summary>
        /// Returns a virtual item based on the <paramref name="fullName"/>, <paramref name="type"/>,
        /// <paramref name="current"/> and <paramref name="parent"/> folder.
        /// </summary>
        /// <param name="fullName">The full name to parse.</param>
        /// <param name="type">The expected item's type.</param>
        /// <param name="current">The current folder.</param>
        /// <param name="parent">The possible parent folder.</param>
        IVirtualItem FromFullName(string fullName, VirtualItemType type, IVirtualFolder current, IVirtualFolder parent);

        /// <summary>
        /// Returns the virtual item capabilities.
        /// </summary>
        /// <param name="item">Determine for this virtual item.</param>
        VirtualItemCapabilities GetCapabilities(IVirtualItem item);

        /// <summary>
        /// Returns the item local path or null if it is not a local file.
        /// </summary>
        /// <param name="item">The item to test.</param>
        /// <exception cref="InvalidOperationException">Item isn't a local file.</exception>
        /// <exception cref="ArgumentNullException">Item is null.</exception>
        string GetLocalPath(IVirtualItem item);

        /// <summary>
        /// Creates a new read-write stream related to the item.
        /// </summary>
        /// <param name="item">The file used to create the stream.</param>
        /// <exception cref="ArgumentNullException">item is null.</exception>
        /// <exception cref="InvalidOperationException">This virtual file doesn't support the Create operation.</exception>
        Stream Create(IVirtualItem item);

        /// <summary>
        /// Opens the stream related to an item using the specified file mode.
        /// </summary>
        /// <param name="item">The item to read from.</param>
        /// <param name="mode">The file mode used to open the stream.</param>
        Stream Open(IVirtualItem item, FileMode mode);

        /// <summary>
        /// Opens the stream related to an item using the specified file mode and access.
        /// </summary>
        /// <param name="item">The item to read from.</param>
        /// <param name="mode">The file mode used to open the stream.</param>
        /// <param name="access">The file access used to open the stream.</param>
        Stream Open(IVirtualItem item, FileMode mode, FileAccess access);

        /// <summary>
        /// Opens the stream related to an item using the specified file mode, access and sharing.
        /// </summary>
        /// <param name="item">The item to read from.</param>
        /// <param name="mode">The file mode used to open the stream.</param>
        /// <param name="access">The file access used to open the stream.</param>
        /// <param name="share">The file sharing mode.</param>
        Stream Open(IVirtualItem item, FileMode mode, FileAccess access, FileShare share);

        /// <summary>
        /// Opens the stream related to an item with read-only access.
        /// </summary>
        /// <param name="item">The file to open.</param>
        /// <exception cref="ArgumentNullException">item is null.</exception>
        Stream OpenRead(IVirtualItem item);

        /// <summary>
        /// Opens the stream related to an item with write-only access.
        /// </summary>
        /// <param name="item">The file to open.</param>
        /// <exception cref="ArgumentNullException">item is null.</exception>
        Stream OpenWrite(IVirtualItem item);

        /// <summary>
        /// Registres a new file system creator to be used by the navigation service.
        /// </summary>
        /// <param name="fileSystem">A file system wrapper.</param>
        void RegisterFileSystem(IVirtualFileSystemCreator fileSystem);
    }
}
