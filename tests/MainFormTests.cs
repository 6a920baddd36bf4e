/*
 * Drives the main window on a temporary folder that holds one file and one subfolder. The tests
 * check the focused item and tab selection, opening a folder and going back up through '..', and
 * how registered commands reach a tray icon and the main menu. Command is a minimal action: the
 * test sets the state it reports and counts how often it runs. Each test builds and disposes its
 * own form before Dispose removes the folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Nomad;
using Nomad.Commons.Controls.Actions;
using Nomad.Shared;
using Xunit;

public class MainFormTests : IDisposable
{
    private readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public MainFormTests()
    {
        Directory.CreateDirectory(Path.Combine(Root, "sub"));
        File.WriteAllText(Path.Combine(Root, "a.txt"), "a");
    }

    public void Dispose()
    {
        Directory.Delete(Root, true);
    }

    /// <summary>
    /// Focusing a list row by its text is how the tests choose the panel's focused item. The cast
    /// needs the current panel to be a FilePanel, and First throws if no row has that text.
    /// </summary>
    private static FilePanel Focus(ITwoPanelTab tab, string name)
    {
        FilePanel panel = (FilePanel)tab.CurrentPanel;
        panel.List.Items.Cast<ListViewItem>().First(row => row.Text == name).Focused = true;
        return panel;
    }

    [Fact]
    public void SelectedTabGivesTheFocusedItemOfItsCurrentPanel()
    {
        // The form starts on Root, so the panels of its selected tab list that folder.
        using (MainForm form = new MainForm(Root))
        {
            ITwoPanelTab tab = (ITwoPanelTab)form.TabManager.SelectedTab;
            Focus(tab, "a.txt");
            Assert.True(tab.IsSelected);
            // On a new tab the left panel is the current one.
            Assert.Same(tab.LeftPanel, tab.CurrentPanel);
            Assert.Equal("a.txt", tab.CurrentPanel.FocusedItem.Name);
            // Items come in no set order, so the names are sorted before comparing. The '..' row
            // that the list can show is not among the items.
            Assert.Equal(new[] { "a.txt", "sub" }, tab.CurrentPanel.Items.Select(item => item.Name).OrderBy(name => name));

            form.Show();
            ITab selected = null;
            // The handler keeps the tab reported by the Selected event, so the test can check that
            // selecting the new tab raises it.
            form.TabManager.Selected += (sender, e) => selected = e.Tab;
            ITab other = form.TabManager.AddNewTab("other");
            other.Select();
            Assert.Same(other, selected);
            Assert.Same(other, form.TabManager.SelectedTab);
        }
    }

    [Fact]
    public void OpensAFolderAndGoesUp()
    {
        using (MainForm form = new MainForm(Root))
        {
            ITwoPanelTab tab = (ITwoPanelTab)form.TabManager.SelectedTab;
            // Opening the focused folder moves the panel into 'sub', renames the tab caption and
            // leaves no items, since the folder is empty.
            Focus(tab, "sub").OpenFocusedItem();
            Assert.Equal("sub", form.CurrentFolder.Name);
            Assert.Equal("sub", tab.Caption);
            Assert.Empty(tab.CurrentPanel.Items);
            // '..' is a list row even though it is not an item, and opening it returns the panel
            // to Root.
            Focus(tab, "..").OpenFocusedItem();
            Assert.Equal(Path.GetFileName(Root), tab.CurrentPanel.CurrentFolder.Name);
        }
    }

    /// <summary>
    /// DisplayName supplies "Do it", the text expected on the icon and the menu item.
    /// </summary>
    [DisplayName("Do it")]
    private class Command : IAction
    {
        /// <summary>
        /// Set by the test to choose what Update reports.
        /// </summary>
        public ActionState State;
        public int Runs;

        public bool Execute(object source, object target)
        {
            // Counts runs, so a click on a disabled item can be shown to do nothing.
            Runs++;
            return true;
        }

        public ActionState Update(object source, object target)
        {
            return State;
        }
    }

    [Fact]
    public void CommandLinksToANotifyIcon()
    {
        CommandManager commands = new CommandManager();
        Command command = new Command { State = ActionState.Visible };
        // The command is registered under an action name and a category.
        commands.RegisterCommand(command, "actDo", "catFile");
        using (NotifyIcon icon = new NotifyIcon())
        {
            // For a NotifyIcon, CreateLink returns an ActionNotifyIconLink, which copies the
            // display name into the icon text.
            ActionNotifyIconLink link = Assert.IsType<ActionNotifyIconLink>(commands.CreateLink(command, icon));
            Assert.Equal("Do it", icon.Text);
            // Update goes through the link's action, and the icon's visibility follows the Visible
            // flag of the returned state.
            link.Action.Update(null, null);
            Assert.True(icon.Visible);
            command.State = ActionState.None;
            link.Action.Update(null, null);
            Assert.False(icon.Visible);
        }
    }

    [Fact]
    public void MenuListsCategoryCommandsUpdatedAndRunThroughLinks()
    {
        using (MainForm form = new MainForm(Root))
        {
            Command command = new Command();
            form.CommandManager.RegisterCommand(command, "actDo", "catFile");
            form.CommandManager.RegisterCommand(new Command(), "actOther", "catView");
            // Both categories are listed, and the indexer and the category lookup return the
            // registered instance.
            Assert.Equal(new[] { "catFile", "catView" }, form.CommandManager.GetCategories());
            Assert.Same(command, form.CommandManager["actDo"]);
            Assert.Equal(new IAction[] { command }, form.CommandManager.GetCategoryCommands("catFile"));

            // BuildMenu turns categories into top-level menus, so "catFile" shows as "File" and
            // the command appears under its display name.
            form.BuildMenu();
            form.Show();
            ToolStripMenuItem menu = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
            ToolStripItem item = menu.DropDownItems[0];
            Assert.Equal("File", menu.Text);
            Assert.Equal("Do it", item.Text);

            // Items are updated when the drop-down opens. Visible without Enabled shows a disabled
            // item whose click does not run the command. Enabled alone hides the item. Both flags
            // together make the click run it once.
            command.State = ActionState.Visible;
            menu.ShowDropDown();
            Assert.True(item.Available);
            Assert.False(item.Enabled);
            item.PerformClick();
            Assert.Equal(0, command.Runs);

            command.State = ActionState.Enabled;
            // Closing and reopening the drop-down makes the item pick up the new state.
            menu.HideDropDown();
            menu.ShowDropDown();
            Assert.False(item.Available);
            command.State = ActionState.Visible | ActionState.Enabled;
            menu.HideDropDown();
            menu.ShowDropDown();
            item.PerformClick();
            Assert.Equal(1, command.Runs);
        }
    }
}
