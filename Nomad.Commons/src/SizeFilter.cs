using System;

namespace Nomad.Commons
{
	/// <summary>Compares a size in bytes with <see cref="FromSize"/> (and <see cref="ToSize"/>), both given in <see cref="Unit"/>.</summary>
	[Serializable]
	public class SizeFilter
	{
		public SizeComparision Comparision;
		public long FromSize;
		public long ToSize;
		public SizeUnit Unit;

		public SizeFilter() { }
		public SizeFilter(SizeComparision comparision, long size) : this(comparision, size, 0, SizeUnit.Byte) { }
		public SizeFilter(SizeComparision comparision, long fromSize, long toSize) : this(comparision, fromSize, toSize, SizeUnit.Byte) { }

		public SizeFilter(SizeComparision comparision, long fromSize, long toSize, SizeUnit unit)
		{
			Comparision = comparision;
			FromSize = fromSize;
			ToSize = toSize;
			Unit = unit;
		}

		/// <summary>True when <paramref name="obj"/> is a size filter with the same comparision, sizes and unit.</summary>
		public bool EqualTo(object obj)
		{
			SizeFilter other = obj as SizeFilter;
			return other != null && other.Comparision == Comparision && other.FromSize == FromSize && other.ToSize == ToSize && other.Unit == Unit;
		}

		protected bool MatchValue(long value)
		{
			long multiplier = Unit == SizeUnit.MegaByte ? 1048576 : Unit == SizeUnit.KiloByte ? 1024 : 1;
			long from = FromSize * multiplier;
			long to = ToSize * multiplier;
			switch (Comparision)
			{
				case SizeComparision.Equals: return value == from;
				case SizeComparision.Smaller: return value < from;
				case SizeComparision.Larger: return value > from;
				case SizeComparision.Between: return value >= from && value <= to;
				case SizeComparision.NotBetween: return value < from || value > to;
				// The size lies within 25% (50%) of FromSize on either side.
				case SizeComparision.PercentOf25: return Math.Abs(value - from) * 4 <= from;
				case SizeComparision.PercentOf50: return Math.Abs(value - from) * 2 <= from;
				default: return true;
			}
		}
	}
}
