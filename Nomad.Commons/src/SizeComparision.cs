namespace Nomad.Commons
{
	/// <summary>Specifies a result that indicates how sizes should be compared.</summary>
	public enum SizeComparision
	{
		/// <summary>Specifies a result that indicates that the sizes have no consequence for the exclusion.</summary>
		Ignore,

		/// <summary>Specifies a result that indicates that the size must be equal.</summary>
		Equals,

		/// <summary>Specifies a result that indicates that the size must be smaller than another size.</summary>
		Smaller,

		/// <summary>Specifies a result that indicates that the size must be larger than another size.</summary>
		Larger,

		/// <summary>Specifies a result that indicates that the size must be larger than
		/// one size but should be smaller than another value.</summary>
		Between,

		/// <summary>Specifies a result that indicates that the size cannot be larger than one
		/// size but should be smaller than another value.</summary>
		NotBetween,

		/// <summary>Specifies a result that indicates that the size must differ 25% from another size.</summary>
		PercentOf25,

		/// <summary>Specifies a result that indicates that the size must differ 50% from another size.</summary>
		PercentOf50
	}
}
