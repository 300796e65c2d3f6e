using System;
using System.Collections.Generic;

namespace DevExpress.XtraScheduler.Native {
	/// <summary>
	/// Computes the occurrences of a recurrence rule: daily (every n days, or on the given week
	/// days), weekly (the given days every n weeks), monthly and yearly (a day number, or the
	/// first..fourth or last of the given days), ended by nothing, a count or an end date.
	/// </summary>
	public class OccurrenceCalculator {
		static readonly DateTime Limit = new DateTime(9000, 1, 1);
		RecurrenceInfo info;
		protected OccurrenceCalculator(RecurrenceInfo info) {
			this.info = info;
		}
		public static OccurrenceCalculator CreateInstance(RecurrenceInfo info) {
			return new OccurrenceCalculator(info);
		}
		/// <summary>
		/// The start of the occurrence at the index by the rule alone, whatever the range.
		/// </summary>
		public DateTime CalcOccurrenceStartTime(int index) {
			int i = 0;
			foreach (DateTime date in GetDates())
				if (i++ == index)
					return date + info.Start.TimeOfDay;
			throw new ArgumentOutOfRangeException("index");
		}
		/// <summary>
		/// The index of the occurrence on the date's day or running at that time; -1 if none.
		/// </summary>
		public int FindOccurrenceIndex(DateTime date, Appointment pattern) {
			int index = 0;
			foreach (DateTime start in GetOccurrenceStarts()) {
				if (start.Date == date.Date || (date >= start && date < start + pattern.Duration))
					return index;
				if (start > date)
					break;
				index++;
			}
			return -1;
		}
		/// <summary>
		/// The occurrence starts in order, up to the end of the range.
		/// </summary>
		public IEnumerable<DateTime> GetOccurrenceStarts() {
			int count = 0;
			foreach (DateTime date in GetDates()) {
				if (info.Range == RecurrenceRange.OccurrenceCount && count >= info.OccurrenceCount)
					yield break;
				if (info.Range == RecurrenceRange.EndByDate && date > info.End.Date)
					yield break;
				count++;
				yield return date + info.Start.TimeOfDay;
			}
		}
		IEnumerable<DateTime> GetDates() {
			DateTime first = info.Start.Date;
			int period = Math.Max(1, info.Periodicity);
			WeekDays days = info.WeekDays;
			bool everyDay = days == WeekDays.EveryDay;
			if (days == 0 && (info.Type != RecurrenceType.Monthly && info.Type != RecurrenceType.Yearly || info.WeekOfMonth != WeekOfMonth.None))
				yield break;
			switch (info.Type) {
				case RecurrenceType.Daily:
					for (DateTime date = first; date < Limit; date = date.AddDays(everyDay ? period : 1))
						if (everyDay || HasDay(days, date))
							yield return date;
					break;
				case RecurrenceType.Weekly:
					for (DateTime week = first.AddDays(-(int)first.DayOfWeek); week < Limit; week = week.AddDays(7 * period))
						for (int i = 0; i < 7; i++) {
							DateTime date = week.AddDays(i);
							if (date >= first && HasDay(days, date))
								yield return date;
						}
					break;
				case RecurrenceType.Monthly:
				case RecurrenceType.Yearly:
					bool yearly = info.Type == RecurrenceType.Yearly;
					if (yearly && (info.Month < 1 || info.Month > 12))
						yield break;
					for (DateTime month = new DateTime(first.Year, yearly ? info.Month : first.Month, 1); month < Limit; month = yearly ? month.AddYears(period) : month.AddMonths(period)) {
						DateTime? date = GetDayInMonth(month);
						if (date.HasValue && date.Value >= first)
							yield return date.Value;
					}
					break;
			}
		}
		DateTime? GetDayInMonth(DateTime month) {
			int dayCount = DateTime.DaysInMonth(month.Year, month.Month);
			if (info.WeekOfMonth == WeekOfMonth.None)
				return info.DayNumber < 1 ? (DateTime?)null : month.AddDays(Math.Min(info.DayNumber, dayCount) - 1);
			DateTime? found = null;
			int number = 0;
			for (int i = 0; i < dayCount; i++) {
				DateTime date = month.AddDays(i);
				if (!HasDay(info.WeekDays, date))
					continue;
				found = date;
				if (info.WeekOfMonth != WeekOfMonth.Last && ++number == (int)info.WeekOfMonth)
					return date;
			}
			return info.WeekOfMonth == WeekOfMonth.Last ? found : null;
		}
		static bool HasDay(WeekDays days, DateTime date) {
			return (days & (WeekDays)(1 << (int)date.DayOfWeek)) != 0;
		}
	}
	public static class DateTimeHelper {
		/// <summary>
		/// How many whole times the divider goes into the value.
		/// </summary>
		public static int Divide(TimeSpan value, TimeSpan divider) {
			return (int)(value.Ticks / divider.Ticks);
		}
		/// <summary>
		/// The span as a time of day on the first day of the calendar.
		/// </summary>
		public static DateTime ToDateTime(TimeSpan span) {
			return new DateTime(span.Ticks);
		}
	}
}
