/*
 * Shows a byte relevance score as zero to three stars.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Nomad.FileSystem.Property
{
	public class RelevanceTypeConverter : TypeConverter
	{
		private const byte RelevanceValueLevel1 = 85;
		private const byte RelevanceValueLevel2 = 170;

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if ((value is byte) && (destinationType == typeof(string)))
			{
				byte b = (byte)value;
				// The byte range is split into thirds: 0 is blank, 1 to 85 gives one star, 86 to
				// 170 gives two, and 171 to 255 gives three. For example, 100 gives "**".
				if (b == 0)
					return String.Empty;
				else if (b <= RelevanceValueLevel1)
					return "*";
				else if (b <= RelevanceValueLevel2)
					return "**";
				return "***";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
