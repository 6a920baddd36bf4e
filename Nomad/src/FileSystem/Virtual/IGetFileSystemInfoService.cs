using System.IO;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that returns the wrapped <see cref="System.IO.FileSystemInfo"/>.
    /// </summary>
    public interface IGetFileSystemInfoService
    {
        /// <summary>
        /// Gets the wrapped file system info.
        /// </summary>
        FileSystemInfo Info { get; }
    }
}
