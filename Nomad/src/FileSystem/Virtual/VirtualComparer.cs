/*
 * Orders items in three steps: an optional folders-first split, then one property read through the
 * item's indexer, then the name as a tie-breaker. For descending order the whole result is
 * negated. The settings are fixed at construction, and each copying constructor makes a new
 * comparer with one setting changed. Equals and GetHashCode cover the type and all three settings,
 * so equal comparers sort alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Nomad.FileSystem.Property;

namespace Nomad.FileSystem.Virtual
{
	/// <summary>
	/// Compares items by one property, then by name (see <see cref="NameComparison"/>); Descending reverses both,
	/// while FoldersFirst keeps folders ahead in either direction.
	/// </summary>
	[Serializable]
	public class VirtualComparer<T> : IComparer<T> where T : class, ISimpleItem
	{
		private readonly int _ComparePropertyId;
		private readonly ListSortDirection _SortDirection;
		private readonly NameComparison _NameComparison;

		protected VirtualComparer(VirtualComparer<T> comparer)
			: this(comparer._ComparePropertyId, comparer._SortDirection, comparer._NameComparison) { }
		public VirtualComparer(VirtualComparer<T> comparer, int propertyId)
			: this(propertyId, comparer._SortDirection, comparer._NameComparison) { }
		public VirtualComparer(VirtualComparer<T> comparer, ListSortDirection direction)
			: this(comparer._ComparePropertyId, direction, comparer._NameComparison) { }
		public VirtualComparer(VirtualComparer<T> comparer, NameComparison comparison)
			: this(comparer._ComparePropertyId, comparer._SortDirection, comparison) { }
		public VirtualComparer(int propertyId) : this(propertyId, ListSortDirection.Ascending, NameComparison.Default) { }
		public VirtualComparer(int propertyId, ListSortDirection direction) : this(propertyId, direction, NameComparison.Default) { }

		public VirtualComparer(int propertyId, ListSortDirection direction, NameComparison comparison)
		{
			_ComparePropertyId = propertyId;
			_SortDirection = direction;
			_NameComparison = comparison;
		}

		public int ComparePropertyId { get { return _ComparePropertyId; } }
		public ListSortDirection SortDirection { get { return _SortDirection; } }
		public NameComparison NameComparison { get { return _NameComparison; } }

		public virtual int Compare(T x, T y)
		{
			if ((_NameComparison & NameComparison.FoldersFirst) != 0)
			{
				bool xf = x is IVirtualFolder, yf = y is IVirtualFolder;
				// The folder test returns before the direction is applied, so folders stay first
				// even when the sort is descending.
				if (xf != yf)
					return xf ? -1 : 1;
			}
			int rc = 0;
			if (_ComparePropertyId != VirtualProperty.Name)
			{
				object a = x[_ComparePropertyId], b = y[_ComparePropertyId];
				// Strings compare by culture, ignoring case. Other values use Comparer.Default,
				// which needs both values to be of one comparable type, such as long sizes or
				// DateTime times. A null value counts as less than any value.
				rc = a is string ? String.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase) : Comparer.Default.Compare(a, b);
			}
			if (rc == 0)
				rc = CompareNames(x.Name, y.Name);
			return _SortDirection == ListSortDirection.Descending ? -rc : rc;
		}

		private int CompareNames(string x, string y)
		{
			if ((_NameComparison & NameComparison.Natural) != 0)
				return CompareNatural(x, y);
			if ((_NameComparison & NameComparison.Alphabet) != 0)
			{
				// With Alphabet, both kinds of separator are dropped, so "a\b" against "ab"
				// compares equal here.
				x = x.Replace(Path.DirectorySeparatorChar.ToString(), "").Replace(Path.AltDirectorySeparatorChar.ToString(), "");
				y = y.Replace(Path.DirectorySeparatorChar.ToString(), "").Replace(Path.AltDirectorySeparatorChar.ToString(), "");
			}
			return String.Compare(x, y, StringComparison.CurrentCulture);
		}

		/// <summary>
		/// Compares runs of digits by their number and all other characters one by one, ignoring case.
		/// </summary>
		private static int CompareNatural(string x, string y)
		{
			int i = 0, j = 0;
			while (i < x.Length && j < y.Length)
			{
				int rc;
				// A digit run on both sides is compared as a number. Leading zeros are removed,
				// then the longer run is larger and runs of equal length compare digit by digit.
				// So "file9" sorts before "file10", and "007" equals "7".
				if (IsDigit(x[i]) && IsDigit(y[j]))
				{
					int si = i, sj = j;
					while (i < x.Length && IsDigit(x[i])) i++;
					while (j < y.Length && IsDigit(y[j])) j++;
					string a = x.Substring(si, i - si).TrimStart('0'), b = y.Substring(sj, j - sj).TrimStart('0');
					rc = a.Length != b.Length ? a.Length - b.Length : String.CompareOrdinal(a, b);
				}
				else
					rc = String.Compare(x, i++, y, j++, 1, StringComparison.CurrentCultureIgnoreCase);
				if (rc != 0)
					return rc;
			}
			// When one name runs out first, the shorter sorts first: "ab" against "abc" gives 0 -
			// 1 = -1.
			return (x.Length - i) - (y.Length - j);
		}

		private static bool IsDigit(char c)
		{
			return c >= '0' && c <= '9';
		}

		public override bool Equals(object obj)
		{
			VirtualComparer<T> other = obj as VirtualComparer<T>;
			return other != null && other.GetType() == GetType() && other._ComparePropertyId == _ComparePropertyId &&
				other._SortDirection == _SortDirection && other._NameComparison == _NameComparison;
		}

		public override int GetHashCode()
		{
			// The shifts place the direction and the name comparison above the property id, so
			// comparers that differ only in direction hash apart.
			return _ComparePropertyId ^ ((int)_SortDirection << 8) ^ ((int)_NameComparison << 16);
		}
	}
}
