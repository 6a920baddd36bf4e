using System;
using System.ComponentModel;

namespace Nomad.Commons.Controls.Actions
{
	/// <summary>A command that can be run on a target and tells its state for that target.</summary>
	public interface IAction
	{
		/// <summary>Runs the command on the target; returns whether it ran.</summary>
		bool Execute(object source, object target);

		/// <summary>Returns the state of the command for the target.</summary>
		ActionState Update(object source, object target);
	}

	/// <summary>The state of an action.</summary>
	[Flags]
	public enum ActionState
	{
		None = 0,
		Visible = 1,
		Enabled = 2,
		Checked = 4
	}

	/// <summary>The properties of an action that a link binds to its component.</summary>
	[Flags]
	public enum BindActionProperty
	{
		None = 0,
		Text = 1,
		CanClick = 2,
		Visible = 4,
		Enabled = 8,
		Default = Text | CanClick | Visible | Enabled
	}

	/// <summary>A binding between an action and a component.</summary>
	public interface IActionLink : IDisposable
	{
		ActionBase Action { get; }
		Component Component { get; }
		object Target { get; }
	}

	/// <summary>Provides data for the events of an action.</summary>
	public class ActionEventArgs : EventArgs
	{
		public ActionEventArgs(ActionBase action, object source, object target)
		{
			this.Action = action;
			this.Source = source;
		}

		public ActionBase Action { get; private set; }

		public object Source { get; private set; }
	}
}
