/*
 * Adapts the shared AttributeFilter to both virtual items and FileSystemInfo objects, passing
 * their Attributes to MatchAttributes.
 */
using System;
using System.IO;
using Nomad.Commons;

namespace Nomad.FileSystem.Virtual.Filter
{
	[Serializable]
	public class VirtualItemAttributeFilter : AttributeFilter, IVirtualItemFilter, IEquatable<IVirtualItemFilter>, IFileSystemInfoFilter
	{
		public VirtualItemAttributeFilter() { }
		/// <summary>
		/// The masks are handed to the base AttributeFilter, which decides the match.
		/// </summary>
		public VirtualItemAttributeFilter(FileAttributes Include) : base(Include) { }
		public VirtualItemAttributeFilter(FileAttributes Include, FileAttributes Exclude) : base(Include, Exclude) { }

		public Boolean Equals(IVirtualItemFilter other) { return EqualTo(other); }

		/// <summary>
		/// Both IsMatch overloads reject null with ArgumentNullException, and otherwise answer only
		/// from the item's attribute flags.
		/// </summary>
		public Boolean IsMatch(IVirtualItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			return MatchAttributes(item.Attributes);
		}

		public Boolean IsMatch(FileSystemInfo item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			return MatchAttributes(item.Attributes);
		}
	}
}
