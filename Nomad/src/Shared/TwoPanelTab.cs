/*
 * Builds a tab that holds two file panels side by side in a two-column table, both opened on the
 * same folder, and tracks which panel is current. Both panels report folder changes, and the
 * current panel also changes when a panel's list gains focus. Only reports from the current panel
 * rename the tab after its folder and raise the tab's CurrentFolderChanged.
 */
using System;
using System.Windows.Forms;

using Nomad.FileSystem.Virtual;

namespace Nomad.Shared
{
    /// <summary>
    /// A tab split into a left and a right file panel, both starting in the given folder.
    /// </summary>
    public class TwoPanelTab : Tab, ITwoPanelTab
    {
        private IPanel _CurrentPanel;

        public TwoPanelTab(IVirtualFolder folder) : base(new TableLayoutPanel { ColumnCount = 2, RowCount = 1 }, folder.Name)
        {
            // The table passed to the base constructor is the page's only control at this point.
            TableLayoutPanel table = (TableLayoutPanel)Page.Controls[0];
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            FilePanel left = new FilePanel(this) { Dock = DockStyle.Fill };
            FilePanel right = new FilePanel(this) { Dock = DockStyle.Fill };
            table.Controls.Add(left, 0, 0);
            table.Controls.Add(right, 1, 0);
            LeftPanel = left;
            RightPanel = right;
            // Set before any folder is assigned, so the left panel's first change already counts
            // as the current panel's and names the tab.
            _CurrentPanel = left;
            left.CurrentFolderChanged += PanelFolderChanged;
            right.CurrentFolderChanged += PanelFolderChanged;
            left.CurrentFolder = folder;
            // PanelFolderChanged ignores this change, because the right panel is not current.
            right.CurrentFolder = folder;
        }

        public IPanel LeftPanel { get; private set; }

        public IPanel RightPanel { get; private set; }

        public IPanel CurrentPanel
        {
            get { return _CurrentPanel; }
            internal set
            {
                // Returning on a repeat keeps focus moves within one panel from raising
                // CurrentFolderChanged again.
                if (_CurrentPanel == value)
                    return;
                _CurrentPanel = value;
                // Switching panels counts as a folder change, because CurrentFolder now reads the
                // other panel.
                PanelFolderChanged(value, EventArgs.Empty);
            }
        }

        public IPanel FarPanel
        {
            // Whichever panel is not the current one.
            get { return _CurrentPanel == LeftPanel ? RightPanel : LeftPanel; }
        }

        public IVirtualFolder CurrentFolder
        {
            get { return _CurrentPanel.CurrentFolder; }
        }

        public event EventHandler CurrentFolderChanged;

        private void PanelFolderChanged(object sender, EventArgs e)
        {
            if (sender != _CurrentPanel)
                return;
            Caption = CurrentFolder.Name;
            CurrentFolderChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
