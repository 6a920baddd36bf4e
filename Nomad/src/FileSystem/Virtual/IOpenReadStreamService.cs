using System.IO;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that returns a stream related to a <see cref="IVirtualFile"/>.
    /// </summary>
    /// <remarks><para>By implementing this interface, the <see cref="IVirtualFile"/>
    /// can state that providing a stream is not very efficient and tools might
    /// need to store the complete content in a byte array which is more efficient.
    /// Use IOpenReadByteArrayService instead.</para></remarks>
    public interface IOpenReadStreamService
    {
        /// <summary>
        /// Opens this file for reading.
        /// </summary>
        Stream OpenRead();
    }
}
