using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// This interface must be implemented by items that want to change (such as create or modify).
    /// </summary>
    /// <remarks>
    /// There are a number of operations that are needed for elements that want to change.
    /// For example changing an item means that the item must know where it is in the file system (what is its parent folder).
    /// </remarks>
    public interface IChangeVirtualItem : IPersistVirtualItem, ISetVirtualProperty
    {
        /// <summary>
        /// Gets or sets the name of the item when it is inside the file system.
        /// </summary>
        string Name { set; get; }
        /// <summary>
        /// Gets a value that determines wether the element can be moved from its original location.
        /// </summary>
        bool CanMoveTo(IVirtualFolder dest);

        /// <summary>
        /// Gets a value that indicates whether the item can be deleted to the recycle bin instead
        /// of removed permanently.
        /// </summary>
        bool CanSendToBin { get; }

        /// <summary>
        /// Deletes the item. When SendToBin is true the item should go to the recycle bin, which
        /// only makes sense where CanSendToBin is true; otherwise it is removed permanently.
        /// </summary>
        void Delete(bool SendToBin);

        /// <summary>
        /// Moves the item to another location inside the file system.
        /// </summary>
        IVirtualItem MoveTo(IVirtualFolder dest);
    }
}
