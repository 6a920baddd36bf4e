using System;

namespace Nomad.Commons
{
	/// <summary>Provides data for a progress event.</summary>
	public class ProgressEventArgs : EventArgs
	{
		public ProgressEventArgs(int progressPercent)
		{
			this.ProgressPercent = progressPercent;
		}

		/// <summary>Gets the progress in percent.</summary>
		public int ProgressPercent { get; private set; }
	}
}
