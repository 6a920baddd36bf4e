/*
 * Event argument types that carry a tab, one plain and one cancelable. Both constructors reject a
 * null tab, so Tab is never null.
 */
using System;
using Nomad.FileSystem.Virtual;

namespace Nomad.Shared
{
	public class TabEventArgs : System.EventArgs
	{
		private ITab _Tab;
		
		public TabEventArgs(ITab tab)
		{
			if (tab == null) throw new ArgumentNullException();
			_Tab = tab;
		}

		public ITab Tab
		{
			get { return _Tab; }
		}
	}

	public class TabCancelEventArgs : System.ComponentModel.CancelEventArgs
	{
		private ITab _Tab;

		/// <summary>
		/// The cancel value seeds CancelEventArgs.Cancel as the initial state that handlers may
		/// change.
		/// </summary>
		public TabCancelEventArgs(ITab tab, bool cancel) : base(cancel)
		{
			if (tab == null) throw new ArgumentNullException();
			_Tab = tab;
		}

		public ITab Tab
		{
			get { return _Tab; }
		}
	}
}
