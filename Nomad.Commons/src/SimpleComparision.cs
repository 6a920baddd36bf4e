namespace Nomad.Commons
{
	/// <summary>Specifies a result that indicates how two simple values (e.g. Numbers) should be compared.</summary>
	public enum SimpleComparision
	{
		/// <summary>Specifies a result that indicates the values are ignored.</summary>
		Ignore,

		/// <summary>Specifies a result that indicates the values must be equal.</summary>
		Equals,

		/// <summary>Specifies a result that indicates one value must be smaller than another value.</summary>
		Smaller,

		/// <summary>Specifies a result that indicates one value must be larger than another value.</summary>
		Larger,

		/// <summary>Specifies a result that indicates one value must be larger than one
		/// value but should be smaller than another value.</summary>
		Between,

		/// <summary>Specifies a result that indicates one value cannot be larger than one
		/// value but should be smaller than another value.</summary>
		NotBetween,

		/// <summary>Specifies a result that indicates the values cannot be equal.</summary>
		NotEquals
	}

	/// <summary>Specifies a result that indicates how the system should handle sizes.</summary>
	public enum SizeUnit
	{
		/// <summary>Specifies a result that represents a few bytes.</summary>
		Byte,

		/// <summary>Specifies a result that represents a few kilobytes.</summary>
		KiloByte,

		/// <summary>Specifies a result that represents a few megabytes.</summary>
		MegaByte
	}
}
