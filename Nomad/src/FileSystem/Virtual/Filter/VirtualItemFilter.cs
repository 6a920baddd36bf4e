/*
 * Date and time-of-day filters that test either a virtual item or a FileSystemInfo against one of
 * three timestamps, chosen by a public field, and leave the actual comparison to the inherited
 * MatchDate or MatchTime. The date filter passes the whole DateTime, while the time filter passes
 * only its TimeOfDay, so it ignores the day. Virtual items are read through the property indexer
 * and cast to DateTime?, and an item without that timestamp never matches. Two filters are equal
 * only if they have the same concrete type, equal base criteria and the same chosen timestamp.
 */
using System;
using System.ComponentModel;
using System.IO;
using Nomad.Commons;
using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual.Filter
{
	#region VirtualItemDateFilter
	[Serializable]
	public class VirtualItemDateFilter : DateFilter, IVirtualItemFilter, IEquatable<IVirtualItemFilter>, IFileSystemInfoFilter
	{
		/// <summary>
		/// Which <see cref="DateTime"/> the filter uses in <see cref="IVirtualItem"/>.
		/// </summary>
		[DefaultValue(typeof (ItemDateTimePart), "LastWriteTime")] 
		public ItemDateTimePart DatePart = ItemDateTimePart.LastWriteTime;

		public VirtualItemDateFilter()
		{
		}

		public VirtualItemDateFilter(DateComparision Comparision, DateTime Date)
			: base(Comparision, Date)
		{
		}

		public VirtualItemDateFilter(DateComparision Comparision, DateTime FromDate, DateTime ToDate)
			: base(Comparision, FromDate, ToDate)
		{
		}

		public VirtualItemDateFilter(int NotOlderThan, DateUnit Measure)
			: base(NotOlderThan, Measure)
		{
		}

		public override bool EqualTo(object obj)
		{
			VirtualItemDateFilter other = obj as VirtualItemDateFilter;
			// The as-cast makes any filter of another type unequal, including a time filter with
			// the same timestamp choice.
			return other != null && base.EqualTo(obj) && other.DatePart == DatePart;
		}

		#region IEquatable<IVirtualItemFilter> Members
		public bool Equals(IVirtualItemFilter other)
		{
			// Routes through EqualTo, so a null or non-date filter compares unequal instead of
			// throwing.
			return EqualTo(other);
		}
		#endregion

		#region IVirtualItemFilter Members
		/// <summary>
		/// Reads the timestamp through the item's property indexer.
		/// </summary>
		public bool IsMatch(IVirtualItem item)
		{
			if (item == null) throw new ArgumentNullException("item");

			DateTime? itemDateTime;
			// DatePart is a public field, so it can hold any enum value; values outside the three
			// handled ones throw InvalidEnumArgumentException instead of falling back to a
			// default.
			switch (DatePart)
			{
				case ItemDateTimePart.CreationTime:
					itemDateTime = (DateTime?)item[VirtualProperty.CreationTime];
					break;

				case ItemDateTimePart.LastAccessTime:
					itemDateTime = (DateTime?)item[VirtualProperty.LastAccessTime];
					break;

				case ItemDateTimePart.LastWriteTime:
					itemDateTime = (DateTime?)item[VirtualProperty.LastWriteTime];
					break;

				default:
					throw new InvalidEnumArgumentException();
			}

			// A null from the indexer, meaning the item has no such timestamp, gives false rather
			// than an exception.
			return itemDateTime != null ? MatchDate(itemDateTime.Value) : false;
		}
		#endregion

		#region IFileSystemInfoFilter Members
		public bool IsMatch(FileSystemInfo item)
		{
			if (item == null) throw new ArgumentNullException("item");

			// FileSystemInfo exposes all three times directly, so unlike the virtual-item overload
			// there is no missing-value case here.
			switch (DatePart)
			{
				case ItemDateTimePart.CreationTime:
					return MatchDate(item.CreationTime);

				case ItemDateTimePart.LastAccessTime:
					return MatchDate(item.LastAccessTime);

				case ItemDateTimePart.LastWriteTime:
					return MatchDate(item.LastWriteTime);

				default:
					throw new InvalidEnumArgumentException();
			}
		}
		#endregion
	}
	#endregion

	#region VirtualItemTimeFilter
	/// <summary>
	/// Same structure as the date filter, but matching by time of day through TimePart and
	/// MatchTime.
	/// </summary>
	[Serializable]
	public class VirtualItemTimeFilter : TimeFilter, IVirtualItemFilter, IEquatable<IVirtualItemFilter>, IFileSystemInfoFilter
	{
		/// <summary>
		/// Which <see cref="DateTime"/> the filter uses in <see cref="IVirtualItem"/>.
		/// </summary>
		[DefaultValue(typeof (ItemDateTimePart), "LastWriteTime")] 
		public ItemDateTimePart TimePart = ItemDateTimePart.LastWriteTime;

		public VirtualItemTimeFilter()
		{
		}

		public VirtualItemTimeFilter(TimeComparision comparision, TimeSpan time)
			: base(comparision, time)
		{
		}

		public VirtualItemTimeFilter(TimeComparision comparision, TimeSpan fromTime, TimeSpan toTime)
			: base(comparision, fromTime, toTime)
		{
		}

		public override bool EqualTo(object obj)
		{
			VirtualItemTimeFilter other = obj as VirtualItemTimeFilter;
			return other != null && base.EqualTo(obj) && other.TimePart == TimePart;
		}

		#region IEquatable<IVirtualItemFilter> Members
		public bool Equals(IVirtualItemFilter other)
		{
			return EqualTo(other);
		}
		#endregion

		#region IVirtualItemFilter Members

		public bool IsMatch(IVirtualItem item)
		{
			if (item == null) throw new ArgumentNullException("item");

			DateTime? itemDateTime;
			switch (TimePart)
			{
				case ItemDateTimePart.CreationTime:
					itemDateTime = (DateTime?)item[VirtualProperty.CreationTime];
					break;

				case ItemDateTimePart.LastAccessTime:
					itemDateTime = (DateTime?)item[VirtualProperty.LastAccessTime];
					break;

				case ItemDateTimePart.LastWriteTime:
					itemDateTime = (DateTime?)item[VirtualProperty.LastWriteTime];
					break;

				default:
					throw new InvalidEnumArgumentException();
			}

			// Only the clock part reaches MatchTime; a write at 14:30 on any day gives 14:30:00,
			// so items from different days can match the same range.
			return itemDateTime != null ? MatchTime(itemDateTime.Value.TimeOfDay) : false;
		}
		#endregion

		#region IFileSystemInfoFilter Members
		public bool IsMatch(FileSystemInfo item)
		{
			if (item == null) throw new ArgumentNullException("item");

			switch (TimePart)
			{
				case ItemDateTimePart.CreationTime:
					// TimeOfDay is taken here too, so both overloads compare the same kind of
					// value.
					return MatchTime(item.CreationTime.TimeOfDay);

				case ItemDateTimePart.LastAccessTime:
					return MatchTime(item.LastAccessTime.TimeOfDay);

				case ItemDateTimePart.LastWriteTime:
					return MatchTime(item.LastWriteTime.TimeOfDay);

				default:
					throw new InvalidEnumArgumentException();
			}
		}
		#endregion
	}
	#endregion
}
