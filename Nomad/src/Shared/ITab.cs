using System;
using System.Drawing;

namespace Nomad.Shared
{
    /// <summary>
    /// Performs operations on a non-split tab.
    /// </summary>
    public interface ITab : IDisposable, IDockTarget
    {
        /// <summary>
        /// Makes this tab the selected tab of its container.
        /// </summary>
        void Select();

        /// <summary>
        /// Gets the tab's caption.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Gets or sets the image shown on the tab header.
        /// </summary>
        Image Image { get; set; }

        /// <summary>
        /// Gets a value indicating if the tab is currently selected.
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Raised before the tab closes; set Cancel to keep the tab open.
        /// </summary>
        event EventHandler<TabCancelEventArgs> Closing;
        event EventHandler<TabEventArgs> Deselected;
        /// <summary>
        /// Raised before the tab loses selection; cancelling keeps it selected.
        /// </summary>
        event EventHandler<TabCancelEventArgs> Deselecting;
        event EventHandler Disposed;
        event EventHandler<TabEventArgs> Selected;
        /// <summary>
        /// Raised before the tab is selected; cancelling leaves the previous tab selected.
        /// </summary>
        event EventHandler<TabCancelEventArgs> Selecting;
    }
}
