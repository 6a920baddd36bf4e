/*
 * Comparers for sorting virtual items. VirtualItemComparer forwards its constructors to
 * VirtualComparer and exposes lazily created shared instances by name and by extension, with
 * by-extension serving as the default. CustomOrderItemComparer puts items whose names appear in a
 * given list ahead of unlisted ones, in list order, and leaves ties and pairs of unlisted items to
 * the inherited comparison. The name lookup ignores case, and the list can be read back or
 * replaced through NamesCustomOrder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Nomad.Commons;
using Nomad.Commons.Collections;
using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
	[Serializable]
	[TypeConverter(typeof (VirtualItemComparerConverter))]
	public class VirtualItemComparer : VirtualComparer<IVirtualItem>
	{
		private static VirtualItemComparer _ByName;
		private static VirtualItemComparer _ByExtension;

		protected
		VirtualItemComparer(VirtualComparer<IVirtualItem> comparer) : base(comparer)
		{
		}

		/// <summary>
		/// Initializes a new instance comparing two <see cref="IVirtualItem"/> by the property with the specified id.
		/// </summary>
		public
		VirtualItemComparer(VirtualComparer<IVirtualItem> comparer, Int32 propertyId)
			: base(comparer, propertyId)
		{
		}

		public
		VirtualItemComparer(VirtualComparer<IVirtualItem> comparer, ListSortDirection direction)
			: base(comparer, direction)
		{
		}

		public
		VirtualItemComparer(VirtualComparer<IVirtualItem> comparer, NameComparison comparison)
			: base(comparer, comparison)
		{
		}

		public
		VirtualItemComparer(Int32 propertyId)
			: base(propertyId)
		{
		}

		public
		VirtualItemComparer(Int32 propertyId, ListSortDirection direction)
			: base(propertyId, direction)
		{
		}

		public
		VirtualItemComparer(Int32 propertyId, ListSortDirection direction, NameComparison comparison)
			: base(propertyId, direction, comparison)
		{
		}

		public static
		VirtualItemComparer ByName
		{
			// The ?? assignment caches the first instance, so later reads return the same object.
			get { return _ByName ?? (_ByName = new VirtualItemComparer(VirtualProperty.Name)); }
		}

		public static
		VirtualItemComparer ByExtension
		{
			get { return _ByExtension ?? (_ByExtension = new VirtualItemComparer(VirtualProperty.Extension)); }
		}

		public static
		VirtualItemComparer Default
		{
			// Default is the by-extension comparer, not the by-name one.
			get { return ByExtension; }
		}
	}

	public
	class CustomOrderItemComparer : VirtualItemComparer
	{
		private Dictionary<String, Int32> NameOrderMap;

		public
		CustomOrderItemComparer(VirtualComparer<IVirtualItem> comparer, IEnumerable<String> order)
			: base(comparer)
		{
			// A null order leaves NameOrderMap null, and Compare then uses only the base ordering.
			if (order != null)
				CreateNameOrderMap(order);
		}

		private
		void CreateNameOrderMap(IEnumerable<String> order)
		{
			// Because keys ignore case, names differing only in case count as duplicates, and Add
			// throws ArgumentException on any duplicate.
			NameOrderMap = new Dictionary<String, Int32>(StringComparer.OrdinalIgnoreCase);

			int i = 0;
			// Positions are numbered from 0 in enumeration order, so the indices run 0..Count-1
			// without gaps.
			foreach (string name in order)
				NameOrderMap.Add(name, i++);
		}

		public
		override Boolean Equals(Object obj)
		{
			CustomOrderItemComparer y = obj as CustomOrderItemComparer;

			return y != null &&
				y.ComparePropertyId == ComparePropertyId &&
				y.SortDirection == SortDirection &&
				y.NameComparison == NameComparison &&
				StructuralComparisons.StructuralEqualityComparer.Equals(y.NameOrderMap, NameOrderMap);
		}

		public
		override Int32 GetHashCode()
		{
			if (NameOrderMap == null)
				return base.GetHashCode();
			else
				return base.GetHashCode() ^ StructuralComparisons.StructuralEqualityComparer.GetHashCode(NameOrderMap);
		}

		public
		override Int32 Compare(IVirtualItem x, IVirtualItem y)
		{
			int rc = 0;

			if (NameOrderMap != null)
			{
				int xi, yi;
				bool xp = NameOrderMap.TryGetValue(x.Name, out xi);
				bool yp = NameOrderMap.TryGetValue(y.Name, out yi);

				// With order {"b","a"}, b maps to 0 and a to 1, so Compare(a, b) gives 1 and a
				// sorts after b. A listed item gives -1 against an unlisted one, so listed items
				// come first.
				if (xp && yp)
					// sorted for sure
					rc = xi - yi;
				else if (xp)
					rc = -1;
				else if (yp)
					rc = 1;
				//else let the base Compare do the ordering

				if (SortDirection == ListSortDirection.Descending)
					rc = -rc;
			}

			// rc stays 0 when both names are unlisted or map to the same index, and the base
			// comparison then decides.
			return rc == 0 ? base.Compare(x, y) : rc;
		}

		public string[] NamesCustomOrder
		{
			get
			{
				if (NameOrderMap == null)
					return null;

				// The contiguous 0..Count-1 indices mean every slot is filled, giving back the
				// names in their original order.
				String[] array = new String[NameOrderMap.Count];
				foreach(var kvPair in NameOrderMap)
					array[kvPair.Value] = kvPair.Key;
				return array;
			}
			set
			{
				// Assigning null turns custom ordering off, while any other value replaces the
				// whole map.
				if (value == null)
					NameOrderMap = null;
				else
					CreateNameOrderMap(value);
			}
		}
	}
}
