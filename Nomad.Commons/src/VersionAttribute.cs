using System;

namespace Nomad.Commons
{
	/// <summary>
	/// Provides version information about a type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct, AllowMultiple = false)]
	public class VersionAttribute : Attribute
	{
		/// <summary>Initialises a new instance of the <see cref="VersionAttribute"/> class.</summary>
		/// <param name="version">A <see cref="Version"/> instance. Cannot be a null reference.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="version"/> is a null reference.</exception>
		public VersionAttribute(Version version)
		{
			// No parameter name is given, so the exception's ParamName stays empty.
			if (version == null) throw new ArgumentNullException();
			// The clone keeps callers from changing this attribute's version through the instance
			// they passed in.
			this.Version = (Version)version.Clone();
		}

		/// <summary>Initialises a new instance of the <see cref="VersionAttribute"/> class.</summary>
		/// <param name="major">The major version number.</param>
		/// <param name="minor">The minor version number.</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="major"/> or <paramref name="minor"/> is smaller than 0.</exception>
		public VersionAttribute(int major, int minor)
		{
			// Build and revision stay undefined here, so Build and Revision read as -1 and "3.2"
			// stays distinct from "3.2.0".
			this.Version = new Version(major, minor);
		}

		/// <summary>Initialises a new instance of the <see cref="VersionAttribute"/> class.</summary>
		/// <param name="major">The major version number.</param>
		/// <param name="minor">The minor version number.</param>
		/// <param name="build">The build number.</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="major"/>, <paramref name="minor"/> or <paramref name="build"/> is smaller than 0.</exception>
		public VersionAttribute(int major, int minor, int build)
		{
			// Revision stays undefined and reads as -1; a negative number throws
			// ArgumentOutOfRangeException from Version.
			this.Version = new Version(major, minor, build);
		}

		/// <summary>Initialises a new instance of the <see cref="VersionAttribute"/> class.</summary>
		/// <param name="major">The major version number.</param>
		/// <param name="minor">The minor version number.</param>
		/// <param name="build">The build number.</param>
		/// <param name="revision">The revision number.</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="major"/>, <paramref name="minor"/>, <paramref name="build"/> or <paramref name="revision"/> is smaller than 0.</exception>
		public VersionAttribute(int major, int minor, int build, int revision)
		{
			// All four parts are set, so none reads as -1.
			this.Version = new Version(major, minor, build, revision);
		}

		/// <summary>Gets the version.</summary>
		/// <value>A <see cref="Version"/> instance.</value>
		public Version Version
		{
			get;
			// The setter is private; every constructor sets the value once and it never changes
			// afterwards.
			private set;
		}
	}
}
