namespace Nomad.Commons
{
	/// <summary>Specifies a result that indicates how timen should be compared.</summary>
	public enum TimeComparision
	{
		/// <summary>Specifies a result that indicates that the times have no consequence for the exclusion.</summary>
		Ignore,

		/// <summary>Specifies a result that indicates that the time must be equal.</summary>
		At,

		/// <summary>Specifies a result that indicates that the time must be smaller than another time.</summary>
		Before,

		/// <summary>Specifies a result that indicates that the time must be larger than another time.</summary>
		After,

		/// <summary>Specifies a result that indicates that the time must be larger than
		/// one time but should be smaller than another value.</summary>
		Between,

		/// <summary>Specifies a result that indicates that the time cannot be larger than one
		/// time but should be smaller than another value.</summary>
		NotBetween,

		/// <summary>Specifies a result that indicates that the time must only differ an hour.</summary>
		HoursOf1,

		/// <summary>Specifies a result that indicates that the time must only differ six hours.</summary>
		HoursOf6
	}
}
