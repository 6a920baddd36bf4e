/*
 * Offers a file action that passes a single virtual file to
 * AnalyseSuspiciousFileDialog.AnalyseFile. Update and Execute both resolve the target through
 * GetTarget, so the action is enabled whenever Execute can find a file. Execute also needs the
 * file's MD5 hash to be available, or the IFileSystemManager service to report that the file can
 * be opened for reading. If both are missing, Execute returns false and opens no dialog.
 */
namespace Nomad.Plugin.VirusTotalPlugin
{
    using Nomad.Commons.Controls.Actions;
    using Nomad.Commons.Plugin;
    using Nomad.Commons.Resources;
    using Nomad.FileSystem.Property;
    using Nomad.FileSystem.Virtual;
    using Nomad.Shared;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ExportExtension(typeof(IAction)), Category("catFile"), ToolboxBitmap(typeof(AnalyseSuspiciousFileCommand), "virustotal.png"), Browsable(true), ToolboxItem(false), Guid("AF0CBF3E-7C31-4561-880B-C21BB766589F"), LocalizedDisplayName(typeof(Properties.Resources), "sAnalyseSuspiciousFile")]
    public class AnalyseSuspiciousFileCommand : Component, IAction
    {
        /// <summary>
        /// Tries the candidates in order: a single item, then a sequence holding exactly one item,
        /// then a panel's focused item, then the focused item of the current panel in the selected
        /// two-panel tab; anything that is not a file yields null.
        /// </summary>
        protected IVirtualFile GetTarget(object target)
        {
            IVirtualItem item = target as IVirtualItem;
            if (item != null)
            {
                // A single non-file item, such as a folder, returns null here without trying the
                // fallbacks.
                return (item as IVirtualFile);
            }
            IEnumerable<IVirtualItem> items = target as IEnumerable<IVirtualItem>;
            if (items != null)
            {
                foreach (IVirtualItem nextItem in items)
                {
                    // Meeting a second element means several items are selected, which disables
                    // the action.
                    if (item != null)
                    {
                        return null;
                    }
                    item = nextItem;
                }
            }
            // Reached with null for an empty sequence or an unrecognised target; an empty sequence
            // skips the panel check and falls back to the selected tab.
            if (item == null)
            {
                IPanel panel = target as IPanel;
                if (panel != null)
                {
                    item = panel.FocusedItem;
                }
                else
                {
                    ITwoPanelTab selectedTab = ((ITabManager) base.GetService(typeof(ITabManager))).SelectedTab as ITwoPanelTab;
                    if (selectedTab != null)
                    {
                        item = selectedTab.CurrentPanel.FocusedItem;
                    }
                }
            }
            return (item as IVirtualFile);
        }

        public bool Execute(object source, object target)
        {
            IVirtualFile file = this.GetTarget(target);
            if (file == null)
            {
                return false;
            }
            IFileSystemManager service = (IFileSystemManager) base.GetService(typeof(IFileSystemManager));
            // Runs only when the MD5 hash is available or the file system can open the file for
            // reading; otherwise nothing is opened and false is returned.
            if ((file.GetPropertyAvailability(VirtualProperty.Md5Hash) != PropertyAvailability.Available) && ((service.GetCapabilities(file) & VirtualItemCapabilities.CanOpenRead) == 0))
            {
                return false;
            }
            AnalyseSuspiciousFileDialog.AnalyseFile(file, service);
            return true;
        }

        public ActionState Update(object source, object target)
        {
            // The action is always visible; Enabled is added only when a file resolves.
            ActionState state = ActionState.Visible;
            if (this.GetTarget(target) != null)
            {
                state |= ActionState.Enabled;
            }
            return state;
        }
    }
}
