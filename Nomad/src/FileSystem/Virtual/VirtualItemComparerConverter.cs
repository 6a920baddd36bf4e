/*
 * Lets a comparer be stored as text. ConvertTo writes the property id with the invariant culture
 * and the two enums by name, separated by semicolons. ConvertFrom splits that text and builds a
 * new comparer from the three parts.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Nomad.FileSystem.Virtual
{
	/// <summary>
	/// Converts a <see cref="VirtualItemComparer"/> to the text "propertyId;SortDirection;NameComparison" and back.
	/// </summary>
	public class VirtualItemComparerConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);
			// For example, "3;Descending;FoldersFirst" gives property 3, descending, with folders
			// first. Fewer than three parts, or an unknown enum name, makes the parse throw.
			string[] parts = text.Split(';');
			return new VirtualItemComparer(Int32.Parse(parts[0], CultureInfo.InvariantCulture),
				(ListSortDirection)Enum.Parse(typeof(ListSortDirection), parts[1]),
				(NameComparison)Enum.Parse(typeof(NameComparison), parts[2]));
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			VirtualItemComparer comparer = value as VirtualItemComparer;
			if (comparer != null && destinationType == typeof(string))
				return String.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", comparer.ComparePropertyId, comparer.SortDirection, comparer.NameComparison);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
