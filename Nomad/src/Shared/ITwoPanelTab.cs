namespace Nomad.Shared
{
    /// <summary>
    /// Represents navigation tools divided into two panels.
    /// </summary>
    public interface ITwoPanelTab : ITab, IDockTarget, IFolderView
    {
        /// <summary>
        /// Gets the current active panel.
        /// </summary>
        IPanel CurrentPanel { get; }
        /// <summary>
        /// Gets the far away panel of the current active panel.
        /// </summary>
        IPanel FarPanel { get; }
        /// <summary>
        /// Gets the left panel.
        /// </summary>
        IPanel LeftPanel { get; }
        /// <summary>
        /// Gets the right panel.
        /// </summary>
        IPanel RightPanel { get; }
    }
}
