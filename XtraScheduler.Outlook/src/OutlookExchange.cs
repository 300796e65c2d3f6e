/*
 * Imports appointments from the default Outlook calendar into a scheduler storage through COM
 * interop, and can also synchronize the storage with that calendar. OutlookExchange gets an
 * Outlook application and walks from its namespace to the calendar folder and then to its items.
 * It hands the items to an IPerformable callback and then releases each COM object. OutlookImport
 * is that callback. It indexes existing appointments by foreign id, matches each Outlook item by
 * EntryID (and occurrences by EntryID plus occurrence index), then updates or creates
 * appointments. In synchronization mode it deletes whatever stayed unmatched, and
 * OutlookImportSynchronizer supplies and stores the foreign ids.
 */
#region Using Directives

using System;
using System.Collections;

using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;

#endregion

namespace DevExpress.XtraScheduler.Outlook {
	#region OutlookExchange
	/// <summary>
	/// Runs a single pass over the Outlook calendar. The callback gets the calendar items and the
	/// application once per MakeExchange call, and both are valid only until the callback returns.
	/// </summary>
	internal class OutlookExchange {
		IPerformable callback;
		internal OutlookExchange(IPerformable callback) {
			this.callback = callback;
		}

		/// <summary>
		/// Prefers an Outlook instance that is already running and starts a new one through
		/// ApplicationClass only when none can be obtained.
		/// </summary>
		Microsoft.Office.Interop.Outlook._Application GetOutlookApplication() {
			Microsoft.Office.Interop.Outlook._Application outlook = GetRunningOutlookApplication();
			if (outlook != null)
				return outlook;
			return new ApplicationClass();
		}
		Microsoft.Office.Interop.Outlook._Application GetRunningOutlookApplication() {
			try {
				// GetActiveObject throws when no instance is registered. The catch turns any such
				// failure into null, so the caller falls back to creating an instance.
				return Marshal.GetActiveObject("Outlook.Application") as Microsoft.Office.Interop.Outlook._Application;
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// Each nested try/finally releases a COM object as soon as the next one has been read from
		/// it. The application is released last, even when an inner step throws.
		/// </summary>
		public void MakeExchange() {
			Microsoft.Office.Interop.Outlook._Application apl = GetOutlookApplication();

			try {
				Microsoft.Office.Interop.Outlook.NameSpace ns = apl.GetNamespace("MAPI");

				Microsoft.Office.Interop.Outlook.MAPIFolder calendarFolder;
				try {
					calendarFolder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
				}
				finally {
					// The namespace is released even if GetDefaultFolder throws; in that case the
					// outer finally still releases the application.
					Marshal.ReleaseComObject(ns);
					ns = null;
				}

				Microsoft.Office.Interop.Outlook.Items calendarItems;
				try {
					calendarItems = calendarFolder.Items;
				}
				finally {
					Marshal.ReleaseComObject(calendarFolder);
					calendarFolder = null;
				}

				try {
					// The callback must finish all work with calendarItems and the application
					// before it returns, because both are released right after.
					callback.Perform(calendarItems, apl);
				}
				finally {
					Marshal.ReleaseComObject(calendarItems);
					calendarItems = null;
				}
			}
			finally {
				Marshal.ReleaseComObject(apl);
				apl = null;

				// Forcing a collection and waiting for finalizers lets runtime callable wrappers
				// that were not released explicitly be finalized before MakeExchange returns.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}
	}
	#endregion
	#region AppointmentCorrespondenceHelper
	/// <summary>
	/// Indexes storage appointments by the foreign id that a caller-supplied accessor returns. The
	/// import removes entries as it matches them, so whatever is left afterwards was not found in
	/// Outlook.
	/// </summary>
	public class AppointmentCorrespondenceHelper {
		IGetAppointmentForeignId foreignIdAccessor;
		Hashtable outlookEntryIdTable = new Hashtable();
		AppointmentBaseCollection nonLinkedAppointments = new AppointmentBaseCollection();
		public AppointmentCorrespondenceHelper(IGetAppointmentForeignId foreignIdAccessor) {
			this.foreignIdAccessor = foreignIdAccessor;
		}
		/// <summary>
		/// Both collections are cleared first, so a repeated call does not keep entries from an
		/// earlier run. With ignoreExceptions true, the exceptions of recurring patterns are not
		/// indexed.
		/// </summary>
		public void CreateOutlookEntryIdTable(AppointmentCollection apts, bool ignoreExceptions) {
			outlookEntryIdTable.Clear();
			nonLinkedAppointments.Clear();
			FillEntryIdTable(apts, nonLinkedAppointments, ignoreExceptions);
		}
		void FillEntryIdTable(ICollection appointments, AppointmentBaseCollection nonLinkedAppointments, bool ignoreExceptions) {
			foreach (Appointment apt in appointments) {
				object id = foreignIdAccessor.GetForeignId(apt);
				// Both null and DBNull count as "no id", and such appointments go to the
				// non-linked list. If two appointments share an id, the later one overwrites the
				// earlier one in the table.
				if (id != null && id != DBNull.Value)
					outlookEntryIdTable[id] = apt;
				else
					nonLinkedAppointments.Add(apt);
				// The recursion adds a pattern's exceptions to the same table and list, so a
				// stored changed or deleted occurrence can be matched by its own foreign id.
				if (!ignoreExceptions) {
					if (apt.Type == AppointmentType.Pattern && apt.HasExceptions)
						FillEntryIdTable(apt.GetExceptions(), nonLinkedAppointments, false);
				}
			}
		}
		/// <summary>
		/// The table is shared state: OutlookImport looks up and removes entries in it while
		/// importing, and reads the remainder when it deletes.
		/// </summary>
		public Hashtable OutlookEntryIdTable { get { return outlookEntryIdTable; } }
		public AppointmentBaseCollection NonLinkedAppointments { get { return nonLinkedAppointments; } }
	}
	#endregion
	#region OutlookImportAppointmentEventArgs
	/// <summary>
	/// Carries the Outlook item next to the scheduler appointment. For a deleted occurrence this is
	/// the item of the recurring pattern, because no item of its own exists.
	/// </summary>
	[System.CLSCompliant(false)]
	public class OutlookImportAppointmentEventArgs : ImportAppointmentEventArgs {
		Microsoft.Office.Interop.Outlook.AppointmentItem olApt;
		public OutlookImportAppointmentEventArgs(Appointment apt, Microsoft.Office.Interop.Outlook.AppointmentItem olApt)
			: base(apt) {
			this.olApt = olApt;
		}
		public Microsoft.Office.Interop.Outlook.AppointmentItem OutlookAppointment { get { return olApt; } }
	}
	#endregion
	#region OutlookImport
	public class OutlookImport : DevExpress.XtraScheduler.Exchange.AppointmentImporter, IPerformable, IGetAppointmentForeignId {
		/// <summary>
		/// Maps Outlook busy statuses to scheduler statuses and is filled once in the static
		/// constructor. ConvertStatusType unboxes the looked-up value, so a status missing from
		/// this table makes the conversion throw.
		/// </summary>
		static Hashtable htOutlookStatusToXtraSchedulerStatus = new Hashtable();
		static System.Reflection.MethodInfo setAppointmentTypeMethod;
		AppointmentCorrespondenceHelper correspondenceHelper;
		static OutlookImport() {
			htOutlookStatusToXtraSchedulerStatus[Microsoft.Office.Interop.Outlook.OlBusyStatus.olBusy] = AppointmentStatusType.Busy;
			htOutlookStatusToXtraSchedulerStatus[Microsoft.Office.Interop.Outlook.OlBusyStatus.olFree] = AppointmentStatusType.Free;
			htOutlookStatusToXtraSchedulerStatus[Microsoft.Office.Interop.Outlook.OlBusyStatus.olOutOfOffice] = AppointmentStatusType.OutOfOffice;
			htOutlookStatusToXtraSchedulerStatus[Microsoft.Office.Interop.Outlook.OlBusyStatus.olTentative] = AppointmentStatusType.Tentative;

			// The non-public SetType method is looked up once by reflection. SetAppointmentType
			// invokes it to switch an existing appointment between Pattern and Normal when
			// Outlook's recurrence flag differs.
			setAppointmentTypeMethod = typeof(Appointment).GetMethod("SetType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		}
		public OutlookImport(SchedulerStorage storage)
			: base(storage) {
			correspondenceHelper = new AppointmentCorrespondenceHelper(this);
		}
		/// <summary>
		/// When true, storage appointments that match no Outlook item are deleted at the end of the
		/// import.
		/// </summary>
		bool synchronizationMode = false;
		public bool SynchronizationMode { get { return synchronizationMode; } set { synchronizationMode = value; } }
		#region Import
		/// <summary>
		/// The stream argument is not read; all data comes from Outlook. The synchronizer passes
		/// Stream.Null.
		/// </summary>
		public override void Import(System.IO.Stream stream) {
			OutlookExchange exchange = new OutlookExchange(this);
			exchange.MakeExchange();
		}
		#endregion
		#region IPerformable Members
		void IPerformable.Perform(Microsoft.Office.Interop.Outlook.Items calendarItems, Microsoft.Office.Interop.Outlook._Application app) {
			ImportCalendarItems(calendarItems);
		}
		#endregion
		#region IGetAppointmentForeignId Members
		/// <summary>
		/// The foreign id comes from raising the GetAppointmentForeignId event and returning
		/// whatever a handler assigned to e.Id.
		/// </summary>
		object IGetAppointmentForeignId.GetForeignId(Appointment apt) {
			ExchangeAppointmentEventArgs e = new ExchangeAppointmentEventArgs(apt);
			RaiseGetAppointmentForeignId(e);
			return e.Id;
		}
		#endregion
		void ImportCalendarItems(Microsoft.Office.Interop.Outlook.Items calendarItems) {
			// All storage changes happen between BeginUpdate and EndUpdate. EndUpdate runs in
			// finally, even if an item fails.
			Storage.BeginUpdate();
			try {
				// The table is built with exceptions included (false), so stored occurrences can
				// be matched by their composite keys as well.
				this.correspondenceHelper.CreateOutlookEntryIdTable(Storage.Appointments.Items, false);
				int itemsCount = calendarItems.Count;
				// Outlook collections are 1-based, so the loop runs from 1 to Count inclusive.
				for (int i = 1; i <= itemsCount; i++) {
					Microsoft.Office.Interop.Outlook.AppointmentItem calendarItem = calendarItems[i] as Microsoft.Office.Interop.Outlook.AppointmentItem;
					try {
						ImportAppointmentItem(calendarItem);
					}
					finally {
						Marshal.ReleaseComObject(calendarItem);
						calendarItem = null;
					}
				}
				// Deletion runs only after every item has been processed. Until then, a table
				// entry may still be matched and removed by a later item.
				if (SynchronizationMode)
					DeleteNonSynchronizedAppointments();
			}
			finally {
				Storage.EndUpdate();
			}
		}
		Appointment CreateNewAppointment(bool isPattern) {
			return new Appointment(isPattern ? AppointmentType.Pattern : AppointmentType.Normal);
		}
		void ChangeExistingAppointmentType(Appointment apt, bool isPattern) {
			SetAppointmentType(apt, isPattern ? AppointmentType.Pattern : AppointmentType.Normal);
		}
		void SetAppointmentType(Appointment apt, AppointmentType type) {
			setAppointmentTypeMethod.Invoke(apt, new object[] { type });
		}
		/// <summary>
		/// Any failure while importing an item returns null and skips the rest of that item. Work
		/// already applied to the appointment is kept.
		/// </summary>
		Appointment ImportAppointmentItem(Microsoft.Office.Interop.Outlook.AppointmentItem olApt) {
			try {
				bool isRecurring = olApt.IsRecurring;
				string entryId = olApt.EntryID;
				// If the EntryID is found, the stored appointment is updated in place and is not
				// added again. Otherwise a new appointment of the matching type is created.
				Appointment apt = (Appointment)correspondenceHelper.OutlookEntryIdTable[entryId];
				bool isAppointmentFound = (apt != null);
				if (!isAppointmentFound)
					apt = CreateNewAppointment(isRecurring);
				else
					ChangeExistingAppointmentType(apt, isRecurring);
				// Removing the entry marks the appointment as matched, so
				// DeleteNonSynchronizedAppointments leaves it alone.
				correspondenceHelper.OutlookEntryIdTable.Remove(entryId);
				ImportAppointmentCore(olApt, apt, isAppointmentFound);
				// The recurrence rule must be imported before the exceptions, because
				// ImportException finds occurrence indices using the pattern's RecurrenceInfo.
				if (isRecurring) {
					Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern = olApt.GetRecurrencePattern();
					try {
						ImportRecurrencePattern(olPattern, apt);
						ImportExceptions(olApt, olPattern, apt);
					}
					finally {
						Marshal.ReleaseComObject(olPattern);
						olPattern = null;
					}
				}
				return apt;
			}
			catch {
				return null;
			}
		}
		/// <summary>
		/// Collects unmatched exceptions from both the table and the appointments that had no
		/// foreign id.
		/// </summary>
		void AppendExceptionsToDelete(AppointmentBaseCollection apts) {
			Hashtable table = correspondenceHelper.OutlookEntryIdTable;
			foreach (object key in table.Keys) {
				Appointment apt = (Appointment)table[key];
				if (apt.IsException)
					apts.Add(apt);
			}
			AppointmentBaseCollection missedApts = correspondenceHelper.NonLinkedAppointments;
			int count = missedApts.Count;
			for (int i = 0; i < count; i++)
				if (missedApts[i].IsException)
					apts.Add(missedApts[i]);
		}
		void AppendBaseAppointmentToDelete(AppointmentBaseCollection apts) {
			Hashtable table = correspondenceHelper.OutlookEntryIdTable;
			foreach (object key in table.Keys) {
				Appointment apt = (Appointment)table[key];
				if (apt.IsBase)
					apts.Add(apt);
			}
			AppointmentBaseCollection missedApts = correspondenceHelper.NonLinkedAppointments;
			int count = missedApts.Count;
			for (int i = 0; i < count; i++)
				if (missedApts[i].IsBase)
					apts.Add(missedApts[i]);
		}
		/// <summary>
		/// Exceptions are queued ahead of base appointments, so an unmatched exception is deleted
		/// while its pattern is still in storage.
		/// </summary>
		AppointmentBaseCollection PrepareAppointmentsToDeleteList() {
			AppointmentBaseCollection apts = new AppointmentBaseCollection();
			AppendExceptionsToDelete(apts);
			AppendBaseAppointmentToDelete(apts);
			return apts;
		}
		void DeleteNonSynchronizedAppointments() {
			AppointmentBaseCollection apts = PrepareAppointmentsToDeleteList();
			int count = apts.Count;
			for (int i = 0; i < count; i++)
				DeleteAppointmentCompletely(apts[i]);
		}
		/// <summary>
		/// A changed occurrence is deleted twice: the first Delete turns it into a deleted
		/// occurrence and the second drops that exception, so the series has its plain
		/// occurrence again, as for a deleted occurrence deleted once.
		/// </summary>
		void DeleteAppointmentCompletely(Appointment apt) {
			if (apt.Type == AppointmentType.ChangedOccurrence)
				apt.Delete();
			apt.Delete();
		}
		/// <summary>
		/// The synchronize flag means the appointment is already in storage. Only new appointments
		/// are added, and the event is raised after the add.
		/// </summary>
		void ImportAppointmentCore(Microsoft.Office.Interop.Outlook.AppointmentItem olApt, Appointment apt, bool synchronize) {
			apt.Start = olApt.Start;
			apt.End = olApt.End;
			apt.Subject = olApt.Subject;
			apt.AllDay = IsAllDay(olApt);
			apt.Location = olApt.Location;

			// Any failure while reading Body is swallowed, and the description is left unchanged.
			try {
				apt.Description = olApt.Body;
			}
			catch {
			}

			apt.HasReminder = olApt.ReminderSet;
			// ReminderMinutesBeforeStart is taken as minutes; for example, 15 becomes a 15-minute
			// TimeSpan before the start.
			if (apt.HasReminder)
				apt.Reminder.TimeBeforeStart = TimeSpan.FromMinutes(olApt.ReminderMinutesBeforeStart);

			apt.StatusId = Storage.Appointments.Statuses.GetStandardStatusId(ConvertStatusType(olApt.BusyStatus));

			if (!synchronize)
				Storage.Appointments.Add(apt);

			// The event is raised for every imported item, whether it is new or updated, so
			// handlers such as the synchronizer see each one.
			ImportAppointmentEventArgs e = new OutlookImportAppointmentEventArgs(apt, olApt);
			RaiseOnImportAppointment(e);
		}

		/// <summary>
		/// Daily and weekly patterns keep Outlook's AllDayEvent flag. A monthly or yearly all-day
		/// pattern counts as all-day only if both its StartTime and EndTime have zero ticks. For
		/// example, a yearly pattern whose StartTime is 09:00 returns false.
		/// </summary>
		bool IsAllDay(Microsoft.Office.Interop.Outlook.AppointmentItem olApt) {
			bool result = olApt.AllDayEvent;
			if (result && olApt.IsRecurring) {
				Microsoft.Office.Interop.Outlook.RecurrencePattern pattern = olApt.GetRecurrencePattern();
				try {
					Microsoft.Office.Interop.Outlook.OlRecurrenceType type = pattern.RecurrenceType;
					switch (type) {
						case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursMonthly:
						case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursMonthNth:
						case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursYearly:
						case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursYearNth:
							result = (pattern.StartTime.Ticks == 0) && (pattern.EndTime.Ticks == 0);
							break;
					}
				}
				finally {
					Marshal.ReleaseComObject(pattern);
					pattern = null;
				}
			}
			return result;
		}
		/// <summary>
		/// Exceptions are 1-based, and each one is released right after it is imported, even if the
		/// import throws.
		/// </summary>
		void ImportExceptions(Microsoft.Office.Interop.Outlook.AppointmentItem olAptPattern, Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern, Appointment pattern) {
			Microsoft.Office.Interop.Outlook.Exceptions exceptions = olPattern.Exceptions;
			try {
				int count = exceptions.Count;
				for (int i = 1; i <= count; i++) {
					Microsoft.Office.Interop.Outlook.Exception olException = exceptions[i];
					try {
						ImportException(olAptPattern, olException, pattern);
					}
					finally {
						Marshal.ReleaseComObject(olException);
					}
				}
			}
			finally {
				Marshal.ReleaseComObject(exceptions);
				exceptions = null;
			}
		}
		void ImportException(Microsoft.Office.Interop.Outlook.AppointmentItem olAptPattern, Microsoft.Office.Interop.Outlook.Exception olException, Appointment pattern) {
			// The occurrence index is computed from the exception's original date against the
			// pattern's recurrence rule, which ImportRecurrencePattern has already set.
			DevExpress.XtraScheduler.Native.OccurrenceCalculator calculator = DevExpress.XtraScheduler.Native.OccurrenceCalculator.CreateInstance(pattern.RecurrenceInfo);
			int occurrenceIndex = calculator.FindOccurrenceIndex(olException.OriginalDate, pattern);
			bool deleted = olException.Deleted;
			// The key is the pattern's EntryID followed by the index; for example, EntryID "X"
			// with index 3 gives "X3". OutlookImportSynchronizer builds the same format when it
			// records ids.
			string foreignKey = olAptPattern.EntryID + occurrenceIndex.ToString().Trim();
			Appointment exception = (Appointment)correspondenceHelper.OutlookEntryIdTable[foreignKey];
			bool isAppointmentFound = (exception != null);
			// For a matched key there are three cases. If Outlook deleted the occurrence, a stored
			// changed occurrence is deleted. If Outlook has the occurrence but storage holds it as
			// deleted, that exception is removed and the regular occurrence is fetched for
			// updating. If the key points to a base appointment, a changed occurrence is created
			// instead.
			if (isAppointmentFound) {
				correspondenceHelper.OutlookEntryIdTable.Remove(foreignKey);
				if (deleted) {
					if (exception.IsException && exception.Type != AppointmentType.DeletedOccurrence)
						exception.Delete();
				}
				else if (exception.Type == AppointmentType.DeletedOccurrence) {
					exception.Delete();
					exception = Storage.Appointments.GetOccurrence(pattern, occurrenceIndex);
				}
				else if (exception.IsBase)
					exception = Storage.Appointments.CreateException(pattern, AppointmentType.ChangedOccurrence, occurrenceIndex);
			}
			else {
				// With no match, a new exception is created whose type follows Outlook's Deleted
				// flag.
				exception = Storage.Appointments.CreateException(pattern, deleted ? AppointmentType.DeletedOccurrence : AppointmentType.ChangedOccurrence, occurrenceIndex);
			}
			// A deleted occurrence has no item to copy from, so only the event is raised, with the
			// pattern's item.
			if (!deleted) {
				Microsoft.Office.Interop.Outlook.AppointmentItem appointmentItem = olException.AppointmentItem;
				try {
					ImportAppointmentCore(appointmentItem, exception, true);
				}
				finally {
					Marshal.ReleaseComObject(appointmentItem);
					appointmentItem = null;
				}
			}
			else {
				ImportAppointmentEventArgs e = new OutlookImportAppointmentEventArgs(exception, olAptPattern);
				RaiseOnImportAppointment(e);
			}
		}
		/// <summary>
		/// The start is PatternStartDate plus StartTime's time of day, unless the appointment is
		/// all-day. For example, StartTime 09:30 gives 09:30 on the start date. Duration is in
		/// minutes, so 90 gives 1.5 hours.
		/// </summary>
		void ImportRecurrencePattern(Microsoft.Office.Interop.Outlook.RecurrencePattern olPattern, Appointment pattern) {
			RecurrenceInfo info = pattern.RecurrenceInfo;
			DateTime start = olPattern.PatternStartDate;
			if (!pattern.AllDay)
				start += olPattern.StartTime.TimeOfDay;
			info.Start = start;
			pattern.Start = info.Start;
			info.Duration = System.TimeSpan.FromMinutes(olPattern.Duration);
			pattern.Duration = info.Duration;
			// Every finite Outlook pattern is mapped to an occurrence count taken from
			// Occurrences.
			if (olPattern.NoEndDate)
				info.Range = RecurrenceRange.NoEndDate;
			else {
				info.Range = RecurrenceRange.OccurrenceCount;
				info.OccurrenceCount = olPattern.Occurrences;
			}

			// Recurrence types not listed below leave the type, periodicity and weekdays of info
			// unchanged.
			switch (olPattern.RecurrenceType) {
				case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursDaily:
					info.Type = RecurrenceType.Daily;
					info.Periodicity = olPattern.Interval;
					info.WeekDays = WeekDays.EveryDay;
					break;
				case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursWeekly:
					int interval = olPattern.Interval;
					// A weekly pattern with interval 0 is imported as daily on work days with
					// periodicity 1.
					if (interval == 0) {
						info.Type = RecurrenceType.Daily;
						info.WeekDays = WeekDays.WorkDays;
						info.Periodicity = 1;
					}
					else {
						info.Type = RecurrenceType.Weekly;
						info.Periodicity = olPattern.Interval;
						// Outlook's DayOfWeekMask is cast bit for bit to WeekDays.
						info.WeekDays = (WeekDays)olPattern.DayOfWeekMask;
					}
					break;
				case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursMonthly:
					info.Type = RecurrenceType.Monthly;
					info.DayNumber = olPattern.DayOfMonth;
					info.Periodicity = olPattern.Interval;
					info.WeekOfMonth = WeekOfMonth.None;
					break;
				case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursMonthNth:
					info.Type = RecurrenceType.Monthly;
					// Outlook's Instance value is cast directly to WeekOfMonth.
					info.WeekOfMonth = (WeekOfMonth)olPattern.Instance;
					info.WeekDays = (WeekDays)olPattern.DayOfWeekMask;
					info.Periodicity = olPattern.Interval;
					break;
				case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursYearly:
					info.Type = RecurrenceType.Yearly;
					info.Month = olPattern.MonthOfYear;
					info.DayNumber = olPattern.DayOfMonth;
					// Yearly periodicity is always 1; Outlook's Interval is not read for yearly
					// patterns.
					info.Periodicity = 1;
					info.WeekOfMonth = WeekOfMonth.None;
					break;
				case Microsoft.Office.Interop.Outlook.OlRecurrenceType.olRecursYearNth:
					info.Type = RecurrenceType.Yearly;
					info.Month = olPattern.MonthOfYear;
					info.WeekOfMonth = (WeekOfMonth)olPattern.Instance;
					info.WeekDays = (WeekDays)olPattern.DayOfWeekMask;
					info.Periodicity = 1;
					break;
			}
		}
		AppointmentStatusType ConvertStatusType(Microsoft.Office.Interop.Outlook.OlBusyStatus status) {
			return (AppointmentStatusType)htOutlookStatusToXtraSchedulerStatus[status];
		}
	}
	#endregion OutlookImport
	#region OutlookImportSynchronizer
	/// <summary>
	/// Runs an OutlookImport in synchronization mode. It supplies foreign ids from a storage field
	/// and writes Outlook ids onto appointments as they are inserted.
	/// </summary>
	public class OutlookImportSynchronizer : DevExpress.XtraScheduler.Exchange.AppointmentImportSynchronizer {
		OutlookImport importer;
		/// <summary>
		/// Maps each imported appointment to its Outlook id string. OnImportAppointment fills it,
		/// and OnAppointmentsInserted reads it.
		/// </summary>
		Hashtable importedAppointmentsHT;
		public OutlookImportSynchronizer(SchedulerStorage storage)
			: base(storage) {
			importer = new OutlookImport(storage);
			importer.SynchronizationMode = true;
			importedAppointmentsHT = new Hashtable();
		}
		/// <summary>
		/// The handlers are attached only for this run and detached in finally. Removing a new
		/// delegate instance works because delegates compare equal by target and method.
		/// </summary>
		public override void Synchronize() {
			importer.GetAppointmentForeignId += new ExchangeAppointmentEventHandler(OnGetAppointmentForeignId);
			importer.ImportAppointment += new ImportAppointmentEventHandler(OnImportAppointment);
			try {
				Storage.AppointmentsInserted += new PersistentObjectsEventHandler(OnAppointmentsInserted);
				importer.Import(System.IO.Stream.Null);
			}
			finally {
				Storage.AppointmentsInserted -= new PersistentObjectsEventHandler(OnAppointmentsInserted);
				importer.GetAppointmentForeignId -= new ExchangeAppointmentEventHandler(OnGetAppointmentForeignId);
				importer.ImportAppointment -= new ImportAppointmentEventHandler(OnImportAppointment);
			}
		}
		void OnGetAppointmentForeignId(object sender, ExchangeAppointmentEventArgs e) {
			// The foreign id is read from the storage field named ForeignIdFieldName. This is the
			// key the correspondence table is built on.
			e.Id = Storage.GetObjectValue(e.Appointment, ForeignIdFieldName);
		}
		void OnAppointmentsInserted(object sender, PersistentObjectsEventArgs e) {
			// Each inserted appointment gets its recorded Outlook id written to the foreign id
			// field, so the next Synchronize can match it.
			foreach (Appointment apt in e.Objects) {
				string id = (string)importedAppointmentsHT[apt];
				if (id != string.Empty)
					Storage.SetObjectValue(apt, ForeignIdFieldName, id);
			}
		}
		void OnImportAppointment(object sender, ImportAppointmentEventArgs importEventArgs) {
			OutlookImportAppointmentEventArgs args = (OutlookImportAppointmentEventArgs)importEventArgs;
			Appointment apt = importEventArgs.Appointment;
			string id = args.OutlookAppointment.EntryID;
			if (apt.IsException)
				id += apt.RecurrenceIndex.ToString().Trim();
			importedAppointmentsHT[apt] = id;
		}
	}
	#endregion
	#region OutlookExportAppointmentEventArgs
	/// <summary>
	/// Export counterpart of OutlookImportAppointmentEventArgs: it pairs a scheduler appointment
	/// with its Outlook item.
	/// </summary>
	[System.CLSCompliant(false)]
	public class OutlookExportAppointmentEventArgs : ExportAppointmentEventArgs {
		Microsoft.Office.Interop.Outlook.AppointmentItem olApt;
		public OutlookExportAppointmentEventArgs(Appointment apt, Microsoft.Office.Interop.Outlook.AppointmentItem olApt)
			: base(apt) {
			this.olApt = olApt;
		}
		public Microsoft.Office.Interop.Outlook.AppointmentItem OutlookAppointment { get { return olApt; } }
	}
	#endregion
}
