namespace Nomad.Commons.Controls.Actions
{
	/// <summary>
	/// <para>表示一个将获取动作的目标对象的事件。</para>
	/// </summary>
	public class GetTargetEventArgs : ActionEventArgs
	{
		/// <summary>
		/// 初始化 Nomad.Commons.Controls.Actions.GetTargetEventArgs 类的新实例。
		/// </summary>
		/// <param name="action">一个 Nomad.Commons.Controls.Actions.ActionBase 对象。</param>
		public GetTargetEventArgs(ActionBase action) 
            : this(action, null, null)
		{
		}

		/// <summary>
		/// 初始化 Nomad.Commons.Controls.Actions.GetTargetEventArgs 类的新实例。
		/// </summary>
		/// <param name="action">一个 Nomad.Commons.Controls.Actions.ActionBase 对象。</param>
        /// <param name="target">一个表示动作目标的对象。</param>
        public GetTargetEventArgs(ActionBase action, object target) 
            : this(action, null, target)
		{
		}

		/// <summary>
		/// 初始化 Nomad.Commons.Controls.Actions.GetTargetEventArgs 类的新实例。
		/// </summary>
		/// <param name="action">一个 Nomad.Commons.Controls.Actions.ActionBase 对象。</param>
        /// <param name="source">表示动作控制器的对象。</param>
        /// <param name="target">一个表示动作目标的对象。</param>
        public GetTargetEventArgs(ActionBase action, object source, object target) 
            : base(action, source, target)
		{
            // The writable Target property is set from the same target passed to the base, so a
            // handler starts with that value and may replace it; a null target stays null until a
            // handler assigns one.
            this.Target = target;
		}

        /// <summary>
        /// 获取一个值，用于指示动作的目标对象。
        /// </summary>
        public object Target { get; set; }
	}
}
