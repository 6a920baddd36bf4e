/*
 * Describes a filter built from child filters, joined by one AggregatedFilterCondition.
 */
using System.Collections.Generic;

namespace Nomad.FileSystem.Virtual.Filter
{
    public interface IVirtualCompoundFilter : IVirtualItemFilter
    {
        AggregatedFilterCondition Condition { get; }
        IEnumerable<IVirtualItemFilter> Filters { get; }
    }
}
