using System.IO;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// This interface is used in for file that allows to change its content.
    /// </summary>
    /// <remarks>
    /// There are operations needed for elements that want to change files.
    /// It must provide a stream for writing to it and read from it.
    /// </remarks>
    public interface IChangeVirtualFile : IVirtualFile 
    {
        /// <summary>
        /// Gets a value that indicates wether the file system item allows seeking to it.
        /// </summary>
        bool CanSeek { get; }

        /// <summary>
        /// Opens new stream of the given file with the specified requirements.
        /// </summary>
        /// <param name="mode">A <see cref="System.IO.FileMode"/> instance that specifies the mode how to open the item.</param>
        /// <param name="access">A <see cref="System.IO.FileAccess"/> instance that speicifies the required type of access to the item.</param>
        /// <param name="share">A <see cref="System.IO.FileShare"/> instance that specifies how should the file be shared by other threads.</param>
        /// <param name="options">A <see cref="System.IO.FileOptions"/> instnace that specifies additional options while opening the file.</param>
        /// <param name="startOffset">A starting address of the stream after it is opened.</param>
        /// <returns>A <see cref="System.IO.Stream"/> instance that represents the content of the specified item.</returns>
        /// <remarks>This interface doesn't support transactions.</remarks>
        Stream Open(FileMode mode, FileAccess access, FileShare share, FileOptions options, long startOffset);
    }
}
