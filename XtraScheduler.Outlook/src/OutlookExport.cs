/*
 * Pushes the appointments of a scheduler storage into an Outlook calendar through COM interop.
 * Export hands the exporter to an OutlookExchange. When Perform is later called with the
 * calendar's Items and the application, those are kept only while ExportAppointments runs. That
 * run builds an EntryID table from the storage, then walks the Outlook items. Items matching a
 * storage appointment are overwritten. Items with no match are queued and deleted only in
 * synchronization mode. Storage appointments still unmatched are created as new Outlook items.
 * OutlookExportSynchronizer runs the export in synchronization mode and writes each saved item's
 * EntryID back into the storage's foreign id field.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using DevExpress.XtraScheduler.Exchange;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler;

namespace DevExpress.XtraScheduler.Outlook {
	#region IGetAppointmentForeignId
	/// <summary>
	/// Supplies the foreign id that links an appointment to an external item; OutlookExport
	/// implements it explicitly by raising its GetAppointmentForeignId event.
	/// </summary>
	public interface IGetAppointmentForeignId {
		object GetForeignId(Appointment apt);
	}
	#endregion

	#region OutlookExport
	public class OutlookExport : AppointmentExporter, IPerformable, IGetAppointmentForeignId {
		#region Fields
		/// <summary>
		/// Set by Perform and reset to null in its finally block, so these are usable only during
		/// ExportAppointments.
		/// </summary>
		Microsoft.Office.Interop.Outlook.Items calendarItems;
		Microsoft.Office.Interop.Outlook._Application app;
		/// <summary>
		/// Outlook items that matched no storage appointment. Each gets an extra COM reference when
		/// queued, so it outlives the release in the scan loop until the deletion pass.
		/// </summary>
		readonly ArrayList appointmentItemsToDelete = new ArrayList();
		protected AppointmentCorrespondenceHelper correspondenceHelper;
		/// <summary>
		/// Maps scheduler status types to Outlook busy states. WorkingElsewhere has no separate
		/// target here and is written as olFree.
		/// </summary>
		static readonly Hashtable htXtraSchedulerStatusToOutlookStatus;
		/// <summary>
		/// When false, unmatched Outlook items are only released, never deleted.
		/// </summary>
		bool synchronizationMode = false;
		ExportAppointmentEventHandler onAppointmentItemAdded;
		#endregion

		static OutlookExport() {
			htXtraSchedulerStatusToOutlookStatus = new Hashtable();
			htXtraSchedulerStatusToOutlookStatus[AppointmentStatusType.Busy] = Microsoft.Office.Interop.Outlook.OlBusyStatus.olBusy;
			htXtraSchedulerStatusToOutlookStatus[AppointmentStatusType.Free] = Microsoft.Office.Interop.Outlook.OlBusyStatus.olFree;
			htXtraSchedulerStatusToOutlookStatus[AppointmentStatusType.OutOfOffice] = Microsoft.Office.Interop.Outlook.OlBusyStatus.olOutOfOffice;
			htXtraSchedulerStatusToOutlookStatus[AppointmentStatusType.Tentative] = Microsoft.Office.Interop.Outlook.OlBusyStatus.olTentative;
			htXtraSchedulerStatusToOutlookStatus[AppointmentStatusType.WorkingElsewhere] = Microsoft.Office.Interop.Outlook.OlBusyStatus.olFree;
		}
		#region Properties

		public bool SynchronizationMode { get { return synchronizationMode; } set { synchronizationMode = value; } }

		#region OutlookAppointmentItemAdded
		public event ExportAppointmentEventHandler OutlookAppointmentItemAdded {
			add { onAppointmentItemAdded = Delegate.Combine(onAppointmentItemAdded, value) as ExportAppointmentEventHandler; }
			remove { onAppointmentItemAdded = Delegate.Remove(onAppointmentItemAdded, value) as ExportAppointmentEventHandler; }
		}
		/// <summary>
		/// Called after each Outlook item is saved, so handlers see the item's final state.
		/// </summary>
		void RaiseOutlookAppointmentItemAdded(Microsoft.Office.Interop.Outlook.AppointmentItem olApt, Appointment apt) {
			if (onAppointmentItemAdded != null) {
				OutlookExportAppointmentEventArgs e = new OutlookExportAppointmentEventArgs(apt, olApt);
				onAppointmentItemAdded(this, e);
			}
		}
		#endregion

		#endregion

		public OutlookExport(SchedulerStorage storage)
			: base(storage) {
			this.correspondenceHelper = new AppointmentCorrespondenceHelper(this);
		}

		#region IGetAppointmentForeignId Members

		/// <summary>
		/// Returns whatever a GetAppointmentForeignId handler stored into e.Id for this
		/// appointment.
		/// </summary>
		object IGetAppointmentForeignId.GetForeignId(Appointment apt) {
			ExchangeAppointmentEventArgs e = new ExchangeAppointmentEventArgs(apt);
			RaiseGetAppointmentForeignId(e);
			return e.Id;
		}
		#endregion

		/// <summary>
		/// The export goes through OutlookExchange, built around this exporter; nothing is written
		/// to the stream here.
		/// </summary>
		public override void Export(Stream stream) {
			OutlookExchange outlookExchange = new OutlookExchange(this);
			outlookExchange.MakeExchange();
		}
		#region IPerformable Members
		/// <summary>
		/// The finally clears both fields even when the export throws, so no Outlook references are
		/// kept afterwards.
		/// </summary>
		void IPerformable.Perform(Microsoft.Office.Interop.Outlook.Items calendarItems, Microsoft.Office.Interop.Outlook._Application app) {
			this.calendarItems = calendarItems;
			this.app = app;
			try {
				ExportAppointments();
			} finally {
				this.calendarItems = null;
				this.app = null;
			}
		}


		#endregion
		/// <summary>
		/// The order is required: the table must exist before synchronization removes matched
		/// entries from it, and only the leftovers are then created as new items.
		/// </summary>
		void ExportAppointments() {
			PrepareSynchronization();
			SynchronizeExportAppointments();
			AppointmentBaseCollection nonLinkedAppointments = correspondenceHelper.NonLinkedAppointments;
			int count = nonLinkedAppointments.Count;
			for (int i = 0; i < count; i++)
				ExportXtraAppointment(nonLinkedAppointments[i]);
		}
		void PrepareSynchronization() {
			correspondenceHelper.CreateOutlookEntryIdTable(base.Storage.Appointments.Items, true);
		}
		void SynchronizeExportAppointments() {
			this.appointmentItemsToDelete.Clear();
			// Outlook collections are 1-based, hence the loop from 1 to Count inclusive.
			int count = calendarItems.Count;
			for (int i = 1; i <= count; i++) {
				Microsoft.Office.Interop.Outlook.AppointmentItem olApt = calendarItems[i] as Microsoft.Office.Interop.Outlook.AppointmentItem;
				try {
					SynchronizeExportAppointment(olApt);
				} finally {
					// Queued items are released later in the deletion loop, so releasing them here
					// would leave that loop with a dead object.
					if (!appointmentItemsToDelete.Contains(olApt))
						Marshal.ReleaseComObject(olApt);
					olApt = null;
				}
			}
			// Appointments still in the table had no Outlook item with their EntryID, so they join
			// the non-linked list and are created fresh by ExportAppointments.
			correspondenceHelper.NonLinkedAppointments.AddRange(correspondenceHelper.OutlookEntryIdTable.Values);
			count = appointmentItemsToDelete.Count;
			for (int i = 0; i < count; i++) {
				Microsoft.Office.Interop.Outlook.AppointmentItem olApt = (Microsoft.Office.Interop.Outlook.AppointmentItem)appointmentItemsToDelete[i];
				// Outside synchronization mode the queued items are just released, leaving the
				// Outlook calendar untouched.
				if (SynchronizationMode)
					olApt.Delete();
				Marshal.ReleaseComObject(olApt);
			}
		}
		/// <summary>
		/// A match overwrites the Outlook item and is removed from the table so it is not exported
		/// a second time as a new item.
		/// </summary>
		void SynchronizeExportAppointment(Microsoft.Office.Interop.Outlook.AppointmentItem olApt) {
			string key = olApt.EntryID;
			Appointment apt = (Appointment)correspondenceHelper.OutlookEntryIdTable[key];
			if (apt == null) {
				Marshal.AddRef(Marshal.GetIUnknownForObject(olApt));
				this.appointmentItemsToDelete.Add(olApt);
				return;
			}
			ExportXtraAppointment(olApt, apt, true);
			correspondenceHelper.OutlookEntryIdTable.Remove(key);
		}
		void ExportXtraAppointment(Appointment apt) {
			// A created item that isn't an AppointmentItem is skipped. Errors while filling it are
			// swallowed, so one bad appointment does not stop the rest.
			Microsoft.Office.Interop.Outlook.AppointmentItem olApt = app.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem) as Microsoft.Office.Interop.Outlook.AppointmentItem;
			if (olApt == null) return;
			try {
				ExportXtraAppointment(olApt, apt, false);
			} catch {
			} finally {
				Marshal.ReleaseComObject(olApt);
				olApt = null;
			}
		}
		void ExportXtraAppointment(Microsoft.Office.Interop.Outlook.AppointmentItem olApt, Appointment apt, bool synchronization) {
			// When a recurring Outlook item is overwritten, its old exceptions and recurrence are
			// removed first so they cannot survive next to the new values.
			if (synchronization && olApt.IsRecurring) {
				RemoveExceptions(olApt);
			}
			ExportAppointmentCore(olApt, apt);
			// For a series, the recurrence is set and the item saved before the exceptions are
			// exported, so exceptions are applied only to the stored series.
			if (apt.Type == AppointmentType.Pattern) {
				Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern = olApt.GetRecurrencePattern();
				try {
					ExportRecurrencePattern(olPattern, apt);
					olApt.Save();
					RaiseOutlookAppointmentItemAdded(olApt, apt);
					ExportExceptions(olPattern, apt);
				} finally {
					Marshal.ReleaseComObject(olPattern);
					olPattern = null;
				}
			} else {
				olApt.Save();
				RaiseOutlookAppointmentItemAdded(olApt, apt);
			}
		}
		/// <summary>
		/// Deletes each exception occurrence still present, then ClearRecurrencePattern turns the
		/// item back into a single appointment.
		/// </summary>
		void RemoveExceptions(Microsoft.Office.Interop.Outlook.AppointmentItem olApt) {
			Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern = olApt.GetRecurrencePattern();
			try {
				RemoveExceptions(olPattern);
			} finally {
				Marshal.ReleaseComObject(olPattern);
				olPattern = null;
			}
			olApt.ClearRecurrencePattern();
		}
		void RemoveExceptions(Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern) {
			Microsoft.Office.Interop.Outlook.Exceptions olExceptions = olPattern.Exceptions;
			try {
				RemoveExceptions(olExceptions);
			} finally {
				Marshal.ReleaseComObject(olExceptions);
				olExceptions = null;
			}
		}
		/// <summary>
		/// Each exception object is released in a finally, even if deleting it throws.
		/// </summary>
		void RemoveExceptions(Microsoft.Office.Interop.Outlook.Exceptions olExceptions) {
			int count = olExceptions.Count;
			for (int i = 1; i <= count; i++) {
				Microsoft.Office.Interop.Outlook.Exception olException = olExceptions[i];
				try {
					RemoveException(olException);
				} finally {
					Marshal.ReleaseComObject(olException);
					olException = null;
				}
			}
		}
		void RemoveException(Microsoft.Office.Interop.Outlook.Exception exception) {
			// Exceptions already marked deleted are skipped; only modified occurrences have an
			// item to delete.
			if (exception.Deleted) return;
			Microsoft.Office.Interop.Outlook.AppointmentItem apt = exception.AppointmentItem;
			try {
				apt.Delete();
			} finally {
				Marshal.ReleaseComObject(apt);
				apt = null;
			}
		}
		/// <summary>
		/// Shared by series, single items and individual occurrences. With no reminder the lead
		/// time is reset to 5 minutes while ReminderSet stays false. Otherwise the lead time is
		/// counted in minutes, e.g. 1 h 30 min gives 90.
		/// </summary>
		void ExportAppointmentCore(Microsoft.Office.Interop.Outlook.AppointmentItem olApt, Appointment apt) {
			olApt.Start = apt.Start;
			olApt.End = apt.End;
			olApt.Subject = apt.Subject;
			olApt.AllDayEvent = apt.AllDay;
			olApt.Location = apt.Location;
			olApt.Body = apt.Description;
			olApt.ReminderSet = apt.HasReminder;
			if (apt.HasReminder)
				olApt.ReminderMinutesBeforeStart = DateTimeHelper.Divide(apt.Reminder.TimeBeforeStart, TimeSpan.FromMinutes(1));
			else
				olApt.ReminderMinutesBeforeStart = 5;
			// The status is looked up by StatusId in the storage's status list, and its type is
			// mapped through the static table.
			olApt.BusyStatus = ConvertStatusType(base.Storage.Appointments.Statuses[apt.StatusId].Type);
			ExportAppointmentEventArgs e = new OutlookExportAppointmentEventArgs(apt, olApt);
			// Raised before Save, so a handler can still change the Outlook item and have the
			// change stored.
			RaiseOnExportAppointment(e);
		}
		Microsoft.Office.Interop.Outlook.OlBusyStatus ConvertStatusType(AppointmentStatusType status) {
			return (Microsoft.Office.Interop.Outlook.OlBusyStatus)htXtraSchedulerStatusToOutlookStatus[status];
		}
		/// <summary>
		/// Each exception is handled on its own through ExportException, whose failures are
		/// swallowed.
		/// </summary>
		void ExportExceptions(Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern, Appointment pattern) {
			AppointmentBaseCollection exceptions = pattern.GetExceptions();
			int count = exceptions.Count;
			for (int i = 0; i < count; i++)
				ExportException(olPattern, exceptions[i]);
		}
		/// <summary>
		/// The calculator turns the exception's RecurrenceIndex into that occurrence's original
		/// start time, which GetOccurrence uses to find the Outlook occurrence. A deleted
		/// occurrence is saved and then deleted; any other exception gets the core fields. Errors
		/// are swallowed per exception.
		/// </summary>
		void ExportException(Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern, Appointment exception) {
			Appointment pattern = exception.RecurrencePattern;
			OccurrenceCalculator calculator = OccurrenceCalculator.CreateInstance(pattern.RecurrenceInfo);
			DateTime start = calculator.CalcOccurrenceStartTime(exception.RecurrenceIndex);
			Microsoft.Office.Interop.Outlook.AppointmentItem olApt = olPattern.GetOccurrence(start);
			try {
				if (exception.Type == AppointmentType.DeletedOccurrence) {
					olApt.Save();
					olApt.Delete();
				} else {
					ExportAppointmentCore(olApt, exception);
					olApt.Save();
					RaiseOutlookAppointmentItemAdded(olApt, exception);
				}
			} catch {
			} finally {
				Marshal.ReleaseComObject(olApt);
				olApt = null;
			}
		}
		/// <summary>
		/// Only the time of day of the appointment's start and end is written, on top of the
		/// pattern's start date. WeekDays values are cast straight to OlDaysOfWeek, so both must
		/// use the same day bits.
		/// </summary>
		void ExportRecurrencePattern(Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern, Appointment pattern) {
			RecurrenceInfo recurrence = pattern.RecurrenceInfo;
			olPattern.PatternStartDate = recurrence.Start.Date;
			olPattern.StartTime = DateTimeHelper.ToDateTime(pattern.Start.TimeOfDay);
			olPattern.EndTime = DateTimeHelper.ToDateTime(pattern.End.TimeOfDay);
			switch (recurrence.Type) {
				case RecurrenceType.Daily:
					if (recurrence.WeekDays == WeekDays.EveryDay) {
						olPattern.RecurrenceType = Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursDaily;
						olPattern.Interval = recurrence.Periodicity;
					} else {
						olPattern.RecurrenceType = Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursWeekly;
						olPattern.Interval = 0;
						olPattern.DayOfWeekMask = (Microsoft.Office.Interop.Outlook.OlDaysOfWeek)recurrence.WeekDays;
					}
					break;
				case RecurrenceType.Weekly:
					olPattern.RecurrenceType = Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursWeekly;
					olPattern.DayOfWeekMask = (Microsoft.Office.Interop.Outlook.OlDaysOfWeek)recurrence.WeekDays;
					olPattern.Interval = recurrence.Periodicity;
					break;
				case RecurrenceType.Monthly:
					// With no week of month set, the rule repeats on a fixed day number. Otherwise
					// the numeric WeekOfMonth value becomes the Nth instance of the masked
					// weekday.
					if (recurrence.WeekOfMonth == WeekOfMonth.None) {
						olPattern.RecurrenceType = Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursMonthly;
						olPattern.DayOfMonth = recurrence.DayNumber;
						olPattern.Interval = recurrence.Periodicity;
					} else {
						olPattern.RecurrenceType = Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursMonthNth;
						olPattern.Interval = recurrence.Periodicity;
						olPattern.DayOfWeekMask = (Microsoft.Office.Interop.Outlook.OlDaysOfWeek)recurrence.WeekDays;
						olPattern.Instance = (int)recurrence.WeekOfMonth;
					}
					break;
				case RecurrenceType.Yearly:
					// Yearly rules always use interval 1 here, whatever the periodicity.
					olPattern.Interval = 1;
					if (recurrence.WeekOfMonth == WeekOfMonth.None) {
						olPattern.RecurrenceType = Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursYearly;
						olPattern.DayOfMonth = recurrence.DayNumber;
						olPattern.MonthOfYear = recurrence.Month;
					} else {
						olPattern.RecurrenceType = Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursYearNth;
						olPattern.MonthOfYear = recurrence.Month;
						olPattern.DayOfWeekMask = (Microsoft.Office.Interop.Outlook.OlDaysOfWeek)recurrence.WeekDays;
						olPattern.Instance = (int)recurrence.WeekOfMonth;
					}
					break;
			}
			if (recurrence.Range == RecurrenceRange.NoEndDate) {
				olPattern.NoEndDate = true;
				return;
			}
			if (recurrence.Range == RecurrenceRange.EndByDate) {
				olPattern.PatternEndDate = recurrence.End;
				return;
			}
			// Any range other than the two above is treated as a fixed number of occurrences.
			olPattern.Occurrences = recurrence.OccurrenceCount;
			return;
		}
	}
	#endregion

	#region OutlookExportSynchronizer
	/// <summary>
	/// Runs an OutlookExport in synchronization mode and stores the resulting Outlook EntryIDs as
	/// the appointments' foreign ids.
	/// </summary>
	public class OutlookExportSynchronizer : AppointmentExportSynchronizer {
		#region Fields
		readonly OutlookExport exporter;
		#endregion
		public OutlookExportSynchronizer(SchedulerStorage storage)
			: base(storage) {
			this.exporter = new OutlookExport(storage);
		}
		public override void Synchronize() {
			// Handlers are attached for this one call and detached in finally, so repeated calls
			// don't stack duplicate handlers.
			exporter.GetAppointmentForeignId += OnGetAppointmentForeignId;
			exporter.OutlookAppointmentItemAdded += OnOutlookAppointmentItemAdded;
			try {
				exporter.SynchronizationMode = true;
				exporter.Export(Stream.Null);
			} finally {
				exporter.GetAppointmentForeignId -= OnGetAppointmentForeignId;
				exporter.OutlookAppointmentItemAdded -= OnOutlookAppointmentItemAdded;
			}
		}
		void OnGetAppointmentForeignId(object sender, ExchangeAppointmentEventArgs e) {
			// The foreign id is read from the storage field named by ForeignIdFieldName.
			e.Id = base.Storage.GetObjectValue(e.Appointment, base.ForeignIdFieldName);
		}
		void OnOutlookAppointmentItemAdded(object sender, ExportAppointmentEventArgs e) {
			OutlookExportAppointmentEventArgs outlookEvent = (OutlookExportAppointmentEventArgs)e;
			Appointment apt = outlookEvent.Appointment;
			string foreignId = outlookEvent.OutlookAppointment.EntryID;
			// For exceptions the recurrence index is appended to the item's EntryID, e.g. index 3
			// turns "ABC" into "ABC3".
			if (apt.IsException)
				foreignId = foreignId + apt.RecurrenceIndex.ToString().Trim();
			base.Storage.SetObjectValue(apt, base.ForeignIdFieldName, foreignId);
		}
	}
	#endregion

	#region IPerformable
	/// <summary>
	/// Receives the Outlook calendar's Items and the application; OutlookExport uses both only for
	/// the duration of the call.
	/// </summary>
	interface IPerformable {
		void Perform(Microsoft.Office.Interop.Outlook.Items calendarItems, Microsoft.Office.Interop.Outlook._Application app);
	}
	#endregion
}
