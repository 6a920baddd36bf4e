/*
 * Builds the window and its services in the constructor: a fill-docked tab control, a menu strip,
 * and one two-panel tab opened on the start folder, which is resolved through a FileSystemManager.
 * The form follows the selected tab's folder, shows its full name in the title and raises
 * CurrentFolderChanged. The services are published in Services for plug-ins. BuildMenu reads the
 * command categories only once, so it must run after the commands are registered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Nomad.Commons.Controls.Actions;
using Nomad.FileSystem.Virtual;
using Nomad.Shared;

namespace Nomad
{
    /// <summary>
    /// The main window: a menu of the registered commands over a tab control holding one two-panel tab.
    /// </summary>
    public class MainForm : Form, IMainForm
    {
        private readonly TabManager Tabs;

        /// <summary>
        /// Hands out the ITabManager, IFileSystemManager, ICommandManager and IMainForm services.
        /// </summary>
        public readonly ServiceContainer Services = new ServiceContainer();

        public MainForm(string folder)
        {
            Size = new Size(900, 600);
            TabControl tabControl = new TabControl { Dock = DockStyle.Fill };
            // The tab control is added before the menu strip. Docking lays out the later-added
            // control first, so the menu takes the top and the tab control fills what remains.
            Controls.Add(tabControl);
            MainMenuStrip = new MenuStrip();
            Controls.Add(MainMenuStrip);
            Tabs = new TabManager(tabControl);
            IFileSystemManager fileSystem = new FileSystemManager();
            // The start folder is requested as a folder, so the path is wrapped as a LocalFolder
            // without checking the disk.
            TwoPanelTab tab = Tabs.Add(new TwoPanelTab((IVirtualFolder)fileSystem.FromFullName(folder, VirtualItemType.Folder)));
            tab.CurrentFolderChanged += (sender, e) => OnCurrentFolderChanged();
            // Called once directly so the title is set before any folder change happens.
            OnCurrentFolderChanged();
            Services.AddService(typeof(ITabManager), Tabs);
            Services.AddService(typeof(IFileSystemManager), fileSystem);
            Services.AddService(typeof(ICommandManager), CommandManager);
            Services.AddService(typeof(IMainForm), this);
        }

        public ICommandManager CommandManager { get; } = new CommandManager();

        public ITabManager TabManager
        {
            get { return Tabs; }
        }

        public IVirtualFolder CurrentFolder
        {
            get { return (Tabs.SelectedTab as IFolderView)?.CurrentFolder; }
        }

        public event EventHandler CurrentFolderChanged;

        private void OnCurrentFolderChanged()
        {
            Text = CurrentFolder.FullName;
            CurrentFolderChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds a menu for each command category, with an item linked to each of its commands.
        /// </summary>
        public void BuildMenu()
        {
            foreach (string category in CommandManager.GetCategories())
            {
                // Category names that begin with "cat" are shown without that prefix, so "catFile"
                // becomes the menu "File".
                ToolStripMenuItem menu = new ToolStripMenuItem(category.StartsWith("cat") ? category.Substring(3) : category);
                MainMenuStrip.Items.Add(menu);
                foreach (IAction command in CommandManager.GetCategoryCommands(category))
                {
                    ToolboxBitmapAttribute bitmap = TypeDescriptor.GetAttributes(command).OfType<ToolboxBitmapAttribute>().FirstOrDefault();
                    // The image comes from a ToolboxBitmapAttribute when the command type has one.
                    // The text is not set here; CreateLink ties the item to the command's action.
                    ToolStripMenuItem item = new ToolStripMenuItem { Image = bitmap?.GetImage(command.GetType()) };
                    menu.DropDownItems.Add(item);
                    CommandManager.CreateLink(command, item);
                }
            }
        }

        public void DockControl(DockStyle style, Control control)
        {
            control.Dock = style;
            Controls.Add(control);
        }

        public IEnumerable<Control> GetDockedControls()
        {
            return Controls.Cast<Control>();
        }
    }
}
