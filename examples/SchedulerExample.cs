/*
 * Drives a scheduler storage through one command chosen by the first argument: event-logged edits
 * and batches, recurrence expansion, data-table binding, label defaults, reminders, and vCalendar
 * export and import. Make builds appointments, Print writes one line per appointment and Log
 * attaches event tracing. Every branch that does not return early finishes by disposing the
 * storage and querying it once more over the full date range. Bad input returns 2, and an I/O
 * failure during import returns 1.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using DevExpress.XtraScheduler;

namespace Examples {
	// Plays the caller of the scheduler storage (part 006):
	//   scheduler edit <subject> <start> <minutes> [cancel]   add, change, delete, then the same in one batch
	//   scheduler recur <start> <minutes> <daily|weekly|monthly|yearly> <every> <count> <from> <to> [changed] [deleted]
	//   scheduler bound <subject> <start> <minutes>            a table row loaded, its row written, a mapping change
	//   scheduler labels [labelId]                             defaults after BeginInit/EndInit, a label color
	//   scheduler reminder <minutes-before> [off]              an appointment 1 minute ahead with that reminder
	//   scheduler vcal-export <file> <start>                   a plain, an all-day and a weekly appointment to a file
	//   scheduler vcal-import <file>                           the appointments read from a file
	static class SchedulerExample {
		/// <summary>
		/// Invariant culture makes the same argument text parse alike on any machine locale.
		/// </summary>
		static DateTime Date(string s) {
			return DateTime.Parse(s, CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Writes one line per appointment, such as "Normal 10:00-10:45 Call". " #n" is added only
		/// when RecurrenceIndex is 0 or more, and the reminder lead time is shown in minutes.
		/// </summary>
		static void Print(Appointment apt) {
			Console.WriteLine("  {0} {1:yyyy-MM-dd HH:mm}-{2:HH:mm} {3}{4}{5}{6}", apt.Type, apt.Start, apt.End, apt.Subject,
				apt.RecurrenceIndex >= 0 ? " #" + apt.RecurrenceIndex : "", apt.AllDay ? " all-day" : "",
				apt.HasReminder ? " reminder " + apt.Reminder.TimeBeforeStart.TotalMinutes + " min" : "");
		}
		/// <summary>
		/// The singular events print their own name, while the plural ones print how many objects
		/// they carry; when cancel is true, every insert has e.Cancel set.
		/// </summary>
		static void Log(SchedulerStorage storage, bool cancel) {
			storage.AppointmentInserting += delegate(object s, PersistentObjectCancelEventArgs e) { Console.WriteLine("AppointmentInserting" + (cancel ? " (cancelled)" : "")); e.Cancel = cancel; };
			storage.AppointmentsInserted += delegate(object s, PersistentObjectsEventArgs e) { Console.WriteLine("AppointmentsInserted " + e.Objects.Count); };
			storage.AppointmentChanging += delegate { Console.WriteLine("AppointmentChanging"); };
			storage.AppointmentsChanged += delegate(object s, PersistentObjectsEventArgs e) { Console.WriteLine("AppointmentsChanged " + e.Objects.Count); };
			storage.AppointmentDeleting += delegate { Console.WriteLine("AppointmentDeleting"); };
			storage.AppointmentsDeleted += delegate(object s, PersistentObjectsEventArgs e) { Console.WriteLine("AppointmentsDeleted " + e.Objects.Count); };
		}
		/// <summary>
		/// The appointment is only created and filled in here; callers decide whether to add it to
		/// the storage.
		/// </summary>
		static Appointment Make(SchedulerStorage storage, AppointmentType type, string subject, DateTime start, double minutes) {
			Appointment apt = storage.CreateAppointment(type);
			apt.Subject = subject;
			apt.Start = start;
			apt.Duration = TimeSpan.FromMinutes(minutes);
			return apt;
		}
		public static int Run(string[] args) {
			string command = args.Length > 0 ? args[0] : "";
			SchedulerStorage storage = new SchedulerStorage();
			if (command == "edit" && args.Length >= 4) {
				// The fifth argument "cancel" makes the Inserting handler cancel every insert,
				// both this one and the ones in the batch.
				Log(storage, args.Length > 4 && args[4] == "cancel");
				Appointment apt = Make(storage, AppointmentType.Normal, args[1], Date(args[2]), double.Parse(args[3], CultureInfo.InvariantCulture));
				Console.WriteLine("Add: index " + storage.Appointments.Add(apt));
				apt.Subject += " (changed)";
				apt.Delete();
				Console.WriteLine("Batch: add two, change one, delete the other");
				// Everything up to EndUpdate happens inside one update, so the logged event lines
				// show how the add, change and delete are reported for a batch.
				storage.BeginUpdate();
				// Both batch appointments last 30 minutes, whatever the minutes argument says.
				Appointment a = Make(storage, AppointmentType.Normal, args[1], Date(args[2]), 30), b = Make(storage, AppointmentType.Normal, args[1], Date(args[2]), 30);
				storage.Appointments.Add(a);
				storage.Appointments.Add(b);
				a.Subject = "changed";
				b.Delete();
				storage.EndUpdate();
				Console.WriteLine("Stored: " + storage.Appointments.Items.Count);
			} else if (command == "recur" && args.Length >= 8) {
				DateTime start = Date(args[1]);
				Appointment pattern = Make(storage, AppointmentType.Pattern, "Pattern", start, double.Parse(args[2], CultureInfo.InvariantCulture));
				RecurrenceInfo info = pattern.RecurrenceInfo;
				info.Type = (RecurrenceType)Enum.Parse(typeof(RecurrenceType), args[3], true);
				info.Periodicity = int.Parse(args[4]);
				// Daily patterns use every day; other types use the bit for start's weekday, so a
				// start with DayOfWeek 3 gives 1 << 3 = 8.
				info.WeekDays = info.Type == RecurrenceType.Daily ? WeekDays.EveryDay : (WeekDays)(1 << (int)start.DayOfWeek);
				// Day and month are taken from start so that monthly and yearly patterns fall on
				// start's day and month.
				info.DayNumber = start.Day;
				info.Month = start.Month;
				info.Range = RecurrenceRange.OccurrenceCount;
				info.OccurrenceCount = int.Parse(args[5]);
				storage.Appointments.Add(pattern);
				// The optional ninth argument renames the occurrence with that index, and the
				// tenth deletes one; both happen after the pattern is stored.
				if (args.Length > 8)
					storage.Appointments.GetOccurrence(pattern, int.Parse(args[8])).Subject = "Changed";
				if (args.Length > 9)
					storage.Appointments.GetOccurrence(pattern, int.Parse(args[9])).Delete();
				// The handler is attached just before the query, so only fetches requested from
				// here on are logged.
				storage.FetchAppointments += delegate(object s, TimeIntervalEventArgs e) { Console.WriteLine("FetchAppointments {0:yyyy-MM-dd}..{1:yyyy-MM-dd}", e.Interval.Start, e.Interval.End); };
				foreach (Appointment apt in storage.GetAppointments(Date(args[6]), Date(args[7])))
					Print(apt);
			} else if (command == "bound" && args.Length >= 4) {
				DataTable table = new DataTable();
				table.Columns.Add("Subject");
				table.Columns.Add("Start", typeof(DateTime));
				table.Columns.Add("End", typeof(DateTime));
				table.Columns.Add("Note");
				DateTime start = Date(args[2]);
				// Subject, Start, End and Note come from the arguments; a start of 10:00 with 45
				// minutes stores an End of 10:45.
				table.Rows.Add(args[1], start, start.AddMinutes(double.Parse(args[3], CultureInfo.InvariantCulture)), "from the table");
				storage.AppointmentCollectionLoaded += delegate { Console.WriteLine("AppointmentCollectionLoaded " + storage.Appointments.Items.Count); };
				// Start and End are mapped before DataSource is set so the load can use them;
				// Subject stays unmapped until later and Note is never mapped.
				storage.Appointments.Mappings.Start = "Start";
				storage.Appointments.Mappings.End = "End";
				storage.Appointments.DataSource = table;
				Appointment apt = storage.Appointments.Items[0];
				Print(apt);
				// Note has no mapping, so it is read and written by column name through the
				// appointment.
				Console.WriteLine("Note: " + storage.GetObjectValue(apt, "Note"));
				storage.SetObjectValue(apt, "Note", "written back");
				apt.Start = apt.Start.AddHours(1);
				// Reading the row back shows whether the moved start and the written note reached
				// the table.
				Console.WriteLine("Row: {0:yyyy-MM-dd HH:mm} {1}", table.Rows[0]["Start"], table.Rows[0]["Note"]);
				Console.WriteLine("Mapping Subject:");
				// Subject is mapped only after loading, and item 0 is printed again to show the
				// effect.
				storage.Appointments.Mappings.Subject = "Subject";
				Print(storage.Appointments.Items[0]);
			} else if (command == "labels") {
				// An empty BeginInit/EndInit pair; the label and status counts are read straight
				// after it.
				storage.BeginInit();
				storage.EndInit();
				Console.WriteLine("Labels {0}, statuses {1}", storage.Appointments.Labels.Count, storage.Appointments.Statuses.Count);
				// With no second argument, label 0 is looked up.
				int id = args.Length > 1 ? int.Parse(args[1]) : 0;
				Console.WriteLine("Label {0}: {1}", id, storage.GetLabelColor(id));
			} else if (command == "reminder" && args.Length >= 2) {
				// Reminders stay on unless the third argument is exactly "off".
				storage.EnableReminders = args.Length < 3 || args[2] != "off";
				ManualResetEvent alerted = new ManualResetEvent(false);
				storage.ReminderAlert += delegate(object s, ReminderEventArgs e) { Console.WriteLine("ReminderAlert: " + e.Reminders[0].Appointment.Subject); alerted.Set(); };
				// The start is one minute ahead, so a lead of 5 minutes puts the reminder time 4
				// minutes in the past, while a lead of 0 makes it due only after the 2 s wait
				// below has ended.
				Appointment apt = Make(storage, AppointmentType.Normal, "Call", DateTime.Now.AddMinutes(1), 15);
				apt.HasReminder = true;
				apt.Reminder.TimeBeforeStart = TimeSpan.FromMinutes(double.Parse(args[1], CultureInfo.InvariantCulture));
				storage.Appointments.Add(apt);
				// WaitOne returns true only if the ReminderAlert handler called Set within 2000
				// ms.
				Console.WriteLine(alerted.WaitOne(2000) ? "due" : "no alert within 2 s");
			} else if (command == "vcal-export" && args.Length >= 3) {
				DateTime start = Date(args[2]);
				storage.Appointments.Add(Make(storage, AppointmentType.Normal, "Plain", start, 60));
				// Starts at midnight after start's day and lasts 24 * 60 = 1440 minutes.
				Appointment allDay = Make(storage, AppointmentType.Normal, "All day", start.Date.AddDays(1), 24 * 60);
				allDay.AllDay = true;
				allDay.HasReminder = true;
				storage.Appointments.Add(allDay);
				// A weekly pattern of 4 occurrences on start's weekday; Periodicity is left at the
				// storage's default.
				Appointment weekly = Make(storage, AppointmentType.Pattern, "Weekly", start, 30);
				weekly.RecurrenceInfo.Type = RecurrenceType.Weekly;
				weekly.RecurrenceInfo.WeekDays = (WeekDays)(1 << (int)start.DayOfWeek);
				weekly.RecurrenceInfo.Range = RecurrenceRange.OccurrenceCount;
				weekly.RecurrenceInfo.OccurrenceCount = 4;
				storage.Appointments.Add(weekly);
				// The second occurrence (index 1) is deleted before export, so the file carries
				// that deletion.
				storage.Appointments.GetOccurrence(weekly, 1).Delete();
				storage.ExportToVCalendar(args[1]);
				// The written file is echoed back to the console.
				Console.Write(System.IO.File.ReadAllText(args[1]));
			} else if (command == "vcal-import" && args.Length >= 2) {
				// Only IOException is caught and turned into exit code 1; any other exception
				// leaves Run.
				try {
					storage.ImportFromVCalendar(args[1]);
				} catch (System.IO.IOException e) {
					Console.WriteLine(e.GetType().Name + ": " + e.Message);
					return 1;
				}
				foreach (Appointment apt in storage.Appointments.Items) {
					Print(apt);
					// Each stored appointment is followed by whatever GetExceptions returns for
					// it.
					foreach (Appointment exception in apt.GetExceptions())
						Print(exception);
				}
			} else {
				Console.Error.WriteLine("usage: Examples.exe scheduler edit|recur|bound|labels|reminder|vcal-export|vcal-import ...");
				return 2;
			}
			storage.Dispose();
			// Reached only by branches that did not return; the query spans every possible date,
			// so the count shows what the disposed storage still reports.
			Console.WriteLine("After Dispose: " + storage.GetAppointments(DateTime.MinValue, DateTime.MaxValue).Count + " appointments");
			return 0;
		}
	}
}
