using System;

namespace Nomad.FileSystem.Virtual.Filter
{
    /// <summary>
    /// Determines if the virtual item is filtered or not.
    /// </summary>
    public interface IVirtualItemFilter2 : IVirtualItemFilter
    {
        /// <summary>
        /// Same as IsMatch, with a service provider supplying extra services the filter needs to
        /// test the item.
        /// </summary>
        bool IsMatch(IVirtualItem item, IServiceProvider serviceProvider);
    }
}
