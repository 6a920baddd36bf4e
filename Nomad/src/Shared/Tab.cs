/*
 * Wraps a TabPage as a tab whose Tag points back to this object, so the tab control's events can
 * find it. Selection state is read from and written to the parent TabControl. The internal On
 * methods, called by TabManager, turn the control's selection events into this tab's events, and
 * handlers can cancel through TabCancelEventArgs. Dispose first asks the Closing handlers and only
 * disposes the page and raises Disposed when none of them cancels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nomad.Shared
{
    /// <summary>
    /// A tab over a TabPage; the page's Tag refers back to the tab.
    /// </summary>
    public class Tab : ITab
    {
        public readonly TabPage Page;

        public Tab(Control content, string caption)
        {
            // Setting Tag to this tab is the link TabManager uses to map pages back to tabs.
            Page = new TabPage(caption) { Tag = this };
            if (content != null)
                DockControl(DockStyle.Fill, content);
        }

        public string Caption
        {
            get { return Page.Text; }
            set { Page.Text = value; }
        }

        public Image Image { get; set; }

        public bool IsSelected
        {
            // Returns false before the page is added to a TabControl, because Parent is still
            // null.
            get { return Page.Parent != null && ((TabControl)Page.Parent).SelectedTab == Page; }
            // Setting false does nothing; there is no way to deselect here.
            set { if (value) Select(); }
        }

        /// <summary>
        /// The page must already be in a TabControl; with a null Parent the cast result is null and
        /// the assignment throws.
        /// </summary>
        public void Select()
        {
            ((TabControl)Page.Parent).SelectedTab = Page;
        }

        public void DockControl(DockStyle style, Control control)
        {
            control.Dock = style;
            Page.Controls.Add(control);
        }

        public IEnumerable<Control> GetDockedControls()
        {
            return Page.Controls.Cast<Control>();
        }

        public event EventHandler<TabCancelEventArgs> Closing;
        public event EventHandler<TabEventArgs> Deselected;
        public event EventHandler<TabCancelEventArgs> Deselecting;
        public event EventHandler Disposed;
        public event EventHandler<TabEventArgs> Selected;
        public event EventHandler<TabCancelEventArgs> Selecting;

        /// <summary>
        /// Every handler gets the same args, so later handlers see earlier cancels and the last
        /// value wins. Returns true when the result is cancelled.
        /// </summary>
        private bool Raise(EventHandler<TabCancelEventArgs> handler, bool cancel)
        {
            TabCancelEventArgs e = new TabCancelEventArgs(this, cancel);
            handler?.Invoke(this, e);
            return e.Cancel;
        }

        /// <summary>
        /// Starts from the control's own Cancel value, so a cancel already made stays unless a
        /// handler clears it.
        /// </summary>
        internal void OnSelecting(TabControlCancelEventArgs e) { e.Cancel = Raise(Selecting, e.Cancel); }
        internal void OnDeselecting(TabControlCancelEventArgs e) { e.Cancel = Raise(Deselecting, e.Cancel); }
        internal void OnSelected() { Selected?.Invoke(this, new TabEventArgs(this)); }
        internal void OnDeselected() { Deselected?.Invoke(this, new TabEventArgs(this)); }

        /// <summary>
        /// Closes the tab unless a Closing handler cancels.
        /// </summary>
        public void Dispose()
        {
            // Closing is raised with Cancel false; a handler that sets Cancel keeps the page open.
            if (Raise(Closing, false))
                return;
            Page.Dispose();
            Disposed?.Invoke(this, EventArgs.Empty);
        }
    }
}
