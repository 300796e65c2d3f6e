/*
 * Drives a scheduler storage's exchange with an Outlook calendar, one command-line step at a time.
 * Run binds the storage to a DataTable through mappings and opens the default calendar's Items,
 * then applies each step in order. The cal and apt steps add items to one side, and rename and
 * drop edit calendar items; export, import and the two sync steps call the storage and then print
 * both sides. Parse, Get, Number, Start and Length turn an ITEM spec into values with defaults.
 * AddItem and AddAppointment build matching items on each side, including recurrence with one
 * changed and one deleted occurrence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DevExpress.XtraScheduler;
using Microsoft.Office.Interop.Outlook;

namespace Examples {
	// Plays the caller of the storage's Outlook exchange (part 010) against the in-memory calendar
	// that stands in for Outlook. The steps run in order; both sides are printed after each call:
	//   outlook cal=ITEM | apt=ITEM | rename=N:subject | drop=N | export | import | sync-storage | sync-outlook ...
	//   ITEM = subject=..,start=yyyy-MM-dd HH:mm,minutes=..[,location=..][,body=..][,allday][,reminder=min]
	//          [,status=Free|Tentative|Busy|OutOfOffice][,rule=daily|weekly,count=..[,changed=i][,deleted=i]]
	//   rename/drop act on calendar item N (from 1); the storage is bound to a table whose
	//   OutlookId column keeps the linked EntryIDs.
	static class OutlookExample {
		/// <summary>
		/// This column has no mapping; it is named in the sync calls and read back with
		/// GetObjectValue, holding the linked id for each row.
		/// </summary>
		const string IdField = "OutlookId";
		public static int Run(string[] args) {
			SchedulerStorage storage = new SchedulerStorage();
			DataTable table = new DataTable();
			// columns and types are parallel arrays: index i gives both a column's name and its
			// type.
			string[] columns = { "Start", "End", "Subject", "Location", "Description", "AllDay", "Status", "Type", "RecurrenceInfo", "ReminderInfo", IdField };
			Type[] types = { typeof(DateTime), typeof(DateTime), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(int), typeof(int), typeof(string), typeof(string), typeof(string) };
			for (int i = 0; i < columns.Length; i++)
				table.Columns.Add(columns[i], types[i]);
			DevExpress.XtraScheduler.Data.AppointmentMappingInfo m = storage.Appointments.Mappings;
			m.Start = "Start"; m.End = "End"; m.Subject = "Subject"; m.Location = "Location"; m.Description = "Description";
			m.AllDay = "AllDay"; m.Status = "Status"; m.Type = "Type"; m.RecurrenceInfo = "RecurrenceInfo"; m.ReminderInfo = "ReminderInfo";
			storage.Appointments.DataSource = table;
			Items items = new ApplicationClass().GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items;
			foreach (string arg in args) {
				int eq = arg.IndexOf('=');
				string key = eq < 0 ? arg : arg.Substring(0, eq), value = eq < 0 ? "" : arg.Substring(eq + 1);
				// Steps that build or edit data continue without printing, while exchange steps
				// break to reach the printout. An unknown step returns 2, and the steps before it
				// stay applied.
				switch (key) {
					case "cal": AddItem(Parse(value)); continue;
					case "apt": AddAppointment(storage, Parse(value)); continue;
					// "2:New title" sets the subject of calendar item 2 to "New title". Only the
					// first ':' splits the step, so the subject may contain more colons.
					case "rename": ((AppointmentItem)items[int.Parse(value.Split(':')[0])]).Subject = value.Substring(value.IndexOf(':') + 1); continue;
					case "drop": ((AppointmentItem)items[int.Parse(value)]).Delete(); continue;
					case "export": storage.ExportToOutlook(); break;
					case "import": storage.ImportFromOutlook(); break;
					case "sync-storage": storage.SynchronizeStorageWithOutlook(IdField); break;
					case "sync-outlook": storage.SynchronizeOutlookWithStorage(IdField); break;
					default:
						Console.Error.WriteLine("unknown step: " + arg);
						return 2;
				}
				Console.WriteLine("== " + key);
				PrintCalendar(items);
				PrintStorage(storage);
			}
			return 0;
		}
		/// <summary>
		/// "subject=A,allday" gives subject=A and allday="". A bare word maps to an empty string, a
		/// repeated key keeps its last value, and no value can contain a comma.
		/// </summary>
		static Dictionary<string, string> Parse(string item) {
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (string pair in item.Split(',')) {
				int eq = pair.IndexOf('=');
				values[eq < 0 ? pair : pair.Substring(0, eq)] = eq < 0 ? "" : pair.Substring(eq + 1);
			}
			return values;
		}
		static string Get(Dictionary<string, string> v, string key, string otherwise) {
			string value;
			return v.TryGetValue(key, out value) ? value : otherwise;
		}
		/// <summary>
		/// A missing key gives -1, which the callers treat as "not given" for changed, deleted and
		/// reminder.
		/// </summary>
		static int Number(Dictionary<string, string> v, string key) {
			return int.Parse(Get(v, key, "-1"), CultureInfo.InvariantCulture);
		}
		static DateTime Start(Dictionary<string, string> v) {
			return DateTime.Parse(Get(v, "start", "2026-01-05 09:00"), CultureInfo.InvariantCulture);
		}
		static TimeSpan Length(Dictionary<string, string> v) {
			// Duration defaults to 60 minutes when no minutes key is given.
			return TimeSpan.FromMinutes(int.Parse(Get(v, "minutes", "60"), CultureInfo.InvariantCulture));
		}
		static void AddItem(Dictionary<string, string> v) {
			AppointmentItem item = (AppointmentItem)new ApplicationClass().CreateItem(OlItemType.olAppointmentItem);
			item.Subject = Get(v, "subject", "");
			item.Location = Get(v, "location", "");
			item.Body = Get(v, "body", "");
			item.Start = Start(v);
			item.End = item.Start + Length(v);
			// These flags come from whether the key is present at all; a missing reminder count is
			// clamped from -1 to 0.
			item.AllDayEvent = v.ContainsKey("allday");
			item.ReminderSet = v.ContainsKey("reminder");
			item.ReminderMinutesBeforeStart = Math.Max(0, Number(v, "reminder"));
			// The status name is prefixed with "ol" to match the interop enum, so "Tentative"
			// becomes olTentative.
			item.BusyStatus = (OlBusyStatus)Enum.Parse(typeof(OlBusyStatus), "ol" + Get(v, "status", "Busy"));
			string rule = Get(v, "rule", null);
			if (rule == null) {
				item.Save();
				return;
			}
			RecurrencePattern pattern = item.GetRecurrencePattern();
			pattern.RecurrenceType = rule == "daily" ? OlRecurrenceType.olRecursDaily : OlRecurrenceType.olRecursWeekly;
			pattern.Occurrences = Number(v, "count");
			item.Save();
			// This is the number of days between occurrences. For a weekly rule, changed=2 looks
			// up Start + 14 days, the third occurrence; the lookups happen after Save so the item
			// is stored first.
			int step = rule == "daily" ? 1 : 7;
			if (Number(v, "changed") >= 0) {
				AppointmentItem occurrence = pattern.GetOccurrence(item.Start.AddDays(step * Number(v, "changed")));
				occurrence.Subject += " (changed)";
				occurrence.Save();
			}
			if (Number(v, "deleted") >= 0)
				pattern.GetOccurrence(item.Start.AddDays(step * Number(v, "deleted"))).Delete();
		}
		static void AddAppointment(SchedulerStorage storage, Dictionary<string, string> v) {
			string rule = Get(v, "rule", null);
			// A rule makes the new appointment a recurrence pattern; otherwise it is a normal
			// appointment.
			Appointment apt = storage.CreateAppointment(rule == null ? AppointmentType.Normal : AppointmentType.Pattern);
			apt.Subject = Get(v, "subject", "");
			apt.Location = Get(v, "location", "");
			apt.Description = Get(v, "body", "");
			apt.Start = Start(v);
			apt.Duration = Length(v);
			apt.AllDay = v.ContainsKey("allday");
			apt.HasReminder = v.ContainsKey("reminder");
			if (apt.HasReminder)
				apt.Reminder.TimeBeforeStart = TimeSpan.FromMinutes(Number(v, "reminder"));
			apt.StatusId = storage.Appointments.Statuses.GetStandardStatusId((AppointmentStatusType)Enum.Parse(typeof(AppointmentStatusType), Get(v, "status", "Busy")));
			if (rule != null) {
				apt.RecurrenceInfo.Type = rule == "daily" ? RecurrenceType.Daily : RecurrenceType.Weekly;
				// The weekly day is a single bit shifted by the start's DayOfWeek; Sunday (0)
				// gives 1 and Monday (1) gives 2.
				apt.RecurrenceInfo.WeekDays = rule == "daily" ? WeekDays.EveryDay : (WeekDays)(1 << (int)apt.Start.DayOfWeek);
				apt.RecurrenceInfo.Range = RecurrenceRange.OccurrenceCount;
				apt.RecurrenceInfo.OccurrenceCount = Number(v, "count");
			}
			storage.Appointments.Add(apt);
			// Occurrences are fetched only after Add and are picked by recurrence index, so
			// changed=0 is the first one.
			if (Number(v, "changed") >= 0)
				storage.Appointments.GetOccurrence(apt, Number(v, "changed")).Subject += " (changed)";
			if (Number(v, "deleted") >= 0)
				storage.Appointments.GetOccurrence(apt, Number(v, "deleted")).Delete();
		}
		/// <summary>
		/// Items is indexed from 1. Recurring items also print their pattern and each exception,
		/// which is either deleted or shown with its own subject.
		/// </summary>
		static void PrintCalendar(Items items) {
			Console.WriteLine("Calendar:");
			for (int i = 1; i <= items.Count; i++) {
				AppointmentItem item = (AppointmentItem)items[i];
				Console.WriteLine("  {0} {1} {2:yyyy-MM-dd HH:mm}-{3:yyyy-MM-dd HH:mm} \"{4}\" at \"{5}\" body \"{6}\"{7}{8} {9}", i, item.EntryID, item.Start, item.End,
					item.Subject, item.Location, item.Body, item.AllDayEvent ? " all-day" : "", item.ReminderSet ? " reminder " + item.ReminderMinutesBeforeStart + " min" : "", item.BusyStatus);
				if (!item.IsRecurring)
					continue;
				RecurrencePattern p = item.GetRecurrencePattern();
				Console.WriteLine("     {0} every {1}, days {2}, from {3:yyyy-MM-dd} {4:HH:mm} for {5} min, {6}", p.RecurrenceType, p.Interval, p.DayOfWeekMask, p.PatternStartDate,
					p.StartTime, p.Duration, p.NoEndDate ? "no end" : p.Occurrences + " times");
				for (int j = 1; j <= p.Exceptions.Count; j++) {
					Microsoft.Office.Interop.Outlook.Exception e = p.Exceptions[j];
					Console.WriteLine("     exception {0:yyyy-MM-dd HH:mm}: {1}", e.OriginalDate, e.Deleted ? "deleted" : "\"" + e.AppointmentItem.Subject + "\"");
				}
			}
		}
		static void PrintStorage(SchedulerStorage storage) {
			Console.WriteLine("Storage:");
			foreach (Appointment apt in storage.Appointments.Items) {
				Print(storage, apt, "  ");
				if (apt.Type == AppointmentType.Pattern) {
					RecurrenceInfo info = apt.RecurrenceInfo;
					Console.WriteLine("     {0} every {1}, days {2}, from {3:yyyy-MM-dd HH:mm}, {4}", info.Type, info.Periodicity, info.WeekDays, info.Start,
						info.Range == RecurrenceRange.NoEndDate ? "no end" : info.OccurrenceCount + " times");
					foreach (Appointment exception in apt.GetExceptions())
						Print(storage, exception, "     ");
				}
			}
		}
		/// <summary>
		/// Exceptions add "#" and their recurrence index, the status id is resolved to its type,
		/// and the last field is the row's linked id.
		/// </summary>
		static void Print(SchedulerStorage storage, Appointment apt, string indent) {
			Console.WriteLine("{0}{1}{2} {3:yyyy-MM-dd HH:mm}-{4:yyyy-MM-dd HH:mm} \"{5}\" at \"{6}\" body \"{7}\"{8}{9} {10} id {11}", indent, apt.Type,
				apt.IsException ? " #" + apt.RecurrenceIndex : "", apt.Start, apt.End, apt.Subject, apt.Location, apt.Description, apt.AllDay ? " all-day" : "",
				apt.HasReminder ? " reminder " + apt.Reminder.TimeBeforeStart.TotalMinutes + " min" : "", storage.Appointments.Statuses[apt.StatusId].Type,
				storage.GetObjectValue(apt, IdField));
		}
	}
}
