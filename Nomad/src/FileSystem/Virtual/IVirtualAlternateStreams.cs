/*
 * Extends a virtual item with named alternate streams, which can be listed, opened with FileMode,
 * FileAccess, FileShare and FileOptions, or deleted by name.
 */
using System.Collections.Generic;
using System.IO;
using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
    public interface IVirtualAlternateStreams : IVirtualItem
    {
        void Delete(string streamName);
        Stream Open(string streamName, FileMode mode, FileAccess access, FileShare share, FileOptions options);
        IEnumerable<string> GetStreamNames();
        bool IsSupported { get; }
        bool HasAlternateStreams { get; }
    }
}
