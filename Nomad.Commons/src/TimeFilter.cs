using System;

namespace Nomad.Commons
{
	/// <summary>Compares a time of day with <see cref="FromTime"/> (and <see cref="ToTime"/>).</summary>
	[Serializable]
	public class TimeFilter
	{
		public TimeComparision Comparision;
		public TimeSpan FromTime;
		public TimeSpan ToTime;

		public TimeFilter() { }
		public TimeFilter(TimeComparision comparision, TimeSpan time) : this(comparision, time, time) { }

		public TimeFilter(TimeComparision comparision, TimeSpan fromTime, TimeSpan toTime)
		{
			Comparision = comparision;
			FromTime = fromTime;
			ToTime = toTime;
		}

		/// <summary>True when <paramref name="obj"/> is a time filter with the same comparision and times.</summary>
		public virtual bool EqualTo(object obj)
		{
			TimeFilter other = obj as TimeFilter;
			return other != null && other.Comparision == Comparision && other.FromTime == FromTime && other.ToTime == ToTime;
		}

		protected bool MatchTime(TimeSpan time)
		{
			switch (Comparision)
			{
				// At matches the whole minute of FromTime.
				case TimeComparision.At: return time >= FromTime && time < FromTime.Add(TimeSpan.FromMinutes(1));
				case TimeComparision.Before: return time < FromTime;
				case TimeComparision.After: return time > FromTime;
				case TimeComparision.Between: return time >= FromTime && time <= ToTime;
				case TimeComparision.NotBetween: return time < FromTime || time > ToTime;
				case TimeComparision.HoursOf1: return (time - FromTime).Duration() <= TimeSpan.FromHours(1);
				case TimeComparision.HoursOf6: return (time - FromTime).Duration() <= TimeSpan.FromHours(6);
				default: return true;
			}
		}
	}
}
