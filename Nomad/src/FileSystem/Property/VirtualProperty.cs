using System.Collections;

namespace Nomad.FileSystem.Property
{
	/// <summary>
	/// The ids of the item properties read by number.
	/// </summary>
	public static class VirtualProperty
	{
		public const int Name = 0;
		public const int Extension = 1;
		public const int Size = 3;
		public const int Attributes = 6;
		public const int CreationTime = 7;
		public const int LastWriteTime = 8;
		public const int LastAccessTime = 9;
		public const int Md5Hash = 31;
		/// <summary>One more than the highest id.</summary>
		public const int Count = 32;

		/// <summary>
		/// The set of every property id.
		/// </summary>
		public static readonly VirtualPropertySet All = new VirtualPropertySet(new BitArray(Count, true));
	}

	/// <summary>
	/// A set of property ids.
	/// </summary>
	public sealed class VirtualPropertySet
	{
		private readonly BitArray Ids;

		public VirtualPropertySet(BitArray ids)
		{
			Ids = ids;
		}
	}

	/// <summary>
	/// Tells whether an item has a value for a property.
	/// </summary>
	public enum PropertyAvailability
	{
		None = 0,
		Normal = 1,
		/// <summary>Same as <see cref="Normal"/>.</summary>
		Available = Normal,
	}

	/// <summary>
	/// A sample text a property converter gives for measuring a column's width.
	/// </summary>
	public class PropertyMeasure
	{
		public readonly string Sample;

		public PropertyMeasure(string sample)
		{
			Sample = sample;
		}
	}

	/// <summary>
	/// How <see cref="SizeTypeConverter"/> shows sizes.
	/// </summary>
	public enum SizeFormat
	{
		/// <summary>Plain bytes, grouped by thousands.</summary>
		Bytes,
		/// <summary>Kilobytes from one kilobyte up.</summary>
		Kilobytes,
		/// <summary>Kilobytes, megabytes or gigabytes, whichever fits.</summary>
		Dynamic,
	}
}
