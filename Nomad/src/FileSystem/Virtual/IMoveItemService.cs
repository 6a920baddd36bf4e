namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that moves an existing item to another folder.
    /// </summary>
    public interface IMoveItemService
    {
        /// <summary>
        /// Returns true if this item can be moved to an other folder; false, otherwise.
        /// </summary>
        bool CanMoveTo(IVirtualFolder destFolder);
        /// <summary>
        /// Moves the item to a new folder.
        /// </summary>
        IVirtualItem MoveTo(IVirtualFolder destFolder, string newName);
    }
}
