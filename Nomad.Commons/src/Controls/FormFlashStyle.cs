using System;

namespace Nomad.Commons.Controls
{
	/// <summary>What <see cref="FormExtension.Flash"/> flashes and until when (the FLASHW_* values of FlashWindowEx).</summary>
	[Flags]
	public enum FormFlashStyle
	{
		/// <summary>Stops flashing.</summary>
		Stop = 0,
		/// <summary>Flashes the caption.</summary>
		Caption = 1,
		/// <summary>Flashes the taskbar button.</summary>
		Tray = 2,
		/// <summary>Flashes the caption and the taskbar button.</summary>
		All = Caption | Tray,
		/// <summary>Flashes until stopped.</summary>
		Timer = 4,
		/// <summary>Flashes until the form comes to the foreground.</summary>
		TimerNoFG = 12
	}
}
