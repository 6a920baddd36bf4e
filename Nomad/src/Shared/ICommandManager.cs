using System.Collections.Generic;
using System.ComponentModel;

using Nomad.Commons.Controls.Actions;

namespace Nomad.Shared
{
    /// <summary>
    /// This class manages navigation commands in relation with a virtual file system.
    /// </summary>
    /// <remarks><para>Someone can define a default command and does not define a default script to fullfill
    /// the default case. Needs an <see cref="IVirtualItemFilter"/> maybe.
    /// If a short cut is already been defined, the command manager may raise an exception. The default
    /// behavior for a script is to override the shortcut definition.</para></remarks>
    public interface ICommandManager : IEnumerable<IAction>
    {
        /// <summary>
        /// Returns the names of the categories that group the registered commands.
        /// </summary>
        IEnumerable<string> GetCategories();

        /// <summary>
        /// Returns the commands registered under the given category.
        /// </summary>
        IEnumerable<IAction> GetCategoryCommands(string category);

        /// <summary>
        /// Binds a command to a component, such as a menu item or button, so that invoking the
        /// component runs the command.
        /// </summary>
        IActionLink CreateLink(IAction command, Component component);
        /// <summary>
        /// The bind value selects which command properties are copied to the component.
        /// </summary>
        IActionLink CreateLink(IAction command, Component component, BindActionProperty bind);
        /// <summary>
        /// Binds through an explicit target object rather than the component itself.
        /// </summary>
        IActionLink CreateLink(IAction command, Component component, object target, BindActionProperty bind);
        /// <summary>
        /// Registers a command; it can then be retrieved by name through the indexer.
        /// </summary>
        void RegisterCommand(IAction command);
        void RegisterCommand(IAction command, string category);        
        /// <summary>
        /// Registers a command under an explicit name and category; the name must be unique, since
        /// the indexer returns a single command per name.
        /// </summary>
        void RegisterCommand(IAction command, string name, string category);

        /// <summary>
        /// Gets a command by its name.
        /// </summary>
        /// <param name="name">The unique command name.</param>
        IAction this[string name] { get; }
    }
}
