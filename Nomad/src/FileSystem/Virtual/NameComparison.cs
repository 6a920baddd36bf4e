using System;

namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Values are bits and may be combined, for example Natural | FoldersFirst sorts folders first
    /// and then names naturally.
    /// </summary>
    [Flags]
    public enum NameComparison
    {
        /// <summary>
        /// Compares cultural values, using the initial character type, case
        /// and then the exact character value to make the final determination.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Compares name by ignoring directory separator.
        /// </summary>
        Alphabet = 1,
        /// <summary>
        /// Compares Natural algorithm. For example :
        /// image2 will sort before image10,
        /// Image2 is the same as image2.
        /// </summary>
        Natural = 2,
        /// <summary>
        /// Prefers to displays folders before files.
        /// </summary>
        FoldersFirst = 4,
    }
}
