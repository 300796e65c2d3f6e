/*
 * Tests the scheduler storage: appointment and resource events with cancellation, batched updates,
 * interval queries that expand patterns into occurrences, the recurrence calculator's rules,
 * occurrence exceptions, default labels and statuses, a custom factory, binding to a DataTable,
 * reminders, disposal and a vCalendar round trip. The helpers Make, AddWeekly, Subjects and Log
 * build appointments and turn events into text, so each test can assert the exact order and
 * payload of what the storage raises. Every test uses its own storage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Exchange;
using DevExpress.XtraScheduler.Native;
using Xunit;

namespace Tests {
	public class Part006SchedulerTests {
		/// <summary>
		/// A Monday at 9:00; the weekly helper starts here, and the day numbers asserted below
		/// follow from it.
		/// </summary>
		static readonly DateTime Monday = new DateTime(2024, 5, 6, 9, 0, 0);

		static Appointment Make(SchedulerStorage storage, AppointmentType type, string subject, DateTime start, int minutes) {
			// Created through the storage rather than with new, so a factory set on the storage
			// decides the class (see the factory test).
			Appointment apt = storage.CreateAppointment(type);
			apt.Subject = subject;
			apt.Start = start;
			apt.Duration = TimeSpan.FromMinutes(minutes);
			return apt;
		}
		/// <summary>
		/// Adds a one-hour pattern at Monday 9:00 that repeats every Monday and ends after count
		/// occurrences; occurrence i starts i weeks after the first.
		/// </summary>
		static Appointment AddWeekly(SchedulerStorage storage, int count) {
			Appointment pattern = Make(storage, AppointmentType.Pattern, "Weekly", Monday, 60);
			pattern.RecurrenceInfo.Type = RecurrenceType.Weekly;
			pattern.RecurrenceInfo.WeekDays = WeekDays.Monday;
			pattern.RecurrenceInfo.Range = RecurrenceRange.OccurrenceCount;
			pattern.RecurrenceInfo.OccurrenceCount = count;
			storage.Appointments.Add(pattern);
			return pattern;
		}
		/// <summary>
		/// Joins the subjects with commas in collection order; used for event payloads and for item
		/// lists alike.
		/// </summary>
		static string Subjects(System.Collections.ICollection apts) {
			List<string> result = new List<string>();
			foreach (Appointment apt in apts)
				result.Add(apt.Subject);
			return string.Join(",", result.ToArray());
		}
		/// <summary>
		/// Logs the six appointment events as text: the singular events carry one appointment each,
		/// the plural ones the set they report.
		/// </summary>
		static List<string> Log(SchedulerStorage storage) {
			List<string> log = new List<string>();
			storage.AppointmentInserting += delegate(object s, PersistentObjectCancelEventArgs e) { log.Add("Inserting " + ((Appointment)e.Object).Subject); };
			storage.AppointmentsInserted += delegate(object s, PersistentObjectsEventArgs e) { log.Add("Inserted " + Subjects(e.Objects)); };
			storage.AppointmentChanging += delegate(object s, PersistentObjectEventArgs e) { log.Add("Changing"); };
			storage.AppointmentsChanged += delegate(object s, PersistentObjectsEventArgs e) { log.Add("Changed " + Subjects(e.Objects)); };
			storage.AppointmentDeleting += delegate(object s, PersistentObjectCancelEventArgs e) { log.Add("Deleting " + ((Appointment)e.Object).Subject); };
			storage.AppointmentsDeleted += delegate(object s, PersistentObjectsEventArgs e) { log.Add("Deleted " + Subjects(e.Objects)); };
			return log;
		}

		[Fact]
		public void AddChangeDeleteRaiseTheirEventsAndCancelHolds() {
			SchedulerStorage storage = new SchedulerStorage();
			List<string> log = Log(storage);
			Appointment apt = Make(storage, AppointmentType.Normal, "A", Monday, 30);
			// Add returns the new index, 0 for the first item; a cancelled insert returns -1
			// instead.
			Assert.Equal(0, storage.Appointments.Add(apt));
			// Changing a stored appointment raises Changing and then Changed; Changed and the
			// later Deleting both already see the new subject B.
			apt.Subject = "B";
			apt.Delete();
			Assert.Equal(new[] { "Inserting A", "Inserted A", "Changing", "Changed B", "Deleting B", "Deleted B" }, log);
			Assert.Equal(0, storage.Appointments.Items.Count);

			// These handlers run after the logging ones; Cancel in Inserting makes Add return -1
			// and keeps the item out, and cancelling every Deleting keeps Kept stored after
			// Delete.
			storage.AppointmentInserting += delegate(object s, PersistentObjectCancelEventArgs e) { e.Cancel = ((Appointment)e.Object).Subject == "No"; };
			storage.AppointmentDeleting += delegate(object s, PersistentObjectCancelEventArgs e) { e.Cancel = true; };
			Assert.Equal(-1, storage.Appointments.Add(Make(storage, AppointmentType.Normal, "No", Monday, 30)));
			Appointment kept = Make(storage, AppointmentType.Normal, "Kept", Monday, 30);
			storage.Appointments.Add(kept);
			kept.Delete();
			Assert.Equal("Kept", Subjects(storage.Appointments.Items));
		}

		[Fact]
		public void BatchRaisesOneEventPerKindAndNetsOutDeletes() {
			SchedulerStorage storage = new SchedulerStorage();
			Appointment old = Make(storage, AppointmentType.Normal, "Old", Monday, 30);
			storage.Appointments.Add(old);
			List<string> log = Log(storage);
			// Inside BeginUpdate the singular events still fire at once, but the plural ones are
			// held and merged until the outer EndUpdate: B was inserted and deleted within the
			// batch and appears in neither list, Old was changed and then deleted and appears only
			// in Deleted, and A's two location changes give one Changed.
			storage.BeginUpdate();
			Appointment a = Make(storage, AppointmentType.Normal, "A", Monday, 30), b = Make(storage, AppointmentType.Normal, "B", Monday, 30);
			storage.Appointments.Add(a);
			storage.Appointments.Add(b);
			b.Delete();
			old.Subject = "Old2";
			old.Delete();
			a.Location = "Room";
			a.Location = "Hall";
			// A nested Begin/End pair does not flush anything; only the final EndUpdate does.
			storage.BeginUpdate();
			storage.EndUpdate();
			storage.EndUpdate();
			Assert.Equal(new[] { "Inserting A", "Inserting B", "Deleting B", "Changing", "Deleting Old2", "Changing", "Changing",
				"Inserted A", "Changed A", "Deleted Old2" }, log);
		}

		[Fact]
		public void GetAppointmentsFetchesFiltersAndExpandsPatterns() {
			SchedulerStorage storage = new SchedulerStorage();
			storage.Appointments.Add(Make(storage, AppointmentType.Normal, "Plain", Monday.AddHours(3), 30));
			storage.Appointments.Add(Make(storage, AppointmentType.Normal, "Hidden", Monday.AddHours(4), 30));
			storage.Appointments.Add(Make(storage, AppointmentType.Normal, "Later", Monday.AddMonths(2), 30));
			Appointment pattern = AddWeekly(storage, 5);
			// Editing occurrence 1 turns it into a changed occurrence and deleting occurrence 2
			// leaves a deleted one, so the query must return the first and skip the second.
			storage.Appointments.GetOccurrence(pattern, 1).Subject = "Moved";
			storage.Appointments.GetOccurrence(pattern, 2).Delete();
			int fetched = 0;
			// The handler queries again while fetching; fetched staying at 1 shows the nested call
			// does not raise FetchAppointments again.
			storage.FetchAppointments += delegate(object s, TimeIntervalEventArgs e) {
				fetched++;
				storage.GetAppointments(e.Interval);
			};
			// Cancel in FilterAppointment drops Hidden from the result.
			storage.FilterAppointment += delegate(object s, PersistentObjectCancelEventArgs e) { e.Cancel = ((Appointment)e.Object).Subject == "Hidden"; };
			// The 28-day window from Monday midnight holds the pattern's Mondays on days 6, 13, 20
			// and 27; day 20 is deleted, and the fifth Monday at 9:00 lies past the window's
			// midnight end. Later is two months away. Each entry joins subject, recurrence index
			// (-1 for a normal item), type and day.
			AppointmentBaseCollection apts = storage.GetAppointments(Monday.Date, Monday.Date.AddDays(28));
			Assert.Equal(1, fetched);
			List<string> found = new List<string>();
			foreach (Appointment apt in apts)
				found.Add(apt.Subject + apt.RecurrenceIndex + apt.Type + apt.Start.Day);
			found.Sort();
			Assert.Equal(new[] { "Moved1ChangedOccurrence13", "Plain-1Normal6", "Weekly0Occurrence6", "Weekly3Occurrence27" }, found);
		}

		[Fact]
		public void OccurrenceRulesAndRanges() {
			// A pattern built directly, with no storage, so the calculator is tested on its own;
			// it starts on the 31st at 8:00, a Wednesday.
			Appointment pattern = new Appointment(AppointmentType.Pattern);
			pattern.Start = new DateTime(2024, 1, 31, 8, 0, 0);
			pattern.Duration = TimeSpan.FromHours(1);
			RecurrenceInfo info = pattern.RecurrenceInfo;
			// A fresh calculator per call, so every assertion sees the settings just changed above
			// it.
			Func<int, DateTime> at = delegate(int i) { return OccurrenceCalculator.CreateInstance(info).CalcOccurrenceStartTime(i); };
			info.Type = RecurrenceType.Monthly;
			// Day 31 in a shorter month falls back to that month's last day: occurrence 1 is
			// February 29 in this leap year.
			info.DayNumber = 31;
			Assert.Equal(new DateTime(2024, 2, 29, 8, 0, 0), at(1));
			// Setting WeekOfMonth switches to weekday mode: the last Friday of the start month
			// comes before the 31st, so occurrence 0 is the next month's last Friday, the 23rd.
			info.WeekOfMonth = WeekOfMonth.Last;
			info.WeekDays = WeekDays.Friday;
			Assert.Equal(new DateTime(2024, 2, 23, 8, 0, 0), at(0));
			// With work days the 31st itself qualifies as occurrence 0; occurrence 1 is February
			// 29, and occurrence 2 is March 29, a Friday, because March ends on a weekend.
			info.WeekDays = WeekDays.WorkDays;
			Assert.Equal(new DateTime(2024, 3, 29, 8, 0, 0), at(2));
			// The second Tuesday of March in the start year comes after the start and is
			// occurrence 0, so occurrence 1 falls in the following year, on the 11th.
			info.Type = RecurrenceType.Yearly;
			info.Month = 3;
			info.WeekOfMonth = WeekOfMonth.Second;
			info.WeekDays = WeekDays.Tuesday;
			Assert.Equal(new DateTime(2025, 3, 11, 8, 0, 0), at(1));
			// Daily on work days skips weekends: from Wednesday the 31st the occurrences run
			// Thursday, Friday, then Monday the 5th as occurrence 3.
			info.Type = RecurrenceType.Daily;
			info.WeekDays = WeekDays.WorkDays;
			Assert.Equal(new DateTime(2024, 2, 5, 8, 0, 0), at(3));
			info.Type = RecurrenceType.Weekly;
			// Every second week on Monday and Wednesday: the start week gives only Wednesday the
			// 31st, since its Monday is before the start, then two weeks later Monday 12 and
			// Wednesday 14, then Monday 26.
			info.Periodicity = 2;
			info.WeekDays = WeekDays.Monday | WeekDays.Wednesday;
			Assert.Equal(new[] { 31, 12, 14, 26 }, Days(info, RecurrenceRange.OccurrenceCount, 4));
			// EndByDate keeps an occurrence on the end day itself (the 14th at 8:00), and the
			// count of 0 passed here plays no part.
			info.End = new DateTime(2024, 2, 14);
			Assert.Equal(new[] { 31, 12, 14 }, Days(info, RecurrenceRange.EndByDate, 0));
			OccurrenceCalculator calculator = OccurrenceCalculator.CreateInstance(info);
			// The 14th is occurrence 2; the 13th is not an occurrence day and the 26th is past the
			// end date, so both give -1.
			Assert.Equal(2, calculator.FindOccurrenceIndex(new DateTime(2024, 2, 14), pattern));
			Assert.Equal(-1, calculator.FindOccurrenceIndex(new DateTime(2024, 2, 13), pattern));
			Assert.Equal(-1, calculator.FindOccurrenceIndex(new DateTime(2024, 2, 26), pattern));
		}
		/// <summary>
		/// Writes range and count into the shared info, so later checks see them too, and returns
		/// the day of month of every generated start.
		/// </summary>
		static int[] Days(RecurrenceInfo info, RecurrenceRange range, int count) {
			info.Range = range;
			info.OccurrenceCount = count;
			List<int> days = new List<int>();
			foreach (DateTime start in OccurrenceCalculator.CreateInstance(info).GetOccurrenceStarts())
				days.Add(start.Day);
			return days.ToArray();
		}

		[Fact]
		public void DeleteRulesForPatternsAndExceptions() {
			SchedulerStorage storage = new SchedulerStorage();
			Appointment pattern = AddWeekly(storage, 5);
			// GetOccurrence hands back the same object for the same index.
			Appointment occurrence = storage.Appointments.GetOccurrence(pattern, 1);
			Assert.Same(occurrence, storage.Appointments.GetOccurrence(pattern, 1));
			// Deleting a plain occurrence marks it DeletedOccurrence; deleting it again leaves the
			// pattern with no exceptions and index 1 a plain occurrence again.
			occurrence.Delete();
			Assert.Equal(AppointmentType.DeletedOccurrence, occurrence.Type);
			occurrence.Delete();
			Assert.False(pattern.HasExceptions);
			Assert.Equal(AppointmentType.Occurrence, storage.Appointments.GetOccurrence(pattern, 1).Type);

			Appointment changed = storage.Appointments.GetOccurrence(pattern, 2);
			// A property change makes the occurrence a ChangedOccurrence; deleting it then turns
			// it into a DeletedOccurrence in place, still the pattern's first exception.
			changed.Subject = "Changed";
			Assert.Equal(AppointmentType.ChangedOccurrence, changed.Type);
			changed.Delete();
			Assert.Equal(AppointmentType.DeletedOccurrence, changed.Type);
			Assert.Same(changed, pattern.GetExceptions()[0]);

			// Creating an exception for an index that already has one replaces it, so one remains;
			// its start comes from the index, two weeks after the first.
			Appointment replaced = storage.Appointments.CreateException(pattern, AppointmentType.ChangedOccurrence, 2);
			Assert.Same(replaced, Assert.Single(pattern.GetExceptions()));
			Assert.Equal(Monday.AddDays(14), replaced.Start);
			// Deleting the pattern also removes its exceptions, leaving the storage empty.
			pattern.Delete();
			Assert.Equal(0, storage.Appointments.Items.Count);
		}

		[Fact]
		public void InitLoadsDefaultsOnlyWhenNoneGivenAndLabelColor() {
			SchedulerStorage storage = new SchedulerStorage();
			// Labels added between BeginInit and EndInit count as supplied, so no default labels
			// are loaded; no statuses were supplied, so the five defaults are.
			storage.BeginInit();
			storage.Appointments.Labels.Add(new AppointmentLabel(System.Drawing.Color.Red, "Red"));
			storage.EndInit();
			Assert.Equal(1, storage.Appointments.Labels.Count);
			Assert.Equal(5, storage.Appointments.Statuses.Count);
			Assert.Equal(System.Drawing.Color.Red, storage.GetLabelColor(0));
			// An index with no label gives AppointmentLabelColor.None rather than an error, and an
			// unknown status id gives null.
			Assert.Equal(AppointmentLabelColor.None, storage.GetLabelColor(1));
			Assert.Equal(2, storage.Appointments.Statuses.GetStandardStatusId(AppointmentStatusType.Busy));
			Assert.Null(storage.Appointments.Statuses[9]);
		}

		class TaggedAppointment : Appointment {
			public TaggedAppointment(AppointmentType type) : base(type) {
			}
		}
		/// <summary>
		/// The storage uses this factory for every appointment it makes, occurrences generated from
		/// patterns included.
		/// </summary>
		class Factory : IAppointmentFactory {
			public Appointment CreateAppointment(AppointmentType type) {
				return new TaggedAppointment(type);
			}
		}
		[Fact]
		public void FactoryMakesTheAppointmentsAndOccurrences() {
			SchedulerStorage storage = new SchedulerStorage();
			storage.SetAppointmentFactory(new Factory());
			Assert.IsType<TaggedAppointment>(storage.CreateAppointment(AppointmentType.Normal));
			Assert.IsType<TaggedAppointment>(storage.Appointments.GetOccurrence(AddWeekly(storage, 3), 1));
		}

		[Fact]
		public void BoundStorageLoadsRowsWritesThemAndReloadsOnOutsideChanges() {
			// No mapping names ForeignId, so it is reached only through GetObjectValue and
			// SetObjectValue; Reminder holds its lead time as text.
			DataTable table = new DataTable();
			foreach (string column in new[] { "Subject", "Info", "Reminder", "ForeignId" })
				table.Columns.Add(column);
			table.Columns.Add("Start", typeof(DateTime));
			table.Columns.Add("End", typeof(DateTime));
			table.Columns.Add("Type", typeof(int));
			table.Rows.Add("Row", null, "00:10:00", "F1", Monday, Monday.AddHours(1), 0);
			SchedulerStorage storage = new SchedulerStorage();
			int loaded = 0;
			storage.AppointmentCollectionLoaded += delegate { loaded++; };
			AppointmentStorage apts = storage.Appointments;
			// Mappings and data source are set inside one update, so the table is loaded once, at
			// EndUpdate.
			storage.BeginUpdate();
			apts.Mappings.Subject = "Subject";
			apts.Mappings.Start = "Start";
			apts.Mappings.End = "End";
			apts.Mappings.Type = "Type";
			apts.Mappings.RecurrenceInfo = "Info";
			apts.Mappings.ReminderInfo = "Reminder";
			apts.DataSource = table;
			storage.EndUpdate();
			Assert.Equal(1, loaded);
			Appointment apt = apts.Items[0];
			Assert.Equal("Row", apt.Subject);
			// The text "00:10:00" in the Reminder column becomes a ten-minute lead time.
			Assert.Equal(TimeSpan.FromMinutes(10), apt.Reminder.TimeBeforeStart);
			Assert.Equal("F1", storage.GetObjectValue(apt, "ForeignId"));
			Assert.Same(table.Rows[0], storage.GetObjectRow(apt));

			// Changes made through the storage are written to the table without a reload: loaded
			// stays 1, the same object stays at index 0, and the table gains two rows, one for the
			// pattern and one for the changed occurrence.
			storage.SetObjectValue(apt, "ForeignId", "F2");
			apt.Subject = "Own";
			Appointment pattern = AddWeekly(storage, 4);
			apts.GetOccurrence(pattern, 1).Subject = "Changed";
			Assert.Equal(1, loaded);
			Assert.Same(apt, apts.Items[0]);
			Assert.Equal("F2", table.Rows[0]["ForeignId"]);
			Assert.Equal("Own", table.Rows[0]["Subject"]);
			Assert.Equal(3, table.Rows.Count);

			// An edit made straight to the table reloads everything: row 1 comes back as a new
			// pattern object with its recurrence and changed occurrence rebuilt from the rows.
			table.Rows[1]["Subject"] = "Outside";
			Assert.Equal(2, loaded);
			Appointment reloaded = apts.Items[1];
			Assert.NotSame(pattern, reloaded);
			Assert.Equal("Outside", reloaded.Subject);
			Assert.Equal(RecurrenceType.Weekly, reloaded.RecurrenceInfo.Type);
			Assert.Equal("Changed", apts.GetOccurrence(reloaded, 1).Subject);
			// The row at Monday 9:00 plus the pattern's four Mondays, one of them the changed
			// occurrence, make five items in the 30 days.
			Assert.Equal(5, storage.GetAppointments(Monday.Date, Monday.AddDays(30)).Count);

			// Clearing a mapping reloads as well, and the subject then comes back empty.
			apts.Mappings.Subject = null;
			Assert.Equal(3, loaded);
			Assert.Equal("", apts.Items[0].Subject);
		}

		[Fact]
		public void ResourceEventsAndCancel() {
			SchedulerStorage storage = new SchedulerStorage();
			List<string> log = new List<string>();
			// Cancelling for the caption "No" makes Add return -1 and skips Inserted, so the log
			// has Inserting twice but Inserted once.
			storage.ResourceInserting += delegate(object s, PersistentObjectCancelEventArgs e) { log.Add("Inserting"); e.Cancel = ((Resource)e.Object).Caption == "No"; };
			storage.ResourceInserted += delegate { log.Add("Inserted"); };
			storage.ResourceChanged += delegate { log.Add("Changed"); };
			storage.ResourceDeleted += delegate { log.Add("Deleted"); };
			Resource room = new Resource(1, "Room");
			storage.Resources.Add(room);
			Assert.Equal(-1, storage.Resources.Add(new Resource(2, "No")));
			Assert.True(storage.Resources.Items.ResourceExists(1));
			Assert.False(storage.Resources.Items.ResourceExists(2));
			room.Caption = "Hall";
			room.Delete();
			Assert.Equal(new[] { "Inserting", "Inserted", "Inserting", "Changed", "Deleted" }, log);
			Assert.Equal(0, storage.Resources.Items.Count);
		}

		[Fact]
		public void ReminderFiresWhenDueAndNotWhenRemindersAreOff() {
			// Runs the same scenario with reminders on and then off, each pass with a storage of
			// its own that it disposes.
			foreach (bool enabled in new[] { true, false }) {
				SchedulerStorage storage = new SchedulerStorage();
				storage.EnableReminders = enabled;
				ManualResetEvent alerted = new ManualResetEvent(false);
				Appointment due = null;
				storage.ReminderAlert += delegate(object s, ReminderEventArgs e) { due = e.Reminders[0].Appointment; alerted.Set(); };
				// Later starts in 30 minutes with the default lead time; Soon starts in 10 minutes
				// with an 11-minute lead time, so its alert time has already passed when it is
				// added.
				Appointment later = Make(storage, AppointmentType.Normal, "Later", DateTime.Now.AddMinutes(30), 30);
				later.HasReminder = true;
				storage.Appointments.Add(later);
				Appointment soon = Make(storage, AppointmentType.Normal, "Soon", DateTime.Now.AddMinutes(10), 30);
				soon.HasReminder = true;
				soon.Reminder.TimeBeforeStart = TimeSpan.FromMinutes(11);
				storage.Appointments.Add(soon);
				// With reminders off, waiting 1.5 seconds without an alert is the pass condition;
				// with them on, the alert may take up to 5 seconds.
				Assert.Equal(enabled, alerted.WaitOne(enabled ? 5000 : 1500));
				Assert.Same(enabled ? soon : null, due);
				storage.Dispose();
			}
		}

		[Fact]
		public void DisposeEmptiesAndAMissingExchangeGivesNull() {
			SchedulerStorage storage = new SchedulerStorage();
			storage.Appointments.Add(Make(storage, AppointmentType.Normal, "A", Monday, 30));
			// Exchange classes are looaded by assembly and type name; a missing assembly, or a
			// missing type in an existing one, gives null rather than an exception.
			Assert.Null(ExchangeHelper.CreateImporter(storage, "Missing.Exchange", "Missing.Importer"));
			Assert.Null(ExchangeHelper.CreateExporter(storage, typeof(SchedulerStorage).Assembly.FullName, "Missing.Exporter"));
			storage.Dispose();
			// After Dispose the storage is empty, even for the widest range.
			Assert.Equal(0, storage.GetAppointments(DateTime.MinValue, DateTime.MaxValue).Count);
		}

		[Fact]
		public void VCalendarExportThenImportGivesTheSameAppointments() {
			SchedulerStorage storage = new SchedulerStorage();
			// The subject holds an equals sign and a line break, which the export has to escape
			// and the import restore.
			storage.Appointments.Add(Make(storage, AppointmentType.Normal, "Plain = text\r\nnext line", Monday, 45));
			// A day-long all-day appointment with a 30-minute reminder checks that both flags
			// survive the trip.
			Appointment allDay = Make(storage, AppointmentType.Normal, "All day", Monday.Date.AddDays(1), 24 * 60);
			allDay.AllDay = true;
			allDay.HasReminder = true;
			allDay.Reminder.TimeBeforeStart = TimeSpan.FromMinutes(30);
			storage.Appointments.Add(allDay);
			Appointment weekly = AddWeekly(storage, 4);
			weekly.Location = "Room";
			storage.Appointments.GetOccurrence(weekly, 1).Delete();
			Appointment monthly = Make(storage, AppointmentType.Pattern, "Monthly", Monday, 30);
			monthly.RecurrenceInfo.Type = RecurrenceType.Monthly;
			monthly.RecurrenceInfo.WeekOfMonth = WeekOfMonth.Last;
			monthly.RecurrenceInfo.WeekDays = WeekDays.Friday;
			monthly.RecurrenceInfo.Range = RecurrenceRange.EndByDate;
			monthly.RecurrenceInfo.End = new DateTime(2024, 9, 1);
			storage.Appointments.Add(monthly);
			// The import reads a new stream over the exported bytes, so it starts at position 0.
			MemoryStream stream = new MemoryStream();
			storage.ExportToVCalendar(stream);

			SchedulerStorage copy = new SchedulerStorage();
			copy.ImportFromVCalendar(new MemoryStream(stream.ToArray()));
			Assert.Equal(Describe(storage), Describe(copy));
			// Item 2 is the weekly pattern, added third; its deleted occurrence 1 comes back as an
			// exception with the same index.
			Appointment imported = copy.Appointments.Items[2];
			Assert.Equal(AppointmentType.DeletedOccurrence, imported.GetExceptions()[0].Type);
			Assert.Equal(1, imported.GetExceptions()[0].RecurrenceIndex);
		}
		/// <summary>
		/// Builds a text fingerprint of a storage: for each item its type, subject, location,
		/// times, all-day flag, reminder lead (zero when none) and exception count, for patterns
		/// also the rule (with the end date only under EndByDate), and the start of each occurrence
		/// in the year queried. Equal fingerprints mean the same appointments came back in the same
		/// order.
		/// </summary>
		static string Describe(SchedulerStorage storage) {
			List<string> result = new List<string>();
			foreach (Appointment apt in storage.Appointments.Items) {
				RecurrenceInfo info = apt.RecurrenceInfo;
				result.Add(string.Join("|", apt.Type, apt.Subject, apt.Location, apt.Start, apt.End, apt.AllDay, apt.HasReminder ? apt.Reminder.TimeBeforeStart : TimeSpan.Zero, apt.GetExceptions().Count));
				if (apt.Type == AppointmentType.Pattern)
					result.Add(string.Join("|", info.Type, info.WeekDays, info.WeekOfMonth, info.Periodicity, info.Range, info.Range == RecurrenceRange.EndByDate ? info.End.Date : DateTime.MinValue, info.OccurrenceCount));
				foreach (Appointment occurrence in storage.GetAppointments(new DateTime(2024, 1, 1), new DateTime(2025, 1, 1)))
					if (occurrence.RecurrencePattern == apt)
						result.Add(occurrence.Start.ToString());
			}
			return string.Join("\n", result.ToArray());
		}

		[Fact]
		public void VCalendarImportOfAMissingPathFailsWithTheFileError() {
			// A missing file surfaces as FileNotFoundException instead of being swallowed.
			Assert.Throws<FileNotFoundException>(() => new SchedulerStorage().ImportFromVCalendar(Path.Combine(Path.GetTempPath(), "missing" + Guid.NewGuid().ToString("N") + ".vcs")));
		}
	}
}
