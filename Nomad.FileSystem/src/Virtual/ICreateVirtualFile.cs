namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// This interface object to be able to create new file objects.
    /// </summary>
    /// <remarks>
    /// Once implemented the property of <see cref="Nomad.FileSystem.Virtual.PropertyKeys"/>.<see cref="Nomad.FileSystem.Virtual.PropertyKeys.CreateNewCommandEnabled">CreateNewCommandEnabled</see> 
    /// will return <strong>true</strong> in case the element can be used to create a new element from.
    /// </remarks>
    public interface ICreateVirtualFile
    {
        /// <summary>
        /// Creates a new file inside the given item.
        /// </summary>
        /// <param name="name">The name of the new file to create.</param>
        IChangeVirtualFile CreateFile(string name);
    }
}
