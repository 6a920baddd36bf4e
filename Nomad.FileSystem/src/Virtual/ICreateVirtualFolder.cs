namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// This interface is used to create a new folder inside another folder.
    /// </summary>
    /// <remarks>
    /// Once implemented the property of <see cref="Nomad.FileSystem.Virtual.PropertyKeys"/>.<see cref="Nomad.FileSystem.Virtual.PropertyKeys.CreateNewCommandEnabled">CreateNewCommandEnabled</see> 
    /// will return <strong>true</strong> in case the element can be used to create a new element from.
    /// </remarks>
    public interface ICreateVirtualFolder
    {
        /// <summary>
        /// Creates a new folder inside the given item. 
        /// </summary>
        /// <param name="name">The name of the new folder to create.</param>
        /// <returns>The folder that was just created.</returns>
        IVirtualFolder CreateFolder(string name);
    }
}
