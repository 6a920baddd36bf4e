/*
 * Formats DateTime values with the shared DateTimeFormat setting, which is used for both display
 * and width measurement.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Nomad.FileSystem.Property
{
	public class DateTimeTypeConverter : PropertyTypeConverter
	{
		/// <summary>
		/// A static instance of the <see cref="DateTimeTypeConverter"/>.
		/// </summary>
		public static readonly TypeConverter Default = new DateTimeTypeConverter();

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if ((value is DateTime) && (destinationType == typeof(string)))
			{
				DateTime dt = (DateTime)value;
				return dt.ToString(Nomad.Shared.Properties.Settings.Default.DateTimeFormat);
			}
			else if ((value == null) && (destinationType == typeof(PropertyMeasure)))
			{
				// The width sample formats a fixed date with the same setting, so the sample
				// follows any change to the format. Its day, month, hour, minute and second all
				// have two digits.
				return new PropertyMeasure(new DateTime(2000, 10, 30, 23, 59, 59).ToString(Nomad.Shared.Properties.Settings.Default.DateTimeFormat));
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
