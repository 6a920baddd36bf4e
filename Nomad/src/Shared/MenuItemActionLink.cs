/*
 * Keeps a ToolStripMenuItem in step with an action, limited to the properties chosen in the bind
 * flags. InitializeLink hooks the action's text changes, the item's click and the drop-down
 * opening of the menu the item sits in. Opening that menu asks the action to Update, and
 * UpdateActionState maps an action state onto Enabled and Visible. Dispose removes the same
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Nomad.Commons.Controls.Actions;

namespace Nomad.Shared
{
    /// <summary>
    /// Binds an action to a menu item: the item shows the action's text, is updated from the
    /// action before its menu opens, and runs the action when clicked.
    /// </summary>
    public class MenuItemActionLink : CustomActionLink
    {
        public MenuItemActionLink(ActionBase action, ToolStripMenuItem component, object target, BindActionProperty bind)
            : base(action, component, target, bind)
        {
        }

        public ToolStripMenuItem BindMenuItem
        {
            get { return (ToolStripMenuItem)Component; }
        }

        /// <summary>
        /// Null when the item's owner is not a drop-down item; in that case no refresh happens when
        /// a menu opens.
        /// </summary>
        private ToolStripDropDownItem OwnerMenu
        {
            get { return BindMenuItem.OwnerItem as ToolStripDropDownItem; }
        }

        protected override void InitializeLink()
        {
            base.InitializeLink();
            // Copies the current text at once, so the item is correct before the first change
            // arrives.
            if (CheckBindProperty(BindActionProperty.Text))
            {
                Action.TextChanged += Action_TextChanged;
                BindMenuItem.Text = Action.Text;
            }
            if (CheckBindProperty(BindActionProperty.CanClick))
                BindMenuItem.Click += MenuItem_Click;
            // OwnerItem is read at this point, so the item must already be placed in its menu when
            // the link initializes; otherwise the opening hook is never added.
            if (OwnerMenu != null)
                OwnerMenu.DropDownOpening += OwnerMenu_DropDownOpening;
        }

        protected override void UpdateActionState(ActionState state)
        {
            base.UpdateActionState(state);
            if (CheckBindProperty(BindActionProperty.Enabled))
                BindMenuItem.Enabled = (state & ActionState.Enabled) > 0;
            if (CheckBindProperty(BindActionProperty.Visible))
                BindMenuItem.Visible = (state & ActionState.Visible) > 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a handler that was never added does nothing, so these lines run whatever
            // the bind flags are.
            Action.TextChanged -= Action_TextChanged;
            BindMenuItem.Click -= MenuItem_Click;
            if (OwnerMenu != null)
                OwnerMenu.DropDownOpening -= OwnerMenu_DropDownOpening;
            base.Dispose(disposing);
        }

        private void Action_TextChanged(object sender, EventArgs e)
        {
            BindMenuItem.Text = Action.Text;
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            Action.Execute(Component, Target);
        }

        private void OwnerMenu_DropDownOpening(object sender, EventArgs e)
        {
            // Refreshes the action just before the menu is shown, so Enabled and Visible match the
            // current target.
            Action.Update(Component, Target);
        }
    }
}
