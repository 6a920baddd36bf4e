namespace Nomad.Commons
{
	/// <summary>Specifies a result that indicates how the dates should be compared.</summary>
	public enum DateComparision
	{
		/// <summary>Specifies a result that indicates that the dates have no consequence for the exclusion.</summary>
		Ignore,

		/// <summary>Specifies a result that indicates that the dates must be equal.</summary>
		On,

		/// <summary>Specifies a result that indicates that the first date must be smaller than another date.</summary>
		Before,

		/// <summary>Specifies a result that indicates that the first date must be larger than another date.</summary>
		After,

		/// <summary>Specifies a result that indicates that the first date must be larger than one
		/// date but should be smaller than another date.</summary>
		Between,

		/// <summary>Specifies a result that indicates that the first date cannot be larger than one
		/// date but should be smaller than another date.</summary>
		NotBetween,

		/// <summary>Specifies a result that indicates that the date must not be later than a given period of time.</summary>
		NotOlderThan
	}

	/// <summary>Specifies a result that indicates how the system should handle dates.</summary>
	public enum DateUnit
	{
		/// <summary>Specifies a result that represents a few days.</summary>
		Day,

		/// <summary>Specifies a result that represents a few weeks.</summary>
		Week,

		/// <summary>Specifies a result that represents a few months.</summary>
		Month,

		/// <summary>Specifies a result that represents a few years.</summary>
		Year
	}
}
