using System.IO;

namespace Nomad.FileSystem.Virtual.Filter
{
    /// <summary>
    /// This interface defines an efficient method to use the configured filter.
    /// It prevent service instanciation when the filter is using an helper class to
    /// check the item.
    /// </summary>
    public interface IFileSystemInfoFilter
    {
        /// <summary>
        /// Tests a native file system entry directly, avoiding the creation of a virtual item for
        /// each entry checked.
        /// </summary>
        bool IsMatch(FileSystemInfo item);
    }
}
