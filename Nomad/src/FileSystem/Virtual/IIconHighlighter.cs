using System.Drawing;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Extension service that returns an icon, according to a size.
    /// </summary>
    public interface IIconHighlighter : IAlphaBlendHighlighter
    {
        /// <summary>
        /// Returns an icon for the given size.
        /// </summary>
        /// <param name="size">The requested size.</param>
        Image GetIcon(Size size);
        /// <summary>
        /// Returns the icon type.
        /// </summary>
        HighlighterIconType IconType { get; }
    }
}
