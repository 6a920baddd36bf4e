/*
 * Formats 16- and 32-bit integer checksums as fixed-width lowercase hex, and supplies an
 * eight-digit sample for width measurement.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Nomad.FileSystem.Property
{
	public class CrcTypeConveter : PropertyTypeConverter
	{
		/// <summary>
		/// A static instance of the <see cref="CrcTypeConveter"/>.
		/// </summary>
		public static readonly TypeConverter Default = new CrcTypeConveter();

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if ((value != null) && (destinationType == typeof(string)))
			{
				// Signed values are reinterpreted bit for bit as unsigned, so (short)-1 prints
				// "ffff" and (int)-1 prints "ffffffff". Any other type leaves the switch and goes
				// to the base converter.
				switch (Type.GetTypeCode(value.GetType()))
				{
					case TypeCode.Int16:
						unchecked
						{
							ushort s = (ushort)(short)value;
							return s.ToString("x4");
						}
					case TypeCode.UInt16:
						return ((ushort)value).ToString("x4");
					case TypeCode.Int32:
						unchecked
						{
							uint i = (uint)(int)value;
							return i.ToString("x8");
						}
					case TypeCode.UInt32:
						return ((uint)value).ToString("x8");
				}
			}
			else if ((value == null) && (destinationType == typeof(PropertyMeasure)))
			{
				// Eight hex digits is the widest output, produced by the 32-bit cases.
				return new PropertyMeasure("FFFFFFFF");
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
