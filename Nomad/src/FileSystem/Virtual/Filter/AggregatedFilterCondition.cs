/*
 * Names how a compound filter combines its child results: All, Any or None.
 */
namespace Nomad.FileSystem.Virtual.Filter
{
    public enum AggregatedFilterCondition
    {
        All,
        Any,
        None
    }
}
