using System.Drawing;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that returns an icon, according to a size and a text color.
    /// </summary>
    public interface IListViewHighlighter : IIconHighlighter
    {
        /// <summary>
        /// Returns a highlighted foreground color.
        /// </summary>
        Color ForeColor { get; }
    }
}
