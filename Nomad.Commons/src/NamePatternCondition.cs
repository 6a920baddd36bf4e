namespace Nomad.Commons
{
	/// <summary>Specifies a result that indictates how the name pattern should be compared.</summary>
	public enum NamePatternCondition
	{
		/// <summary>Specifies a result where the given file must match the specified name pattern.</summary>
		Equal,

		/// <summary>Specifies a result where the given file must not match the specified name pattern.</summary>
		NotEqual
	}
}
