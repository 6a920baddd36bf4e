using System.ComponentModel;

namespace Nomad.Commons.Controls.Actions
{
	/// <summary>The base of the bindings between an <see cref="ActionBase"/> and a component.</summary>
	public abstract class CustomActionLink : IActionLink
	{
		private readonly BindActionProperty Bind;

		protected CustomActionLink(ActionBase action, Component component, object target, BindActionProperty bind)
		{
			this.Action = action;
			this.Component = component;
			this.Target = target;
			this.Bind = bind;
			action.AddLink(this);
			this.InitializeLink();
			this.UpdateActionState(action.State);
		}

		public ActionBase Action { get; private set; }

		public Component Component { get; private set; }

		public object Target { get; private set; }

		/// <summary>Called once construction ends.</summary>
		protected virtual void InitializeLink()
		{
		}

		/// <summary>Called when the state of the action is updated.</summary>
		protected virtual void UpdateActionState(ActionState state)
		{
		}

		internal void ActionStateChanged(ActionState state)
		{
			this.UpdateActionState(state);
		}

		protected bool CheckBindProperty(BindActionProperty property)
		{
			return (this.Bind & property) == property;
		}

		protected virtual void Dispose(bool disposing)
		{
			this.Action.RemoveLink(this);
		}

		public void Dispose()
		{
			this.Dispose(true);
		}
	}
}
