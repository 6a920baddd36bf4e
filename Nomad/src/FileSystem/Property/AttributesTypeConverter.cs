/*
 * Renders a FileAttributes value as a fixed eight-character mask, one position per entry in
 * VisibleAttributes. When asked for a PropertyMeasure with no value, it returns a sample string
 * for measuring column width. Other conversions fall back to the base converter.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.ComponentModel;

namespace Nomad.FileSystem.Property
{
	public class AttributesTypeConverter : PropertyTypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if ((value is FileAttributes) && (destinationType == typeof(string)))
			{
				FileAttributes attributes = (FileAttributes)value;
				StringBuilder sb = new StringBuilder(VisibleAttributes.Length);
				foreach (FileAttributes attribute in VisibleAttributes)
				{
					// A set flag shows as the lowercased first letter of its enum name.
					// ReparsePoint uses 'p' because its first letter would clash with ReadOnly's
					// 'r'. For example, Archive|Hidden gives "a---h---".
					if ((attributes & attribute) > 0)
					{
						if (attribute == FileAttributes.ReparsePoint)
							sb.Append('p');
						else
							sb.Append(attribute.ToString()[0]);
					}
					else
					{
						sb.Append('-');
					}
				}
				return sb.ToString().ToLower();
			}
			else if ((value == null) && (destinationType == typeof(PropertyMeasure)))
			{
				return new PropertyMeasure("acdehrps");
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// The order of this array fixes the position of each letter in the mask.
		/// </summary>
		private static FileAttributes[] VisibleAttributes = new FileAttributes[] {
			FileAttributes.Archive,
			FileAttributes.Encrypted,
			FileAttributes.Directory,
			FileAttributes.Compressed,
			FileAttributes.Hidden,
			FileAttributes.ReadOnly,
			FileAttributes.ReparsePoint,
			FileAttributes.System,
		};
	}
}
