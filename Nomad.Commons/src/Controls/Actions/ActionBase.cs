using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Nomad.Commons.Controls.Actions
{
	/// <summary>An action with a text, that runs and updates through an <see cref="IAction"/> and tells its links when its state changes.</summary>
	public class ActionBase : Component, IAction
	{
		private readonly IAction Command;
		private readonly List<CustomActionLink> Links = new List<CustomActionLink>();
		private string _Text;

		/// <summary>Creates an action that stands for the given command.</summary>
		public ActionBase(IAction command)
		{
			this.Command = command;
		}

		/// <summary>Occurs when <see cref="Text"/> changes.</summary>
		public event EventHandler TextChanged;

		/// <summary>Occurs when the action runs or updates without a target.</summary>
		public event EventHandler<GetTargetEventArgs> GetTarget;

		public string Text
		{
			get { return this._Text; }
			set
			{
				if (this._Text == value) return;
				this._Text = value;
				if (this.TextChanged != null) this.TextChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The state the last update gave.</summary>
		public ActionState State { get; private set; }

		private object ResolveTarget(object source, object target)
		{
			if ((target != null) || (this.GetTarget == null)) return target;
			GetTargetEventArgs e = new GetTargetEventArgs(this, source, null);
			this.GetTarget(this, e);
			return e.Target;
		}

		public virtual bool Execute(object source, object target)
		{
			return this.Command.Execute(source, this.ResolveTarget(source, target));
		}

		public virtual ActionState Update(object source, object target)
		{
			ActionState state = this.Command.Update(source, this.ResolveTarget(source, target));
			if (state != this.State)
			{
				this.State = state;
				foreach (CustomActionLink link in this.Links.ToArray())
					link.ActionStateChanged(state);
			}
			return state;
		}

		internal void AddLink(CustomActionLink link)
		{
			this.Links.Add(link);
		}

		internal void RemoveLink(CustomActionLink link)
		{
			this.Links.Remove(link);
		}
	}
}
