using System;
using Nomad.Commons;

namespace Nomad.FileSystem.Virtual.Filter
{
	/// <summary>
	/// Matches only on the item name. Both IsMatch overloads go through MatchName, so virtual items
	/// and FileSystemInfo objects follow the same pattern rules.
	/// </summary>
	[Serializable]
	public class VirtualItemNameFilter : NameFilter, IVirtualItemFilter, IEquatable<IVirtualItemFilter>, IFileSystemInfoFilter
	{
		public VirtualItemNameFilter() { }
		public VirtualItemNameFilter(String Pattern) :
			base(Pattern) { }
		public VirtualItemNameFilter(NamePatternComparision Comparision, String Pattern) :
			base(Comparision, Pattern) { }
		public VirtualItemNameFilter(NamePatternCondition Condition, String Pattern) :
			base(Condition, Pattern) { }
		public VirtualItemNameFilter(NamePatternCondition Condition, NamePatternComparision Comparision, String Pattern) :
			base(Condition, Comparision, Pattern) { }

		/// <summary>
		/// Determines whether the filter is equal to the given other filter.
		/// </summary>
		/// <param name="other">The other filter to compare to.</param>
		/// <returns><b>True</b> if the two filers are equal, <b>False</b> otherwise.</returns>
		public Boolean Equals(IVirtualItemFilter other)
		{
			// The type must be exactly VirtualItemNameFilter. A subclass with the same pattern
			// never counts as equal.
			return (other != null) && (other.GetType() == typeof(VirtualItemNameFilter)) && EqualTo(other);
		}

		/// <summary>
		/// True when the <see cref="IVirtualItem.Name"/> of the item matches the pattern of the
		/// name filter, False otherwise.
		/// </summary>
		/// <param name="item">The <see cref="IVirtualItem"/> to comare to the filter.</param>
		/// <returns>True when the item matches the filter, False otherwise.</returns>
		public Boolean IsMatch(IVirtualItem item)
		{
			// A null item throws instead of counting as a non-match.
			if (item == null)
				throw new ArgumentNullException("item");
			return MatchName(item.Name);
		}

		public Boolean IsMatch(System.IO.FileSystemInfo item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			// FileSystemInfo.Name has no folder part, so the pattern is tested against the bare
			// file or directory name.
			return MatchName(item.Name);

		}
	}
}
