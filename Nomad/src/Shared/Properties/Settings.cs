/*
 * Two user-scoped settings, a date-time format string and a size format, each stored under its
 * property name. Default is one synchronized instance shared by every caller.
 */
using System.Configuration;
using Nomad.FileSystem.Property;

namespace Nomad.Shared.Properties
{
	/// <summary>
	/// The user settings of Nomad.
	/// </summary>
	internal sealed partial class Settings : ApplicationSettingsBase
	{
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		[UserScopedSetting, DefaultSettingValue("yyyy-MM-dd HH:mm")]
		public string DateTimeFormat
		{
			get { return (string)this["DateTimeFormat"]; }
			set { this["DateTimeFormat"] = value; }
		}

		/// <summary>
		/// The default text must name a SizeFormat member.
		/// </summary>
		[UserScopedSetting, DefaultSettingValue("Dynamic")]
		public SizeFormat SizeFormat
		{
			get { return (SizeFormat)this["SizeFormat"]; }
			set { this["SizeFormat"] = value; }
		}
	}
}
