using System;

namespace Nomad.Commons
{
	/// <summary>Represents an item that reports its progress.</summary>
	public interface IChangeProgress
	{
		/// <summary>Occurs when the progress of the item has been changed.</summary>
		event EventHandler<ProgressEventArgs> Progress;
	}
}
