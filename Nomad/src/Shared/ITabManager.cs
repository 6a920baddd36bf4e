using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nomad.Shared
{
    /// <summary>
    /// Manages the tabs of the main window; enumerating it yields the tabs in order.
    /// </summary>
    public interface ITabManager : IEnumerable<ITab>
    {
        /// <summary>
        /// Adds a new tab in the tab control.
        /// </summary>
        /// <param name="caption">The tab's caption.</param>
        ITab AddNewTab(string caption);
        /// <summary>
        /// Adds a new tab hosting the given control, with the given caption.
        /// </summary>
        ITab AddNewTab(Control content, string caption);

        /// <summary>
        /// Gets the first tab of the tab container.
        /// </summary>
        ITab FirstTab { get; }
        /// <summary>
        /// Gets the last tab of the tab container.
        /// </summary>
        ITab LastTab { get; }
        /// <summary>
        /// Gets the current selected tab.
        /// </summary>
        ITab SelectedTab { get; }

        /// <summary>
        /// Raised after a tab has been added to the container.
        /// </summary>
        event EventHandler<TabEventArgs> Added;
        /// <summary>
        /// The cancellable events are raised before the change and can be vetoed; the others are
        /// raised after the change has taken place.
        /// </summary>
        event EventHandler<TabCancelEventArgs> Closing;
        event EventHandler<TabEventArgs> Deselected;
        event EventHandler<TabCancelEventArgs> Deselecting;
        event EventHandler<TabEventArgs> Selected;
        event EventHandler<TabCancelEventArgs> Selecting;
    }
}
