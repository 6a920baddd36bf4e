using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Defines a basic set of virtual item properties.
    /// </summary>
    public interface ISimpleItem : IGetVirtualProperty
    {
        /// <summary>
        /// Gets the name of the virtual item.
        /// </summary>
        string Name { get; }
    }
}
