namespace Nomad.Shared.Dialogs
{
  /// <summary>
    /// Specifies identifiers to indicate the return value of a dialog box.
    /// </summary>
    /// <remarks><para>This enumeration is used by the Button.DialogResult
    /// property, the Form.DialogResult property, and the
    /// Form.ShowDialog method.</para></remarks>
    public enum MessageDialogResult
    {
        /// <summary>
        /// Values 1 to 7 match System.Windows.Forms.DialogResult; the extra results follow them.
        /// </summary>
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 3,
        No = 4,
        /// <summary>
        /// Applies the answer to all remaining items.
        /// </summary>
        YesToAll = 5,
        NoToAll = 6,
        Skip = 7,
        SkipAll = 8,
        Abort = 9,
        Retry = 10,
        Ignore = 11,
        /// <summary>
        /// Marks a choice that needs elevated rights.
        /// </summary>
        Shield = 12
    }
}
