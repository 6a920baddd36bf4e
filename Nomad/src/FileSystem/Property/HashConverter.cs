/*
 * Turns a byte-array hash into a string through ByteArrayHelper, and passes anything else to the
 * base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Nomad.FileSystem.Property;
using Nomad.Commons;

namespace Nomad.FileSystem.Property
{
	/// <summary>
	/// It derives from TypeConverter directly rather than PropertyTypeConverter, so it offers no
	/// PropertyMeasure sample.
	/// </summary>
	public class HashConverter : TypeConverter
	{
		/// <summary>
		/// A static instance of the <see cref="HashConverter"/>.
		/// </summary>
		public static readonly TypeConverter Default = new HashConverter();

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			byte[] hash = value as byte[];
			if ((hash != null) && (destinationType == typeof(string)))
			{
				return ByteArrayHelper.ToString(hash);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
