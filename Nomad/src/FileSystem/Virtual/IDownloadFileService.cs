using System;

using Nomad.Commons;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that downloads files.
    /// </summary>
    public interface IDownloadFileService
    {
        /// <summary>
        /// Returns <c>true</c> if the file can be downloaded to the destination folder;
        /// <c>false</c>, otherwise.
        /// </summary>
        /// <param name="destFolder">The destination folder.</param>
        bool CanDownloadTo(IVirtualFolder destFolder);
        /// <summary>
        /// Returns true if an interrupted download can be continued; when false, callers should
        /// pass false as the resume argument of DownloadTo rather than expecting a partial file to
        /// be extended.
        /// </summary>
        bool CanResume { get; }
        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="destFolder">The destination folder.</param>
        /// <param name="destName">The new name.</param>
        /// <param name="resume">Set to true to resume the download.</param>
        /// <param name="progress">The event handler wich indicates progress informations.</param>
        IVirtualFile DownloadTo(IVirtualFolder destFolder, string destName, bool resume, EventHandler<ProgressEventArgs> progress);
    }
}
