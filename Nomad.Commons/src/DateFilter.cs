/*
 * Decides whether a date passes a filter. The fixed comparisons look only at the calendar day
 * against FromDate and ToDate, while NotOlderThan counts back from today in days, weeks, months or
 * years. The fields are public and MatchDate reads them on each call, so a change to them applies
 * at once.
 */
using System;

namespace Nomad.Commons
{
	/// <summary>Compares the day of a date with <see cref="FromDate"/> (and <see cref="ToDate"/>), or with today minus <see cref="NotOlderThan"/> units.</summary>
	[Serializable]
	public class DateFilter
	{
		public DateComparision Comparision;
		public DateTime FromDate;
		public DateTime ToDate;
		public int NotOlderThan;
		public DateUnit Measure;

		public DateFilter() { }
		/// <summary>
		/// One date fills both bounds, so Between and NotBetween then test that single day.
		/// </summary>
		public DateFilter(DateComparision Comparision, DateTime Date) : this(Comparision, Date, Date) { }

		public DateFilter(DateComparision Comparision, DateTime FromDate, DateTime ToDate)
		{
			this.Comparision = Comparision;
			this.FromDate = FromDate;
			this.ToDate = ToDate;
		}

		public DateFilter(int NotOlderThan, DateUnit Measure)
		{
			Comparision = DateComparision.NotOlderThan;
			this.NotOlderThan = NotOlderThan;
			this.Measure = Measure;
		}

		/// <summary>True when <paramref name="obj"/> is a date filter with the same comparision and values.</summary>
		public virtual bool EqualTo(object obj)
		{
			DateFilter other = obj as DateFilter;
			return other != null && other.Comparision == Comparision && other.FromDate == FromDate && other.ToDate == ToDate &&
				other.NotOlderThan == NotOlderThan && other.Measure == Measure;
		}

		protected bool MatchDate(DateTime value)
		{
			// The time of day is dropped on both sides, so On matches any moment of that day and
			// Between includes both end days.
			DateTime day = value.Date;
			switch (Comparision)
			{
				case DateComparision.On: return day == FromDate.Date;
				case DateComparision.Before: return day < FromDate.Date;
				case DateComparision.After: return day > FromDate.Date;
				case DateComparision.Between: return day >= FromDate.Date && day <= ToDate.Date;
				case DateComparision.NotBetween: return day < FromDate.Date || day > ToDate.Date;
				case DateComparision.NotOlderThan:
					DateTime today = DateTime.Today;
					switch (Measure)
					{
						// Example: NotOlderThan 2 sets the limit 14 days before today, and a date
						// on that limit day still matches because the test is >=.
						case DateUnit.Week: return day >= today.AddDays(-7 * NotOlderThan);
						case DateUnit.Month: return day >= today.AddMonths(-NotOlderThan);
						case DateUnit.Year: return day >= today.AddYears(-NotOlderThan);
						default: return day >= today.AddDays(-NotOlderThan);
					}
				// A Comparision value outside the known cases lets every date through.
				default: return true;
			}
		}
	}
}
