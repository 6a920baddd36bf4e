using System.IO;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that return drive informations.
    /// </summary>
    public interface IGetVirtualVolume
    {
        /// <summary>
        /// Gets the location of this volume.
        /// </summary>
        /// <note>If the location is a folder path it must ends with a directory separator.</note>
        string Location { get; }
        /// <summary>
        /// Gets the cluster size of this volume in bytes, or zero if
        /// the cluster size is not available.
        /// </summary>
        uint ClusterSize { get; }
        /// <summary>
        /// Gets the type of volume.
        /// </summary>
        DriveType VolumeType { get; }
        /// <summary>
        /// Gets the file system name of the volume.
        /// </summary>
        string FileSystem { get; }
        /// <summary>
        /// Gets the number of free bytes available for the logged on user.
        /// </summary>
        long AvailableFreeSpace { get; }
        /// <summary>
        /// Gets a value indicating if the volume supports encryption via EFS.
        /// </summary>
        bool IsEncryptionSupported { get; }
    }
}
