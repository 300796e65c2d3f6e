/*
 * Exercises the scheduler's Outlook import, export and two-way sync against the default calendar
 * folder, reached through Outlook interop. Calendar empties that folder and returns its Items, so
 * each test starts from nothing. AddItem and AddSeries build Outlook appointments, while Make and
 * AddPattern build scheduler ones. BoundStorage backs a storage with a DataTable that has an extra
 * OutlookId column; the sync tests read that column through Id to see which Outlook entry each
 * appointment is linked to. Field sets are compared as object arrays, so a single failure shows
 * every field.
 */
using System;
using System.Data;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Outlook;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Tests {
	// The calendar stand-in is one per process; each test empties it first.
	public class Part010OutlookTests {
		/// <summary>
		/// The time every test starts from; it falls on a Monday, which the weekly Monday patterns
		/// and the exception dates below are worked from.
		/// </summary>
		static readonly DateTime Monday = new DateTime(2026, 1, 5, 9, 0, 0);

		static Items Calendar() {
			Items items = new ApplicationClass().GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items;
			// Outlook collections start at 1, so the loop deletes item 1 until none are left;
			// deleting by a rising index would skip every other item.
			while (items.Count > 0)
				((AppointmentItem)items[1]).Delete();
			return items;
		}
		static AppointmentItem Item(int index) {
			// Each call fetches the folder afresh, so the result reflects changes made since the
			// last read.
			return (AppointmentItem)new ApplicationClass().GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items[index];
		}
		static AppointmentItem AddItem(string subject, DateTime start, int minutes) {
			AppointmentItem item = (AppointmentItem)new ApplicationClass().CreateItem(OlItemType.olAppointmentItem);
			item.Subject = subject;
			item.Start = start;
			item.End = start.AddMinutes(minutes);
			item.Save();
			return item;
		}
		// A daily series of three, every other day, its second occurrence changed and its third deleted.
		static AppointmentItem AddSeries(string subject) {
			// The series starts at 11:00 on Monday, 30 minutes long, and repeats every second day
			// three times: Monday, Wednesday and Friday.
			AppointmentItem item = AddItem(subject, Monday.AddHours(2), 30);
			RecurrencePattern pattern = item.GetRecurrencePattern();
			pattern.RecurrenceType = OlRecurrenceType.olRecursDaily;
			pattern.Interval = 2;
			pattern.Occurrences = 3;
			// Fifty hours after 09:00 Monday is Wednesday 11:00, the second occurrence; 98 hours
			// is Friday 11:00, the third.
			AppointmentItem occurrence = pattern.GetOccurrence(Monday.AddHours(50));
			occurrence.Subject = "Moved";
			occurrence.Save();
			pattern.GetOccurrence(Monday.AddHours(98)).Delete();
			return item;
		}
		static Appointment Make(SchedulerStorage storage, AppointmentType type, string subject, DateTime start) {
			Appointment apt = storage.CreateAppointment(type);
			apt.Subject = subject;
			apt.Start = start;
			apt.Duration = TimeSpan.FromHours(1);
			return apt;
		}
		static Appointment AddPattern(SchedulerStorage storage, RecurrenceType type, WeekDays days, WeekOfMonth week) {
			// Each pattern starts Monday 09:00, lasts an hour and ends after four occurrences.
			Appointment pattern = Make(storage, AppointmentType.Pattern, "Series", Monday);
			pattern.RecurrenceInfo.Type = type;
			pattern.RecurrenceInfo.WeekDays = days;
			pattern.RecurrenceInfo.WeekOfMonth = week;
			pattern.RecurrenceInfo.Range = RecurrenceRange.OccurrenceCount;
			pattern.RecurrenceInfo.OccurrenceCount = 4;
			storage.Appointments.Add(pattern);
			return pattern;
		}
		static SchedulerStorage BoundStorage() {
			SchedulerStorage storage = new SchedulerStorage();
			DataTable table = new DataTable();
			foreach (string name in new string[] { "Subject", "Type", "RecurrenceInfo", "OutlookId" })
				table.Columns.Add(name, name == "Type" ? typeof(int) : typeof(string));
			table.Columns.Add("Start", typeof(DateTime));
			table.Columns.Add("End", typeof(DateTime));
			DevExpress.XtraScheduler.Data.AppointmentMappingInfo m = storage.Appointments.Mappings;
			m.Start = "Start"; m.End = "End"; m.Subject = "Subject"; m.Type = "Type"; m.RecurrenceInfo = "RecurrenceInfo";
			storage.Appointments.DataSource = table;
			return storage;
		}
		static object Id(SchedulerStorage storage, Appointment apt) {
			return storage.GetObjectValue(apt, "OutlookId");
		}

		[Fact]
		public void ExportToOutlook_WritesFieldsPatternAndExceptions() {
			Items items = Calendar();
			SchedulerStorage storage = new SchedulerStorage();
			Appointment apt = Make(storage, AppointmentType.Normal, "Review", Monday);
			apt.Location = "Room 1";
			apt.Description = "Agenda";
			apt.HasReminder = true;
			apt.Reminder.TimeBeforeStart = TimeSpan.FromMinutes(10);
			apt.StatusId = storage.Appointments.Statuses.GetStandardStatusId(AppointmentStatusType.Tentative);
			storage.Appointments.Add(apt);
			// Monday and Wednesday weekly for four occurrences gives Mon, Wed, next Mon, next Wed.
			// Occurrence 1, the Wednesday at +2 days, is renamed, and occurrence 2, the Monday at
			// +7 days, is deleted; these are the two exceptions checked below.
			Appointment pattern = AddPattern(storage, RecurrenceType.Weekly, WeekDays.Monday | WeekDays.Wednesday, WeekOfMonth.None);
			storage.Appointments.GetOccurrence(pattern, 1).Subject = "Moved";
			storage.Appointments.GetOccurrence(pattern, 2).Delete();

			storage.ExportToOutlook();

			// Two items: the plain appointment and one recurring master. The changed and deleted
			// occurrences become exceptions of that master, not items of their own.
			Assert.Equal(2, items.Count);
			AppointmentItem item = Item(1);
			Assert.Equal(new object[] { Monday, Monday.AddHours(1), "Review", "Room 1", "Agenda", false, true, 10, OlBusyStatus.olTentative, false },
				new object[] { item.Start, item.End, item.Subject, item.Location, item.Body, item.AllDayEvent, item.ReminderSet, item.ReminderMinutesBeforeStart, item.BusyStatus, item.IsRecurring });
			RecurrencePattern rule = Item(2).GetRecurrencePattern();
			// The Outlook pattern keeps interval 1, the Monday and Wednesday mask, four
			// occurrences, the date part of the start, and a 60-minute duration.
			Assert.Equal(new object[] { OlRecurrenceType.olRecursWeekly, 1, OlDaysOfWeek.olMonday | OlDaysOfWeek.olWednesday, 4, Monday.Date, 60 },
				new object[] { rule.RecurrenceType, rule.Interval, rule.DayOfWeekMask, rule.Occurrences, rule.PatternStartDate, rule.Duration });
			Assert.Equal(2, rule.Exceptions.Count);
			// The Exceptions collection also starts at 1, in date order.
			Assert.Equal(Monday.AddDays(2), rule.Exceptions[1].OriginalDate);
			Assert.Equal("Moved", rule.Exceptions[1].AppointmentItem.Subject);
			Assert.Equal(Monday.AddDays(7), rule.Exceptions[2].OriginalDate);
			Assert.True(rule.Exceptions[2].Deleted);
		}

		[Fact]
		public void ImportFromOutlook_MakesAppointmentsPatternsAndExceptions() {
			Calendar();
			// 1440 minutes from midnight is a full day, so the import is expected to give an
			// all-day appointment running from Monday.Date to the next midnight.
			AppointmentItem item = AddItem("Trip", Monday.Date, 1440);
			item.AllDayEvent = true;
			item.Location = "Away";
			item.Body = "Notes";
			item.ReminderSet = true;
			item.ReminderMinutesBeforeStart = 20;
			item.BusyStatus = OlBusyStatus.olOutOfOffice;
			AddSeries("Series");
			SchedulerStorage storage = new SchedulerStorage();

			storage.ImportFromOutlook();

			Assert.Equal(2, storage.Appointments.Items.Count);
			Appointment apt = storage.Appointments.Items[0];
			Assert.Equal(new object[] { AppointmentType.Normal, Monday.Date, Monday.Date.AddDays(1), "Trip", "Away", "Notes", true, TimeSpan.FromMinutes(20), AppointmentStatusType.OutOfOffice },
				new object[] { apt.Type, apt.Start, apt.End, apt.Subject, apt.Location, apt.Description, apt.AllDay, apt.Reminder.TimeBeforeStart, storage.Appointments.Statuses[apt.StatusId].Type });
			Appointment pattern = storage.Appointments.Items[1];
			RecurrenceInfo info = pattern.RecurrenceInfo;
			Assert.Equal(new object[] { AppointmentType.Pattern, RecurrenceType.Daily, 2, RecurrenceRange.OccurrenceCount, 3, Monday.AddHours(2), TimeSpan.FromMinutes(30) },
				new object[] { pattern.Type, info.Type, info.Periodicity, info.Range, info.OccurrenceCount, info.Start, info.Duration });
			AppointmentBaseCollection exceptions = pattern.GetExceptions();
			Assert.Equal(2, exceptions.Count);
			// RecurrenceIndex counts from 0: Outlook's second occurrence comes back as index 1 and
			// its deleted third occurrence as index 2.
			Assert.Equal(new object[] { AppointmentType.ChangedOccurrence, 1, "Moved", AppointmentType.DeletedOccurrence, 2 },
				new object[] { exceptions[0].Type, exceptions[0].RecurrenceIndex, exceptions[0].Subject, exceptions[1].Type, exceptions[1].RecurrenceIndex });
		}

		// A daily rule on some week days goes out as a weekly rule of interval 0 and comes back daily;
		// a week-of-month rule keeps its day mask and instance.
		[Fact]
		public void ExportThenImport_KeepsWorkDayAndWeekOfMonthRules() {
			Calendar();
			SchedulerStorage source = new SchedulerStorage();
			AddPattern(source, RecurrenceType.Daily, WeekDays.WorkDays, WeekOfMonth.None);
			AddPattern(source, RecurrenceType.Monthly, WeekDays.Friday, WeekOfMonth.Last);
			source.ExportToOutlook();
			SchedulerStorage target = new SchedulerStorage();

			target.ImportFromOutlook();

			RecurrenceInfo daily = target.Appointments.Items[0].RecurrenceInfo, monthly = target.Appointments.Items[1].RecurrenceInfo;
			Assert.Equal(new object[] { RecurrenceType.Daily, WeekDays.WorkDays, 1, 4 }, new object[] { daily.Type, daily.WeekDays, daily.Periodicity, daily.OccurrenceCount });
			Assert.Equal(new object[] { RecurrenceType.Monthly, WeekDays.Friday, WeekOfMonth.Last, 4 }, new object[] { monthly.Type, monthly.WeekDays, monthly.WeekOfMonth, monthly.OccurrenceCount });
		}

		[Fact]
		public void SynchronizeStorageWithOutlook_AddsUpdatesAndDeletesByEntryId() {
			Calendar();
			AppointmentItem single = AddItem("Review", Monday, 60);
			AppointmentItem series = AddSeries("Series");
			SchedulerStorage storage = BoundStorage();
			// "Local" has no OutlookId; after the sync only the two Outlook entries remain, so
			// unlinked storage appointments are removed.
			storage.Appointments.Add(Make(storage, AppointmentType.Normal, "Local", Monday));

			storage.SynchronizeStorageWithOutlook("OutlookId");

			Assert.Equal(2, storage.Appointments.Items.Count);
			Appointment pattern = storage.Appointments.Items[1];
			// Linked appointments carry the Outlook EntryID, and each exception carries the
			// master's EntryID followed by its RecurrenceIndex, "1" or "2".
			Assert.Equal(single.EntryID, Id(storage, storage.Appointments.Items[0]));
			Assert.Equal(series.EntryID, Id(storage, pattern));
			Assert.Equal(series.EntryID + "1", Id(storage, pattern.GetExceptions()[0]));
			Assert.Equal(series.EntryID + "2", Id(storage, pattern.GetExceptions()[1]));

			single.Subject = "Retro";
			// After renaming the single item and deleting the series in Outlook, two syncs in a
			// row must leave one appointment, updated in place: no insert event fires, and the
			// second sync changes nothing.
			series.Delete();
			int inserted = 0;
			storage.AppointmentsInserted += delegate { inserted++; };
			storage.SynchronizeStorageWithOutlook("OutlookId");
			storage.SynchronizeStorageWithOutlook("OutlookId");

			Assert.Equal(0, inserted);
			Appointment apt = (Appointment)Assert.Single(storage.Appointments.Items);
			Assert.Equal(new object[] { "Retro", single.EntryID }, new object[] { apt.Subject, Id(storage, apt) });
		}

		[Fact]
		public void SynchronizeOutlookWithStorage_WritesLinkedItemsAndDropsTheRest() {
			Items items = Calendar();
			// "Stray" has no counterpart in the storage and is expected to be dropped from the
			// calendar.
			AddItem("Stray", Monday, 30);
			SchedulerStorage storage = BoundStorage();
			Appointment apt = Make(storage, AppointmentType.Normal, "Review", Monday);
			storage.Appointments.Add(apt);
			Appointment pattern = AddPattern(storage, RecurrenceType.Weekly, WeekDays.Monday, WeekOfMonth.None);
			Appointment changed = storage.Appointments.GetOccurrence(pattern, 1);
			changed.Subject = "Moved";

			// Storage is now the source: Outlook gets the appointment and the series, and each
			// storage row gets back its item's EntryID, with the changed occurrence keyed as the
			// master's EntryID plus "1".
			storage.SynchronizeOutlookWithStorage("OutlookId");

			Assert.Equal(2, items.Count);
			Assert.Equal(new object[] { "Review", Id(storage, apt), "Series", Id(storage, pattern), Item(2).EntryID + "1" },
				new object[] { Item(1).Subject, Item(1).EntryID, Item(2).Subject, Item(2).EntryID, Id(storage, changed) });
			// Occurrence 1 of a weekly Monday pattern is the next Monday, 7 days on, and it must
			// carry the new subject in Outlook.
			Assert.Equal("Moved", Item(2).GetRecurrencePattern().GetOccurrence(Monday.AddDays(7)).Subject);

			apt.Subject = "Retro";
			// A second sync rewrites the linked item in place instead of adding another, so the
			// count stays at 2.
			storage.SynchronizeOutlookWithStorage("OutlookId");

			Assert.Equal(2, items.Count);
			Assert.Equal(new object[] { "Retro", Id(storage, apt) }, new object[] { Item(1).Subject, Item(1).EntryID });
		}

		class FieldId : IGetAppointmentForeignId {
			/// <summary>
			/// Uses the appointment's "Id" custom field as its foreign key; DBNull there means the
			/// appointment is not linked.
			/// </summary>
			public object GetForeignId(Appointment apt) {
				return apt.CustomFields["Id"];
			}
		}
		[Fact]
		public void CorrespondenceHelper_IndexesByForeignIdAndListsTheUnlinked() {
			SchedulerStorage storage = new SchedulerStorage();
			Appointment linked = Make(storage, AppointmentType.Normal, "Linked", Monday);
			linked.CustomFields["Id"] = "A";
			Appointment unlinked = Make(storage, AppointmentType.Normal, "Unlinked", Monday);
			unlinked.CustomFields["Id"] = DBNull.Value;
			storage.Appointments.Add(linked);
			storage.Appointments.Add(unlinked);
			Appointment pattern = AddPattern(storage, RecurrenceType.Daily, WeekDays.EveryDay, WeekOfMonth.None);
			pattern.CustomFields["Id"] = "P";
			Appointment changed = storage.Appointments.GetOccurrence(pattern, 1);
			changed.CustomFields["Id"] = "P1";
			AppointmentCorrespondenceHelper helper = new AppointmentCorrespondenceHelper(new FieldId());

			// With false, the table keys "A", "P" and the changed occurrence "P1", three in all,
			// and the DBNull appointment is listed as the only unlinked one.
			helper.CreateOutlookEntryIdTable(storage.Appointments.Items, false);
			Assert.Equal(3, helper.OutlookEntryIdTable.Count);
			Assert.Same(changed, helper.OutlookEntryIdTable["P1"]);
			Assert.Same(unlinked, Assert.Single(helper.NonLinkedAppointments));

			// With true, the table holds two of those three entries, and the unlinked list stays
			// the same.
			helper.CreateOutlookEntryIdTable(storage.Appointments.Items, true);
			Assert.Equal(2, helper.OutlookEntryIdTable.Count);
			Assert.Same(unlinked, Assert.Single(helper.NonLinkedAppointments));
		}
	}
}
