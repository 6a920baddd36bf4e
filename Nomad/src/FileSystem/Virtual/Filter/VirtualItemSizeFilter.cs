/*
 * Applies the shared SizeFilter rules to virtual items and FileSystemInfo objects. It reads the
 * size from the virtual Size property or from FileInfo.Length and passes it to MatchValue, which
 * applies the comparison, bounds and unit given to the constructors.
 */
using System;

using Nomad.Commons;
using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual.Filter
{
	[Serializable]
	public class VirtualItemSizeFilter : SizeFilter, IVirtualItemFilter, IEquatable<IVirtualItemFilter>, IFileSystemInfoFilter
	{
		public VirtualItemSizeFilter() { }
		public VirtualItemSizeFilter(SizeComparision comparision, Int64 size) : base(comparision, size) { }
		public VirtualItemSizeFilter(SizeComparision comparision, Int64 fromSize, Int64 toSize) : base(comparision, fromSize, toSize) { }
		public VirtualItemSizeFilter(SizeComparision comparision, Int64 fromSize, Int64 toSize, SizeUnit unit) : base(comparision, fromSize, toSize, unit) { }

		public Boolean Equals(IVirtualItemFilter other) { return EqualTo(other); }

		public Boolean IsMatch(IVirtualItem item)
		{
			if (item == null)
				throw new ArgumentNullException();
			// The size is read only when its availability is Normal. An item with any other
			// availability never matches.
			if (item.GetPropertyAvailability(VirtualProperty.Size) == PropertyAvailability.Normal)
			{
				object propertyValue = item[VirtualProperty.Size];
				// A null Size value also yields no match. Otherwise Convert widens the value to
				// Int64, so any integer type the item stores can be compared.
				if (propertyValue != null)
					return MatchValue(Convert.ToInt64(propertyValue));
			}
			return false;
		}

		public Boolean IsMatch(System.IO.FileSystemInfo item)
		{
			if (item == null)
				throw new ArgumentNullException();
			// Only FileInfo carries a length, so directories and other FileSystemInfo kinds never
			// match, whatever the comparison.
			System.IO.FileInfo fileinfo = item as System.IO.FileInfo;
			return (fileinfo != null) && MatchValue(fileinfo.Length);
		}

		#region IEquatable<IVirtualItemFilter> Members

		/// <summary>
		/// The explicit interface implementation gives the same answer as the public Equals, since
		/// both go through EqualTo.
		/// </summary>
		bool IEquatable<IVirtualItemFilter>.Equals(IVirtualItemFilter other)
		{
 			 return EqualTo(other);
		}

		#endregion
	}
}
