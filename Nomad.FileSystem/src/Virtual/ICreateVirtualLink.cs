namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// This interface is used to create new links. All virtual elements that can <strong>be</strong> 
    /// linked should implement this interface.
    /// </summary>
    /// <remarks>
    /// For example, if one wants to allow shortcuts to point to a file, that file must implement this interface.
    /// </remarks>
    public interface ICreateVirtualLink
    {
        /// <summary>
        /// Returns a value that determines wether a link can be created inside the given folder or not.
        /// </summary>
        /// <param name="destFolder">The folder to check link availability in.</param>
        LinkType CanCreateLinkIn(IVirtualFolder destFolder);
        /// <summary>
        /// Creates a new link. This method should also create shortcut or a junction or whatever associated with the link.
        /// </summary>
        /// <param name="destFolder">The destination folder of link.</param>
        /// <param name="name">The name of the new link.</param>
        /// <returns>A <see cref="Nomad.FileSystem.Virtual.IVirtualItem"/> that represents the link newly created.</returns>
        /// <remarks>If a link cannot be created (see <see cref="Nomad.FileSystem.Virtual.ICreateVirtualLink.CanCreateLinkIn"/>) this method should return null.</remarks>
        IVirtualItem CreateLink(IVirtualFolder destFolder, string name, LinkType type);

        /// <summary>
        /// Gets the name a new link of the given type would get by default, so callers can offer it
        /// before calling CreateLink. Takes the same LinkType that CanCreateLinkIn reports and
        /// CreateLink accepts.
        /// </summary>
        string GetPrefferedLinkName(LinkType type);
    }
}
