/*
 * Wraps a TabControl so its pages are handled as Tab objects. The constructor passes the control's
 * four selection events to the tab of the page concerned. Add raises each tab's events again as
 * the manager's own, with the manager as sender, so one subscription here covers every added tab.
 * Enumeration, FirstTab, LastTab and SelectedTab read the tabs back from the page Tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Nomad.Shared
{
    /// <summary>
    /// Manages the tabs of a TabControl, raising its selection events for the tabs.
    /// </summary>
    public class TabManager : ITabManager
    {
        private readonly TabControl Control;

        public TabManager(TabControl control)
        {
            Control = control;
            // Pages whose Tag is not a Tab are skipped by the null check.
            control.Selecting += (sender, e) => TabOf(e.TabPage)?.OnSelecting(e);
            control.Deselecting += (sender, e) => TabOf(e.TabPage)?.OnDeselecting(e);
            control.Selected += (sender, e) => TabOf(e.TabPage)?.OnSelected();
            control.Deselected += (sender, e) => TabOf(e.TabPage)?.OnDeselected();
        }

        private static Tab TabOf(TabPage page)
        {
            // Null for a null page or for a page whose Tag is not a Tab.
            return page?.Tag as Tab;
        }

        public ITab AddNewTab(string caption)
        {
            return AddNewTab(null, caption);
        }

        public ITab AddNewTab(Control content, string caption)
        {
            return Add(new Tab(content, caption));
        }

        /// <summary>
        /// Adds the tab's page and passes its events on as this manager's.
        /// </summary>
        public T Add<T>(T tab) where T : Tab
        {
            // The event args are passed on unchanged, so a Cancel set by a manager handler comes
            // back to the tab's Raise and takes effect.
            tab.Closing += (sender, e) => Closing?.Invoke(this, e);
            tab.Selecting += (sender, e) => Selecting?.Invoke(this, e);
            tab.Selected += (sender, e) => Selected?.Invoke(this, e);
            tab.Deselecting += (sender, e) => Deselecting?.Invoke(this, e);
            tab.Deselected += (sender, e) => Deselected?.Invoke(this, e);
            // The page is added only after every hook is attached; Added is raised once the page
            // is in the control.
            Control.TabPages.Add(tab.Page);
            Added?.Invoke(this, new TabEventArgs(tab));
            return tab;
        }

        public ITab FirstTab
        {
            // Null when the control has no pages.
            get { return this.FirstOrDefault(); }
        }

        public ITab LastTab
        {
            get { return this.LastOrDefault(); }
        }

        public ITab SelectedTab
        {
            get { return TabOf(Control.SelectedTab); }
        }

        public event EventHandler<TabEventArgs> Added;
        public event EventHandler<TabCancelEventArgs> Closing;
        public event EventHandler<TabEventArgs> Deselected;
        public event EventHandler<TabCancelEventArgs> Deselecting;
        public event EventHandler<TabEventArgs> Selected;
        public event EventHandler<TabCancelEventArgs> Selecting;

        public IEnumerator<ITab> GetEnumerator()
        {
            // A page whose Tag is null gives a null entry here; a Tag of another type makes the
            // cast throw.
            return Control.TabPages.Cast<TabPage>().Select(page => (ITab)page.Tag).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
