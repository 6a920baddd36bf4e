using System;
using System.ComponentModel;
using System.Globalization;

namespace Nomad.FileSystem.Property
{
	/// <summary>
	/// Adds PropertyMeasure as a destination type, so derived converters can hand back a sample
	/// text for measuring column width.
	/// </summary>
	public abstract class PropertyTypeConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(PropertyMeasure) || base.CanConvertTo(context, destinationType);
		}
	}

	public class SizeTypeConverter : PropertyTypeConverter
	{
		/// <summary>
		/// A static instance of the <see cref="SizeTypeConverter"/>.
		/// </summary>
		public static readonly TypeConverter Default = new SizeTypeConverter();

		/// <summary>
		/// Helper function that is used to convert a size to a string.
		/// </summary>
		/// <typeparam name="T">The type the size value is stored in.</typeparam>
		/// <param name="size">The size to format.</param>
		/// <param name="format">The format of the size.
		/// <para>If <see cref="SizeFormat.Bytes"/> the value is never converted. Large numbers are grouped by
		/// a thousands separator.</para>
		/// <para>If <see cref="SizeFormat.Kilobytes"/> the value is converted to kilobytes when it is at least one kilobyte.</para>
		/// <para>Otherwise the value is converted to kilobytes, megabytes or gigabytes, whichever fits.</para>
		/// </param>
		/// <returns>The formatted string.</returns>
		public static string FormatSize<T>(T size, SizeFormat format) where T : struct
		{
			long lsize = Convert.ToInt64(size);
			if (format == SizeFormat.Bytes)
				return lsize.ToString("#,##0");

			// The Kilobytes format never goes above KB, so 5242880 bytes shows as "5,120 KB" there
			// but as "5 MB" otherwise.
			if ((lsize >= 1048576) && (format != SizeFormat.Kilobytes))
			{
				// For example, 1572864 bytes gives "1.5 MB". From 1073741824 bytes up the unit is
				// GB with two decimals.
				if (lsize < 1073741824)
					return String.Format("{0:#,##0.#} MB", Convert.ToDouble(size) / 1048576);
				else // Gigabyte
					return String.Format("{0:#,##0.##} GB", Convert.ToDouble(size) / 1073741824);
			}
			else if (lsize >= 1024)
			{
				return String.Format("{0:#,##0.#} KB", Convert.ToDouble(size) / 1024);
			}
			// Below 1024 bytes the plain byte count is shown, with no unit and no grouping.
			return lsize.ToString();
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if ((value != null) && (destinationType == typeof(string)))
			{
				switch (Type.GetTypeCode(value.GetType()))
				{
					case TypeCode.Byte:
					case TypeCode.Int16:
					case TypeCode.Int32:
					case TypeCode.Int64:
					case TypeCode.SByte:
					case TypeCode.UInt16:
					case TypeCode.UInt32:
					case TypeCode.UInt64:
						return FormatSize(Convert.ToInt64(value), Nomad.Shared.Properties.Settings.Default.SizeFormat);
				}
			}
			else if ((value == null) && (destinationType == typeof(PropertyMeasure)))
			{
				// A null value asks for a sample text. 99999999999 bytes gives "93.13 GB",
				// "97,656,250 KB" or "99,999,999,999", depending on the size format.
				return new PropertyMeasure(FormatSize<long>(99999999999, Nomad.Shared.Properties.Settings.Default.SizeFormat));
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
