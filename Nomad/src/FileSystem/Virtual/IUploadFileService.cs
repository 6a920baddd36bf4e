using System;

using Nomad.Commons;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that uploads files.
    /// </summary>
    public interface IUploadFileService
    {
        /// <summary>
        /// Returns <c>true</c> if the virtual file has the capability to upload the
        /// file; <c>false</c>, otherwise.
        /// </summary>
        /// <param name="sourceFile">The source file to upload.</param>
        bool CanUploadFrom(IVirtualFile sourceFile);
        /// <summary>
        /// Uploads the file.
        /// </summary>
        /// <param name="source">The source file to upload.</param>
        /// <param name="progress">The event handler wich indicates progress informations.</param>
        bool UploadFrom(IVirtualFile source, EventHandler<ProgressEventArgs> progress);
    }
}
