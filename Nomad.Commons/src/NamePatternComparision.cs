namespace Nomad.Commons
{
	/// <summary>Specifies how a name pattern is read.</summary>
	public enum NamePatternComparision
	{
		/// <summary>The pattern holds wildcards: '*' stands for any characters, '?' for one character.</summary>
		Wildcards,

		/// <summary>The pattern is a regular expression.</summary>
		RegEx
	}
}
