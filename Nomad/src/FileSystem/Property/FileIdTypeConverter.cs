/*
 * Prints 64-bit file identifiers as zero-padded 20-digit decimals, with a 20-character sample for
 * width measurement.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Nomad.FileSystem.Property
{
	public class FileIdTypeConverter : PropertyTypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if ((value != null) && (destinationType == typeof(string)))
			{
				switch (Type.GetTypeCode(value.GetType()))
				{
					case TypeCode.Int64:
						unchecked
						{
							// A negative long is reinterpreted as ulong, so -1 prints as
							// 18446744073709551615. Twenty digits fit the largest ulong, so every
							// value has the same width.
							ulong l = (ulong)(long)value;
							return l.ToString("d20");
						}
					case TypeCode.UInt64:
						return ((ulong)value).ToString("d20");
				}
			}
			else if ((value == null) && (destinationType == typeof(PropertyMeasure)))
			{
				return new PropertyMeasure("00999999999999999999");
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
