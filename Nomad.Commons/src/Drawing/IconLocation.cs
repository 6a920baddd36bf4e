/*
 * Names an icon as a file name plus an index, built from parts or parsed from a "file,index"
 * string, and compared by index and case-insensitive file name.
 */
using System;
using Nomad.Commons.Text;

namespace Nomad.Commons.Drawing
{
	public class IconLocation
	{
		public readonly string IconFileName;
		public readonly int IconIndex;

		/// <summary>
		/// The unused third parameter only separates this overload, and TryParse passes a name that
		/// is already unquoted and checked.
		/// </summary>
		private IconLocation(string iconFileName, int iconIndex, int dummy)
		{
			IconFileName = iconFileName;
			IconIndex = iconIndex;
		}

		public IconLocation(string iconFileName, int iconIndex)
		{
			if (iconFileName == null)
			{
				throw new ArgumentNullException();
			}
			IconFileName = Unquote(iconFileName);
			IconIndex = iconIndex;
		}

		private static string Unquote(string str)
		{
			// Length > 1 stops a lone quote from counting as both the opening and the closing
			// quote; "\"a\"" becomes "a".
			if (str.Length > 1 && str.StartsWith('"') && str.EndsWith('"'))
			{
				return str.Substring(1, str.Length - 2);
			}
			return str;
		}

		public static IconLocation TryParse(string iconLocation)
		{
			if (iconLocation == null)
			{
				return null;
			}
			var parts = iconLocation.Split(',');
			var fileName = Unquote(parts[0]);
			if (string.IsNullOrEmpty(fileName))
			{
				return null;
			}
			var index = 0;
			if (parts.Length > 1)
			{
				// A missing or unparsable index leaves 0, because int.TryParse sets its out value
				// to 0 on failure.
				int.TryParse(parts[1], out index);
			}
			return new IconLocation(fileName, index, 0);
		}


		#region Overrides

		public override bool Equals(object obj)
		{
			var other = obj as IconLocation;
			return other != null && IconIndex == other.IconIndex &&
				string.Equals(IconFileName, other.IconFileName, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Two nulls are equal; a null and an instance are not.
		/// </summary>
		public static bool Equals(IconLocation x, IconLocation y)
		{
			return (x != null && y != null && x.Equals(y)) ||
				(x == null && y == null);
		}

		public override int GetHashCode()
		{
			// Uses the same case-insensitive comparison as Equals, so equal locations hash alike.
			return IconIndex.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(IconFileName);
		}

		public override string ToString()
		{
			return string.Format("{0},{1}", IconFileName, IconIndex);
		}

		#endregion
	}
}
