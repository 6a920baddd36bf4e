/*
 * Flashes a form's caption or taskbar button through the Win32 FlashWindowEx call, and skips the
 * call on any platform other than Windows NT.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nomad.Commons.Controls
{
	/// <summary>Contains extension methods for forms.</summary>
	public static class FormExtension
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct FLASHWINFO
		{
			public int cbSize;
			public IntPtr hwnd;
			public FormFlashStyle dwFlags;
			public int uCount;
			public int dwTimeout;
		}

		[DllImport("user32.dll")]
		private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

		/// <summary>Flashes the form <paramref name="count"/> times on Windows; elsewhere does nothing.</summary>
		public static void Flash(this Form form, FormFlashStyle style, int count)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
			FLASHWINFO info = new FLASHWINFO { hwnd = form.Handle, dwFlags = style, uCount = count };
			// cbSize must hold the marshalled size of the whole struct, so it is set from
			// Marshal.SizeOf once the struct is built.
			info.cbSize = Marshal.SizeOf(info);
			FlashWindowEx(ref info);
		}
	}
}
