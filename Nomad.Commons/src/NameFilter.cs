/*
 * Tests a name against a wildcard or regular-expression pattern without regard to case. Wildcards
 * are turned into an anchored regular expression, and the outcome is inverted for NotEqual.
 */
using System;
using System.Text.RegularExpressions;

namespace Nomad.Commons
{
	/// <summary>Matches a name against a pattern, ignoring case; <see cref="Condition"/> NotEqual inverts the result.</summary>
	[Serializable]
	public class NameFilter
	{
		public NamePatternCondition Condition;
		public NamePatternComparision Comparision;
		public string Pattern;

		public NameFilter() { }
		/// <summary>
		/// Constructors that omit them default to Equal and Wildcards.
		/// </summary>
		public NameFilter(string Pattern) : this(NamePatternCondition.Equal, NamePatternComparision.Wildcards, Pattern) { }
		public NameFilter(NamePatternComparision Comparision, string Pattern) : this(NamePatternCondition.Equal, Comparision, Pattern) { }
		public NameFilter(NamePatternCondition Condition, string Pattern) : this(Condition, NamePatternComparision.Wildcards, Pattern) { }

		public NameFilter(NamePatternCondition Condition, NamePatternComparision Comparision, string Pattern)
		{
			this.Condition = Condition;
			this.Comparision = Comparision;
			this.Pattern = Pattern;
		}

		/// <summary>True when <paramref name="obj"/> is a name filter with the same condition, comparision and pattern.</summary>
		public bool EqualTo(object obj)
		{
			NameFilter other = obj as NameFilter;
			return other != null && other.Condition == Condition && other.Comparision == Comparision && other.Pattern == Pattern;
		}

		protected bool MatchName(string name)
		{
			// Example: *.txt escapes to \*\.txt and becomes ^.*\.txt$, which matches Readme.TXT; a
			// RegEx pattern is used as is and unanchored, so it matches anywhere in the name.
			string regex = Comparision == NamePatternComparision.RegEx
				? Pattern : "^" + Regex.Escape(Pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
			// Comparing IsMatch with the Equal test returns the match for Equal and its negation
			// for any other condition.
			return Regex.IsMatch(name, regex, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant) == (Condition == NamePatternCondition.Equal);
		}
	}
}
