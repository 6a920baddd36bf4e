using System;
using System.Windows.Forms;

namespace Nomad.Shared.Dialogs
{
    /// <summary>
    /// Shows a message box and answers the button clicked as a <see cref="MessageDialogResult"/>.
    /// </summary>
    public static class MessageDialog
    {
        /// <summary>A single OK button.</summary>
        public const MessageBoxButtons ButtonsOk = MessageBoxButtons.OK;

        /// <summary>Shows <paramref name="text"/> with the given caption, buttons and icon over <paramref name="owner"/>.</summary>
        public static MessageDialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult result = MessageBox.Show(owner, text, caption, buttons, icon);
            // The enums share the names of MessageBox's results but not all their values.
            return (MessageDialogResult)Enum.Parse(typeof(MessageDialogResult), result.ToString());
        }
    }
}
