namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that returns the virtual root.
    /// </summary>
    public interface IGetVirtualRoot
    {
        /// <summary>
        /// Gets the virtual root.
        /// </summary>
        IVirtualFolder Root { get; }
    }
}
