using System;

namespace Nomad.FileSystem.Virtual.Filter
{
    /// <summary>
    /// Determines if the virtual item is filtered or not.
    /// </summary>
    public interface IVirtualItemFilter : IEquatable<IVirtualItemFilter>
    {
        /// <summary>
        /// Returns true if the item passes the filter; false, otherwise.
        /// </summary>
        bool IsMatch(IVirtualItem item);
    }
}
