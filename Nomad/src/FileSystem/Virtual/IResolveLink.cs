using System.Windows.Forms;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Represents a shell link target.
    /// </summary>
    public interface IResolveLink
    {
        /// <summary>
        /// Returns the target, or <c>null</c> if the target is not
        /// a supported item.
        /// </summary>
        IVirtualItem Target { get; }
        /// <summary>
        /// Returns the full path to the target.
        /// </summary>
        string TargetPath { get; }
        /// <summary>
        /// Gets the keyboard shortcut stored with the link, combined from Keys values; Keys.None
        /// means no shortcut is stored.
        /// </summary>
        Keys Hotkey { get; }
    }
}
