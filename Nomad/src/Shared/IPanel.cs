using System.Collections.Generic;
using System.Windows.Forms;

using Nomad.FileSystem.Virtual;

namespace Nomad.Shared
{
    /// <summary>
    /// Represent a panel within a folder.
    /// </summary>
    public interface IPanel : IFolderView, IDockTarget
    {
        /// <summary>
        /// Activates this panel.
        /// </summary>
        /// <returns><c>true</c> if the panel is successfuly activated; <c>false</c>, otherwise.</returns>
        bool Activate();
        /// <summary>
        /// Gets or sets the current panel folder.
        /// </summary>
        new IVirtualFolder CurrentFolder { get; set; }
        /// <summary>
        /// Gets the parent folder of the current folder.
        /// </summary>
        IVirtualFolder ParentFolder { get; }
        /// <summary>
        /// Gets the currently focused item.
        /// </summary>
        IVirtualItem FocusedItem { get; }
        /// <summary>
        /// Gets a list of all items within the current folder.
        /// </summary>
        IEnumerable<IVirtualItem> Items { get; }
        /// <summary>
        /// Gets a list of currently selected items within the current folder.
        /// </summary>
        IEnumerable<IVirtualItem> Selection { get; }
        /// <summary>
        /// Gets a value indicating that this is the current panel.
        /// </summary>
        bool Active { get; }
        /// <summary>
        /// Gets a value indicating whenever this panel is visible or not.
        /// </summary>
        bool Visible { get; }
    }
}
