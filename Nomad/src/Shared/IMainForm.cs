using System.Windows.Forms;

namespace Nomad.Shared
{
    /// <summary>
    /// Specifies an application main form.
    /// </summary>
    public interface IMainForm : IFolderView, IDockTarget
    {
        /// <summary>
        /// Gets the form command manager.
        /// </summary>
        ICommandManager CommandManager { get; }
        /// <summary>
        /// Gets the form tab manager.
        /// </summary>
        ITabManager TabManager { get; }
        /// <summary>
        /// Gets the main menu strip.
        /// </summary>
        MenuStrip MainMenuStrip { get; }
        /// <summary>
        /// Raised before a key press is handled, so extensions can mark keys as input keys or react
        /// to them first.
        /// </summary>
        event PreviewKeyDownEventHandler PreviewKeyDown;
    }
}
