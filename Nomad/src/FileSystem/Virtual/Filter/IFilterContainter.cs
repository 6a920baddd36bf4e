using System;
namespace Nomad.FileSystem.Virtual.Filter
{
    /// <summary>
    /// Represents an object that holds a filter; equality is defined between containers.
    /// </summary>
    public interface IFilterContainter : IEquatable<IFilterContainter>
    {
        /// <summary>
        /// Gets the filter.
        /// </summary>
        IVirtualItemFilter Filter { get; }
    }
}
