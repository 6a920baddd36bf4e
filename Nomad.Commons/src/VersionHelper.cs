using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Nomad.Commons.Text;

namespace Nomad.Commons
{
	/// <summary>Contains helper methods for retrieving information of <see cref="Version"/> instances.</summary>
	public static class VersionHelper
	{
		/// <summary>Converts the string representation of a version to its
		/// <see cref="Version"/> equivalent. A return value indicates whether the
		/// operation succeeded.</summary>
		/// <param name="value">A string containing a version to convert.</param>
		/// <param name="styles">A bitwise combination of enumeration values that indicates
		/// the style elements that are present in <paramref name="value"/> in addition to
		/// at least one of the <see cref="VersionStyles.AnyVersion"/> flags. For example, use
		/// <see cref="VersionStyles.AnyVersion"/> to parse all lengths of a version string.</param>
		/// <param name="result">When this method returns, contains the result of successfully parsing
		/// <paramref name="value"/> or a null reference if the conversion failed. The conversion fails if the
		/// <paramref name="value"/> parameter is a null reference or not in a valid format. This
		/// parameter is passed uninitialised; any value originally supplied in result will be
		/// overwritten.</param>
		/// <returns>True if <paramref name="value"/> was converted successfully; otherwise, false.</returns>
		/// <exception cref="InvalidEnumArgumentException"><paramref name="styles"/> is not a valid combination of the <see cref="VersionStyles"/> values.</exception>
		/// <exception cref="InvalidOperationException"><paramref name="styles"/> does not specify at least one element for the check.</exception>
		/// <remarks><para>The behaviour of this parse attempt varies depending on additional information given
		/// by <paramref name="styles"/>:</para>
		/// <list type="table">
		/// <listheader><term>Style</term><description>Behaviour</description></listheader>
		/// <term><see cref="VersionStyles.Comma"/></term>
		/// <description>The numbers are split at a comma (<c>','</c>) or a dot (<c>'.'</c>); otherwise only at a dot.</description>
		/// <term><see cref="VersionStyles.Ignorespace"/></term>
		/// <description>The parser ignores leading and trailing whitespace around each number.</description>
		/// </list></remarks>
		public static bool TryParse(string value, VersionStyles styles, out Version result)
		{
			// Any bit outside the five known flags throws here, before the version length check
			// below.
			if ((styles & ~(VersionStyles.Short | VersionStyles.Long | VersionStyles.Full | VersionStyles.Comma | VersionStyles.Ignorespace)) != 0) throw new InvalidEnumArgumentException();
			if ((styles & VersionStyles.AnyVersion) == 0) throw new InvalidOperationException();
			result = null;
			// Null and empty text fail without an exception, but only after the style checks have
			// passed.
			if (string.IsNullOrEmpty(value)) return false;

			List<int> numbers = new List<int>(4);
			// Without Ignorespace the style is None, so signs, thousands separators and spaces
			// around a number all fail the parse.
			NumberStyles numberStyles = ((styles & VersionStyles.Ignorespace) > 0) ? NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite : NumberStyles.None;
			// With Comma, "3,2,0,1" and "3.2,0.1" both give four numbers; without it "3,2" fails,
			// since "3,2" is not a whole number.
			char[] seperators = ((styles & VersionStyles.Comma) > 0) ? new char[] { '.', ',' } : new char[] { '.' };
			foreach (string s in StringHelper.SplitString(value, seperators))
			{
				int number;
				// A fifth number is still accepted; more than five makes the parse fail at once,
				// and five falls through the switch below.
				if (Int32.TryParse(s, numberStyles, CultureInfo.InvariantCulture, out number) && (numbers.Count < 5)) numbers.Add(number);
				else return false;
			}

			// Counts of 1 or 5 match no case, so result stays null and the method returns false,
			// as it does when the count is allowed but its style flag is not set.
			switch (numbers.Count)
			{
				case 2:
					if ((styles & VersionStyles.Short) > 0) result = new Version(numbers[0], numbers[1]);
					break;
				case 3:
					if ((styles & VersionStyles.Long) > 0) result = new Version(numbers[0], numbers[1], numbers[2]);
					break;
				case 4:
					if ((styles & VersionStyles.Full) > 0) result = new Version(numbers[0], numbers[1], numbers[2], numbers[3]);
					break;
			}

			return result != null;
		}
	}
}
