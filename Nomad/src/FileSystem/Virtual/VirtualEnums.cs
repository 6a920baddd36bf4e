namespace Nomad.FileSystem.Virtual
{
    /// <summary>
    /// Specifies whose credentials run an item.
    /// </summary>
    public enum ExecuteAsUser
    {
        /// <summary>The logged on user.</summary>
        CurrentUser,
        /// <summary>The administrator; user name and password are ignored.</summary>
        Administrator,
        /// <summary>The user named by the user name and password.</summary>
        SpecifiedUser,
    }

    /// <summary>
    /// Tells whether a cached folder content reflects the folder.
    /// </summary>
    public enum CacheState
    {
        /// <summary>Nothing is cached yet.</summary>
        Empty,
        /// <summary>The cache holds the current content.</summary>
        Valid,
        /// <summary>The folder changed since the content was cached.</summary>
        Outdated,
    }

    /// <summary>
    /// Tells how a highlighter's icon is drawn.
    /// </summary>
    public enum HighlighterIconType
    {
        /// <summary>The icon replaces the item's icon.</summary>
        Replace,
        /// <summary>The icon is drawn over the item's icon.</summary>
        Overlay,
    }

    /// <summary>
    /// Marks a highlighter whose icon is alpha blended.
    /// </summary>
    public interface IAlphaBlendHighlighter
    {
    }
}
