using System;

namespace Nomad.Commons.Text
{
	/// <summary>Contains helper methods for strings.</summary>
	public static class StringHelper
	{
		/// <summary>Splits <paramref name="value"/> at each of the <paramref name="separators"/>, keeping empty parts.</summary>
		public static string[] SplitString(string value, char[] separators)
		{
			return value.Split(separators);
		}

		/// <summary>Determines whether the string starts with the given character.</summary>
		public static bool StartsWith(this string value, char ch)
		{
			return (value.Length > 0) && (value[0] == ch);
		}

		/// <summary>Determines whether the string ends with the given character.</summary>
		public static bool EndsWith(this string value, char ch)
		{
			return (value.Length > 0) && (value[value.Length - 1] == ch);
		}
	}
}
