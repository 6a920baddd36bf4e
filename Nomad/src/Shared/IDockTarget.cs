using System.Collections.Generic;
using System.Windows.Forms;

namespace Nomad.Shared
{
    /// <summary>
    /// Represents a target which can host docked controls.
    /// </summary>
    public interface IDockTarget
    {
        /// <summary>
        /// Docks a control using the specified dock style.
        /// </summary>
        /// <param name="style">The dock style.</param>
        /// <param name="control">The control to dock.</param>
        void DockControl(DockStyle style, Control control);
        /// <summary>
        /// Returns the controls currently docked.
        /// </summary>
        IEnumerable<Control> GetDockedControls();
    }
}
