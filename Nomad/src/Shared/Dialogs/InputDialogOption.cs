using System;

namespace Nomad.Shared.Dialogs
{
    /// <summary>
    /// Values are bits and may be combined.
    /// </summary>
    [Flags]
    public enum InputDialogOption
    {
        /// <summary>
        /// No options; empty values and the unchanged default value are rejected.
        /// </summary>
        None = 0,
        /// <summary>
        /// Allows empty string in the field.
        /// </summary>
        AllowEmptyValue = 1,
        /// <summary>
        /// Allows the same value to be typed as the supplied default value.
        /// </summary>
        AllowSameValue = 2,
        /// <summary>
        /// The field shows its value but cannot be edited.
        /// </summary>
        ReadOnly = 4,
        /// <summary>
        /// Characters typed in the field are masked.
        /// </summary>
        Password = 8
    }
}
