using System.IO;
using System.Security;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that returns a stream related to a <see cref="IVirtualFile"/>.
	/// Required for <see cref="IVirtualFileStream"/> operations.
    /// </summary>
    public interface IOpenFileService
    {
        /// <summary>
        /// Returns <c>true</c> if the stream returned by
        /// <see cref="Open"/> supports seeking; <c>otherwise</c>, <c>false</c>.
        /// </summary>
        bool CanSeek { get; }
        /// <summary>
        /// Opens this file using the specified mode, access type, share
        /// and start offset.
        /// </summary>
        /// <param name="mode">This parameter has no effect.</param>
        /// <param name="access">One of the <see cref="FileAccess"/> values that specifies
        /// whether the file is to be accessed for reading, writing or both.</param>
        /// <param name="share">One of the <see cref="FileShare"/> values that specifies
        /// whether other threads can read or writes the file.</param>
        /// <param name="options">The file options.</param>
        /// <param name="startOffset">The position in the file to begin the stream.<br/>
		/// Set to -1 to preserve the current file pointer position.</param>
        Stream Open(FileMode mode, FileAccess access, FileShare share, FileOptions options, long startOffset);
    }
}
