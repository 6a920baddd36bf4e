namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Represents a shell link target.
    /// </summary>
    public interface IResolveLink2 : IResolveLink
    {
        /// <summary>
        /// Returns the description of the target.
        /// </summary>
		string Description { get; }
    }
}
