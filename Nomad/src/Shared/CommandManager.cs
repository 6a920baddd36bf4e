/*
 * Registers each command under a unique name and adds it to a category list in registration order.
 * Each command is paired with an ActionBase whose text is its DisplayNameAttribute, or else its
 * name. CreateLink then binds a menu item or a NotifyIcon to that ActionBase, so a command must be
 * registered before it is linked.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Nomad.Commons.Controls.Actions;

namespace Nomad.Shared
{
    /// <summary>
    /// Keeps the commands by name and category; each command gets an ActionBase, named by its
    /// DisplayNameAttribute, that its menu item links update and run.
    /// </summary>
    public class CommandManager : ICommandManager
    {
        private readonly Dictionary<string, IAction> Commands = new Dictionary<string, IAction>();
        private readonly Dictionary<string, List<IAction>> Categories = new Dictionary<string, List<IAction>>();
        private readonly Dictionary<IAction, ActionBase> Actions = new Dictionary<IAction, ActionBase>();

        public IAction this[string name]
        {
            get { return Commands[name]; }
        }

        public IEnumerable<string> GetCategories()
        {
            return Categories.Keys;
        }

        public IEnumerable<IAction> GetCategoryCommands(string category)
        {
            return Categories[category];
        }

        public void RegisterCommand(IAction command)
        {
            RegisterCommand(command, ((CategoryAttribute)TypeDescriptor.GetAttributes(command)[typeof(CategoryAttribute)]).Category);
        }

        public void RegisterCommand(IAction command, string category)
        {
            // The class name becomes the command's key, so two commands of the same class cannot
            // both be registered through this overload.
            RegisterCommand(command, command.GetType().Name, category);
        }

        public void RegisterCommand(IAction command, string name, string category)
        {
            // Dictionary.Add throws on a name that is already taken, and it does so before
            // anything else is stored.
            Commands.Add(name, command);
            List<IAction> commands;
            if (!Categories.TryGetValue(category, out commands))
                Categories.Add(category, commands = new List<IAction>());
            commands.Add(command);
            DisplayNameAttribute displayName = TypeDescriptor.GetAttributes(command).OfType<DisplayNameAttribute>().FirstOrDefault();
            Actions.Add(command, new ActionBase(command) { Text = displayName != null ? displayName.DisplayName : name });
        }

        public IActionLink CreateLink(IAction command, Component component)
        {
            return CreateLink(command, component, null, BindActionProperty.Default);
        }

        public IActionLink CreateLink(IAction command, Component component, BindActionProperty bind)
        {
            return CreateLink(command, component, null, bind);
        }

        public IActionLink CreateLink(IAction command, Component component, object target, BindActionProperty bind)
        {
            NotifyIcon icon = component as NotifyIcon;
            if (icon != null)
                return new ActionNotifyIconLink(Actions[command], icon, target, bind);
            return new MenuItemActionLink(Actions[command], (ToolStripMenuItem)component, target, bind);
        }

        public IEnumerator<IAction> GetEnumerator()
        {
            // Yields one entry per registered name, in the name dictionary's order.
            return Commands.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
