using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nomad.Commons.Controls.Actions
{
    /// <summary>
    /// 表示将 Nomad.Commons.Controls.Actions.ActionBase 对象与 System.Windows.Forms.NotifyIcon 对象建立简单数据绑定关系。
    /// </summary>
    public class ActionNotifyIconLink : CustomActionLink
    {
        /// <summary>
        /// 初始化 Nomad.Commons.Controls.Actions.ActionNotifyIconLink 类的新实例。
        /// </summary>
        /// <param name="action">一个 Nomad.Commons.Controls.Actions.ActionBase 实例。</param>
        /// <param name="component">一个 System.Windows.Forms.NotifyIcon 实例。</param>
        public ActionNotifyIconLink(ActionBase action, NotifyIcon component)
            : base(action, component, null, BindActionProperty.Default)
        {
        }

        /// <summary>
        /// 初始化 Nomad.Commons.Controls.Actions.ActionNotifyIconLink 类的新实例。
        /// </summary>
        /// <param name="action">一个 Nomad.Commons.Controls.Actions.ActionBase 实例。</param>
        /// <param name="component">一个 System.Windows.Forms.NotifyIcon 实例。</param>
        /// <param name="bind">一个值，用于指示要将指定组件控件绑定到动作的何种属性。</param>
        public ActionNotifyIconLink(ActionBase action, NotifyIcon component, BindActionProperty bind)
            : base(action, component, null, bind)
        {
        }

        /// <summary>
        /// 初始化 Nomad.Commons.Controls.Actions.ActionNotifyIconLink 类的新实例。
        /// </summary>
        /// <param name="action">一个 Nomad.Commons.Controls.Actions.ActionBase 实例。</param>
        /// <param name="component">一个 System.Windows.Forms.NotifyIcon 实例。</param>
        /// <param name="target">一个表示动作目标的对象，设为 null 则使用默认的目标对象。</param>
        /// <param name="bind">一个值，指示要将指定组件控件绑定到动作的何种属性。</param>
        public ActionNotifyIconLink(ActionBase action, NotifyIcon component, object target, BindActionProperty bind)
            : base(action, component, target, bind)
        {
        }

        #region CustomActionLink 成员

        /// <summary>
        /// 在最终调用构造函数时对其进行调用，实现对象的初始化。
        /// </summary>
        protected override void InitializeLink()
        {
            // The base runs first, so Action and Component are set before the handlers below are
            // attached and the first copy of the text is made.
            base.InitializeLink();

            if (this.CheckBindProperty(BindActionProperty.Text))
            {
                this.Action.TextChanged += Action_TextChanged;
                // Copies the current text once so the icon matches the action before any
                // TextChanged is raised.
                this.BindNotifyIcon.Text = this.Action.Text;
            }
            if (this.CheckBindProperty(BindActionProperty.CanClick))
            {
                // Only the left button runs the action; other buttons are ignored by the handler.
                this.BindNotifyIcon.MouseClick += NotifyIcon_MouseClick;
            }
        }

        /// <summary>
        /// 根据动作状态设置组件控件对动作属性的绑定更新。
        /// </summary>
        /// <param name="state">一个 Nomad.Commons.Controls.Actions.ActionState 值，表示动作状态。</param>
        protected override void UpdateActionState(Actions.ActionState state)
        {
            base.UpdateActionState(state);

            if (this.CheckBindProperty(BindActionProperty.Visible))
            {
                // Visible is true when the Visible flag is set in state; any other flags in the
                // value have no effect on it.
                this.BindNotifyIcon.Visible = (state & ActionState.Visible)  > 0;
            }
        }

        /// <summary>
        /// 释放由 Nomad.Commons.Controls.Actions.ActionNotifyIconLink 使用的所有资源。
        /// </summary>
        /// <param name="disposing">要 Nomad.Commons.Controls.Actions.ActionNotifyIconLink 同时释放托管资源和非托管资源，则为 true；仅释放非托管资源，则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Both handlers are removed even when their bind flag was never set; removing an
            // unattached handler does nothing.
            this.Action.TextChanged -= Action_TextChanged;
            this.BindNotifyIcon.MouseClick -= NotifyIcon_MouseClick;

            base.Dispose(disposing);
        }

        #endregion

        private void Action_TextChanged(object sender, EventArgs e)
        {
            // Runs on every TextChanged so the icon's text follows the action for as long as the
            // link is alive.
            this.BindNotifyIcon.Text = this.Action.Text;
        }

        private void NotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The icon component is passed as the source, together with the link's target.
                this.Action.Execute(this.Component, this.Target);
            }
        }

        /// <summary>
        /// 获取一个 System.Windows.Forms.NotifyIcon 组件控件实例。
        /// </summary>
        public NotifyIcon BindNotifyIcon
        {
            // The constructors accept only a NotifyIcon, so this cast matches the component given
            // to the base.
            get { return (NotifyIcon)this.Component; }
        }
    }
}
