namespace Nomad.Commons
{
	/// <summary>Specifies a result that indicates how to compare two items
	/// based on their content.</summary>
	public enum ContentComparision
	{
		/// <summary>Specifies a result that indicates the content of the items
		/// is ignored.</summary>
		Ignore,

		/// <summary>Specifies a result that indicates the selected refeence file
		/// contains the active file's content.</summary>
		Contains,

		/// <summary>Specifies a result that indicates the selected refeence file
		/// does not contain the active file's content.</summary>
		NotContains
	}
}
