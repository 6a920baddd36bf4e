using System;

namespace Nomad.Commons
{
	/// <summary>Determines the styles permitted in the version string passed to <see cref="VersionHelper.TryParse"/>.</summary>
	[Flags]
	public enum VersionStyles
	{
		/// <summary>A version of two numbers (major.minor).</summary>
		Short = 1,
		/// <summary>A version of three numbers (major.minor.build).</summary>
		Long = 2,
		/// <summary>A version of four numbers (major.minor.build.revision).</summary>
		Full = 4,
		/// <summary>The numbers may also be separated by commas.</summary>
		Comma = 8,
		/// <summary>Leading and trailing white space around each number is ignored.</summary>
		Ignorespace = 16,
		/// <summary>Any of the version lengths.</summary>
		AnyVersion = Short | Long | Full
	}
}
