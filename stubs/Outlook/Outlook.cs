// Stands in for the Outlook interop assembly (Outlook does not run here): one in-memory calendar
// per process that every ApplicationClass sees, with recurring items, occurrences and exceptions.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook {
	public enum OlDefaultFolders { olFolderCalendar = 9 }
	public enum OlItemType { olAppointmentItem = 1 }
	public enum OlBusyStatus { olFree = 0, olTentative = 1, olBusy = 2, olOutOfOffice = 3 }
	public enum OlRecurrenceType { olRecursDaily = 0, olRecursWeekly = 1, olRecursMonthly = 2, olRecursMonthNth = 3, olRecursYearly = 5, olRecursYearNth = 6 }
	[Flags]
	public enum OlDaysOfWeek { olSunday = 1, olMonday = 2, olTuesday = 4, olWednesday = 8, olThursday = 16, olFriday = 32, olSaturday = 64 }

	public interface _Application {
		NameSpace GetNamespace(string type);
		object CreateItem(OlItemType itemType);
	}
	public class ApplicationClass : _Application {
		public NameSpace GetNamespace(string type) {
			if (type != "MAPI")
				throw new ArgumentException("Unknown namespace: " + type);
			return new NameSpace();
		}
		public object CreateItem(OlItemType itemType) {
			// The item type is ignored here and an appointment is always returned; Outlook creates
			// an item of the requested type.
			return new AppointmentItem(null, DateTime.MinValue);
		}
	}
	public class NameSpace {
		internal NameSpace() { }
		public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) {
			// The folder type is ignored here and the one shared calendar is always returned;
			// Outlook returns the default folder of the requested type.
			return new MAPIFolder();
		}
	}
	public class MAPIFolder {
		internal MAPIFolder() { }
		public Items Items { get { return new Items(); } }
	}
	// A live view of the calendar's saved items, indexed from 1.
	public class Items {
		internal static readonly List<AppointmentItem> Calendar = new List<AppointmentItem>();
		internal static int lastEntryId;
		internal Items() { }
		public int Count { get { return Calendar.Count; } }
		public object this[int index] { get { return Calendar[index - 1]; } }
	}

	public class AppointmentItem {
		readonly AppointmentItem series;
		readonly DateTime originalDate;
		string entryId = string.Empty;
		RecurrencePattern pattern;
		internal AppointmentItem(AppointmentItem series, DateTime originalDate) {
			this.series = series;
			this.originalDate = originalDate;
			Subject = Location = Body = string.Empty;
			BusyStatus = OlBusyStatus.olBusy;
			ReminderMinutesBeforeStart = 15;
			if (series != null) {
				Subject = series.Subject;
				Location = series.Location;
				Body = series.Body;
				AllDayEvent = series.AllDayEvent;
				BusyStatus = series.BusyStatus;
				ReminderSet = series.ReminderSet;
				ReminderMinutesBeforeStart = series.ReminderMinutesBeforeStart;
				Start = originalDate;
				End = originalDate.AddMinutes(series.pattern.Duration);
			}
		}
		public DateTime Start { get; set; }
		public DateTime End { get; set; }
		public string Subject { get; set; }
		public string Location { get; set; }
		public string Body { get; set; }
		public bool AllDayEvent { get; set; }
		public bool ReminderSet { get; set; }
		public int ReminderMinutesBeforeStart { get; set; }
		public OlBusyStatus BusyStatus { get; set; }
		// An occurrence carries its series' EntryID.
		public string EntryID { get { return series != null ? series.EntryID : entryId; } }
		public bool IsRecurring { get { return series != null || pattern != null; } }
		internal DateTime OriginalDate { get { return originalDate; } }

		public RecurrencePattern GetRecurrencePattern() {
			if (series != null)
				return series.GetRecurrencePattern();
			if (pattern == null)
				pattern = new RecurrencePattern(this);
			return pattern;
		}
		public void ClearRecurrencePattern() {
			if (series != null)
				throw new InvalidOperationException("An occurrence has no recurrence of its own.");
			pattern = null;
		}
		public void Save() {
			if (series != null)
				series.pattern.Exceptions.Record(this, false);
			else if (!Items.Calendar.Contains(this)) {
				entryId = "0000000" + (++Items.lastEntryId).ToString("X8");
				Items.Calendar.Add(this);
			}
		}
		/// <summary>
		/// Deleting a series only removes it from the in-memory calendar here; Outlook moves a
		/// deleted item to the Deleted Items folder.
		/// </summary>
		public void Delete() {
			if (series != null)
				series.pattern.Exceptions.Record(this, true);
			else
				Items.Calendar.Remove(this);
		}
	}

	public class RecurrencePattern {
		enum EndKind { None, Count, Date }
		readonly AppointmentItem item;
		EndKind endKind = EndKind.None;
		int occurrences;
		DateTime patternEndDate;
		DateTime startTime;
		int duration, interval = 1;
		readonly Exceptions exceptions;
		internal RecurrencePattern(AppointmentItem item) {
			this.item = item;
			this.exceptions = new Exceptions(item);
			DateTime start = item.Start;
			RecurrenceType = OlRecurrenceType.olRecursWeekly;
			PatternStartDate = start.Date;
			DayOfWeekMask = (OlDaysOfWeek)(1 << (int)start.DayOfWeek);
			DayOfMonth = start.Day;
			MonthOfYear = start.Month;
			Instance = Math.Min((start.Day + 6) / 7, 5);
			duration = (int)(item.End - start).TotalMinutes;
			StartTime = start;
		}
		public OlRecurrenceType RecurrenceType { get; set; }
		public int Interval { get { return interval; } set { interval = value; } }
		public OlDaysOfWeek DayOfWeekMask { get; set; }
		public int DayOfMonth { get; set; }
		public int MonthOfYear { get; set; }
		public int Instance { get; set; }
		public DateTime PatternStartDate { get; set; }
		// The pattern's times are times of day, on the calendar's first day.
		public DateTime StartTime {
			get { return startTime; }
			set { startTime = new DateTime(value.TimeOfDay.Ticks); }
		}
		// Setting the end time keeps the whole days the occurrence spans and changes its time of day.
		public DateTime EndTime {
			get { return new DateTime(startTime.AddMinutes(duration).TimeOfDay.Ticks); }
			set {
				int minutes = (int)(value.TimeOfDay - startTime.TimeOfDay).TotalMinutes;
				if (minutes < 0)
					minutes += 1440;
				duration = duration / 1440 * 1440 + minutes;
			}
		}
		public int Duration {
			get { return duration; }
			set { duration = value; }
		}
		public bool NoEndDate {
			get { return endKind == EndKind.None; }
			set { if (value) endKind = EndKind.None; }
		}
		public int Occurrences {
			get { return endKind == EndKind.Count ? occurrences : CountOccurrences(); }
			set { occurrences = value; endKind = EndKind.Count; }
		}
		public DateTime PatternEndDate {
			get {
				if (endKind == EndKind.Date)
					return patternEndDate;
				if (endKind == EndKind.None)
					return new DateTime(4501, 8, 31);
				DateTime last = PatternStartDate;
				foreach (DateTime date in Dates())
					last = date;
				return last;
			}
			set { patternEndDate = value.Date; endKind = EndKind.Date; }
		}
		public Exceptions Exceptions { get { return exceptions; } }

		/// <summary>
		/// A start with no occurrence throws ArgumentException, and a deleted occurrence throws
		/// InvalidOperationException, in this stub; through interop Outlook reports these errors as
		/// a COMException.
		/// </summary>
		public AppointmentItem GetOccurrence(DateTime start) {
			Exception exception = exceptions.Find(start);
			if (exception != null) {
				if (exception.Deleted)
					throw new InvalidOperationException("The occurrence was deleted.");
				return exception.AppointmentItem;
			}
			foreach (DateTime date in Dates()) {
				if (date > start.Date)
					break;
				DateTime occurrenceStart = date + StartTime.TimeOfDay;
				if (occurrenceStart == start || (item.AllDayEvent && date == start))
					return new AppointmentItem(item, occurrenceStart);
			}
			throw new ArgumentException("The series has no occurrence at " + start + ".");
		}
		int CountOccurrences() {
			int count = 0;
			foreach (DateTime date in Dates())
				count++;
			return count;
		}
		// The occurrence dates in order, up to the pattern's end (a no-end pattern runs to the
		// calendar's last date, so callers stop it themselves).
		IEnumerable<DateTime> Dates() {
			int count = 0;
			DateTime last = endKind == EndKind.Date ? patternEndDate : new DateTime(4501, 8, 31);
			for (DateTime date = PatternStartDate.Date; date <= last; date = date.AddDays(1)) {
				if (endKind == EndKind.Count && count >= occurrences)
					yield break;
				if (Matches(date)) {
					count++;
					yield return date;
				}
			}
		}
		bool Matches(DateTime date) {
			DateTime first = PatternStartDate.Date;
			int step = Math.Max(interval, 1);
			int months = (date.Year - first.Year) * 12 + date.Month - first.Month;
			switch (RecurrenceType) {
				case OlRecurrenceType.olRecursDaily:
					return (date - first).Days % step == 0;
				case OlRecurrenceType.olRecursWeekly:
					int weeks = (date.AddDays(-(int)date.DayOfWeek) - first.AddDays(-(int)first.DayOfWeek)).Days / 7;
					return weeks % step == 0 && HasDay(date);
				case OlRecurrenceType.olRecursMonthly:
					return months % step == 0 && IsDayOfMonth(date);
				case OlRecurrenceType.olRecursMonthNth:
					return months % step == 0 && IsInstance(date);
				case OlRecurrenceType.olRecursYearly:
					return (date.Year - first.Year) % step == 0 && date.Month == MonthOfYear && IsDayOfMonth(date);
				case OlRecurrenceType.olRecursYearNth:
					return (date.Year - first.Year) % step == 0 && date.Month == MonthOfYear && IsInstance(date);
			}
			return false;
		}
		bool HasDay(DateTime date) {
			return (DayOfWeekMask & (OlDaysOfWeek)(1 << (int)date.DayOfWeek)) != 0;
		}
		// A day number past the month's end falls on its last day.
		bool IsDayOfMonth(DateTime date) {
			return date.Day == Math.Min(DayOfMonth, DateTime.DaysInMonth(date.Year, date.Month));
		}
		// The Instance-th day of the month among the mask's days; instance 5 is the last one.
		bool IsInstance(DateTime date) {
			if (!HasDay(date))
				return false;
			int before = 0, after = 0;
			for (DateTime d = new DateTime(date.Year, date.Month, 1); d.Month == date.Month; d = d.AddDays(1))
				if (d != date && HasDay(d)) {
					if (d < date) before++;
					else after++;
				}
			return Instance == 5 ? after == 0 : before + 1 == Instance;
		}
	}

	// The changed and deleted occurrences of a series, indexed from 1.
	public class Exceptions {
		readonly AppointmentItem series;
		readonly List<Exception> list = new List<Exception>();
		internal Exceptions(AppointmentItem series) {
			this.series = series;
		}
		public int Count { get { return list.Count; } }
		public Exception this[int index] { get { return list[index - 1]; } }
		internal Exception Find(DateTime originalDate) {
			return list.Find(delegate(Exception e) { return e.OriginalDate == originalDate; });
		}
		internal void Record(AppointmentItem occurrence, bool deleted) {
			if (!Items.Calendar.Contains(series))
				throw new InvalidOperationException("The series must be saved first.");
			Exception exception = Find(occurrence.OriginalDate);
			if (exception == null)
				list.Add(exception = new Exception());
			exception.item = occurrence;
			exception.deleted = deleted;
		}
	}
	public class Exception {
		internal AppointmentItem item;
		internal bool deleted;
		internal Exception() { }
		public DateTime OriginalDate { get { return item.OriginalDate; } }
		public bool Deleted { get { return deleted; } }
		public AppointmentItem AppointmentItem {
			get {
				// This stub throws InvalidOperationException for a deleted occurrence; through
				// interop Outlook reports the error as a COMException.
				if (deleted)
					throw new InvalidOperationException("The occurrence was deleted.");
				return item;
			}
		}
	}
}
