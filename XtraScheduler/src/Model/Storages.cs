/*
 * Implements the two storages that own appointments and resources, connect them to a data source
 * through a DataManager, and raise the scheduler's events around every insert, change and delete.
 * Edits arrive from PersistentObject.Change as OnChanging followed by OnChanged. Inserts and
 * deletes raise a cancellable event first and a follow-up event after the data row is updated. The
 * appointment storage also builds occurrences from a pattern's rule on demand, caches them, and
 * keeps exceptions attached to their pattern rather than in Items. Loading reads one object per
 * row and holds exceptions aside until EndLoad can attach them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraScheduler.Data;
using DevExpress.XtraScheduler.Native;

namespace DevExpress.XtraScheduler {
	/// <summary>
	/// What the appointment and resource storages share: the scheduler storage whose events they
	/// raise, the data manager and the custom fields.
	/// </summary>
	public abstract class PersistentObjectStorage : IDisposable {
		SchedulerStorage scheduler;
		DataManager dataManager;
		bool autoReload = true;
		internal PersistentObjectStorage(SchedulerStorage scheduler, MappingInfoBase mappings) {
			this.scheduler = scheduler;
			this.dataManager = new DataManager(this, mappings);
		}
		internal SchedulerStorage Scheduler { get { return scheduler; } }
		public DataManager DataManager { get { return dataManager; } }
		public object DataSource { get { return dataManager.DataSource; } set { dataManager.DataSource = value; } }
		public CustomFieldMappingCollection CustomFieldMappings { get { return dataManager.CustomFieldMappings; } }
		public bool UnboundMode { get { return dataManager.UnboundMode; } }
		public bool AutoReload { get { return autoReload; } set { autoReload = value; } }
		/// <summary>
		/// Gives the object one field per custom field mapping; an object gets them only once.
		/// </summary>
		public void CreateCustomFields(PersistentObject obj) {
			// The flag is set before filling, and entries that already exist are kept, so a value
			// set earlier is not wiped to null.
			if (obj == null || obj.customFieldsCreated)
				return;
			obj.customFieldsCreated = true;
			foreach (CustomFieldMapping mapping in CustomFieldMappings)
				if (!obj.CustomFields.Fields.Contains(mapping.Name))
					obj.CustomFields.Fields[mapping.Name] = null;
		}
		protected object GetRowValue(object row, string member) {
			object value = dataManager.GetRowValue(row, member);
			// DBNull from a data row becomes null, so model objects and the Convert calls that use
			// this never see DBNull.
			return value is DBNull ? null : value;
		}
		protected void LoadCustomFields(PersistentObject obj, object row) {
			// Mapped fields are overwritten with the row's values, so loading replaces what the
			// object held before.
			CreateCustomFields(obj);
			foreach (CustomFieldMapping mapping in CustomFieldMappings)
				obj.CustomFields.Fields[mapping.Name] = GetRowValue(row, mapping.Member);
		}
		protected void WriteCustomFields(PersistentObject obj, object row) {
			foreach (CustomFieldMapping mapping in CustomFieldMappings)
				dataManager.SetRowValue(row, mapping.Member, obj.CustomFields[mapping.Name]);
		}
		internal abstract bool OnChanging(PersistentObject obj);
		internal abstract void OnChanged(PersistentObject obj);
		internal abstract void ClearObjects();
		internal abstract PersistentObject LoadObject(object row);
		internal virtual void EndLoad() {
		}
		internal abstract void RaiseLoaded();
		internal abstract void RaiseAutoReloading(CancelListChangedEventArgs e);
		internal abstract void WriteRow(PersistentObject obj, object row);
		public virtual void Dispose() {
			dataManager.Dispose();
		}
	}

	public class AppointmentStorage : PersistentObjectStorage {
		AppointmentCollection items = new AppointmentCollection();
		AppointmentLabelCollection labels = new AppointmentLabelCollection();
		AppointmentStatusCollection statuses = new AppointmentStatusCollection();
		/// <summary>
		/// Exceptions read by LoadObject, each with its parsed recurrence text, waiting for
		/// EndLoad.
		/// </summary>
		List<KeyValuePair<Appointment, Dictionary<string, string>>> loadedExceptions = new List<KeyValuePair<Appointment, Dictionary<string, string>>>();
		public AppointmentStorage(SchedulerStorage storage) : base(storage, new AppointmentMappingInfo()) {
		}
		public AppointmentCollection Items { get { return items; } }
		public AppointmentMappingInfo Mappings { get { return (AppointmentMappingInfo)DataManager.MappingInfo; } }
		public AppointmentLabelCollection Labels { get { return labels; } }
		public AppointmentStatusCollection Statuses { get { return statuses; } }
		/// <summary>
		/// &amp;&amp; binds tighter than ||, so this reads UnboundMode || (Type mapped &amp;&amp;
		/// RecurrenceInfo mapped). Without both columns, patterns load and filter as plain
		/// appointments.
		/// </summary>
		public bool SupportsRecurrence { get { return UnboundMode || !SchedulerUtils.StringNotAssigned(Mappings.Type) && !SchedulerUtils.StringNotAssigned(Mappings.RecurrenceInfo); } }
		public bool SupportsReminders { get { return UnboundMode || !SchedulerUtils.StringNotAssigned(Mappings.ReminderInfo); } }
		/// <summary>
		/// Adds a normal appointment or a pattern; gives -1 when an AppointmentInserting handler
		/// cancels it.
		/// </summary>
		public int Add(Appointment apt) {
			// Null, occurrences, exceptions and appointments already in this storage are not
			// inserted. The result is then their current index in Items, or -1.
			if (apt == null || !apt.IsBase || apt.owner == this)
				return items.IndexOf(apt);
			return Insert(apt) ? items.IndexOf(apt) : -1;
		}
		static AppointmentBaseCollection Wrap(Appointment apt) {
			AppointmentBaseCollection result = new AppointmentBaseCollection();
			result.Add(apt);
			return result;
		}
		bool Insert(Appointment apt) {
			PersistentObjectCancelEventArgs e = new PersistentObjectCancelEventArgs(apt);
			Scheduler.RaiseAppointmentInserting(e);
			if (e.Cancel)
				return false;
			// Base appointments join Items. An exception is added only to its pattern's list, so
			// Items never holds exceptions.
			if (apt.IsBase) {
				apt.owner = this;
				items.Add(apt);
			} else
				apt.pattern.exceptions.Add(apt);
			DataManager.AddObject(apt);
			// Resetting the cache drops every occurrence handed out so far, so later GetOccurrence
			// calls build fresh ones from the current pattern values.
			items.ResetAppointmentsCache();
			Scheduler.RaiseAppointmentsInserted(new PersistentObjectsEventArgs(Wrap(apt)));
			return true;
		}
		/// <summary>
		/// The first change of an occurrence makes it a changed occurrence of its pattern.
		/// </summary>
		internal override bool OnChanging(PersistentObject obj) {
			Appointment apt = (Appointment)obj;
			// The type must change before Insert, because Insert sends a non-base appointment to
			// its pattern's exceptions and writes its row with the new type. If the insert is
			// cancelled, the old type is restored and Change drops the edit.
			if (apt.Type == AppointmentType.Occurrence) {
				apt.SetTypeCore(AppointmentType.ChangedOccurrence);
				if (!Insert(apt)) {
					apt.SetTypeCore(AppointmentType.Occurrence);
					return false;
				}
			}
			Scheduler.RaiseAppointmentChanging(new PersistentObjectEventArgs(apt));
			return true;
		}
		internal override void OnChanged(PersistentObject obj) {
			// The row is written after the edit, then the cache is reset so the occurrences of an
			// edited pattern are rebuilt.
			DataManager.WriteObject(obj);
			items.ResetAppointmentsCache();
			Scheduler.RaiseAppointmentsChanged(new PersistentObjectsEventArgs(Wrap((Appointment)obj)));
		}
		internal void Delete(Appointment apt) {
			PersistentObjectCancelEventArgs e = new PersistentObjectCancelEventArgs(apt);
			// Any kind of delete can be cancelled here, before anything in the model or the data
			// source is touched.
			Scheduler.RaiseAppointmentDeleting(e);
			if (e.Cancel)
				return;
			switch (apt.Type) {
				// A plain occurrence had no row, so it gets one as a new deleted exception.
				case AppointmentType.Occurrence:
					apt.SetTypeCore(AppointmentType.DeletedOccurrence);
					apt.pattern.exceptions.Add(apt);
					DataManager.AddObject(apt);
					break;
				case AppointmentType.ChangedOccurrence:
					apt.SetTypeCore(AppointmentType.DeletedOccurrence);
					DataManager.WriteObject(apt);
					break;
				case AppointmentType.DeletedOccurrence:
					// Undeleting: the exception's row goes away and the object becomes a plain
					// occurrence again.
					apt.pattern.exceptions.Remove(apt);
					DataManager.RemoveObject(apt);
					apt.SetTypeCore(AppointmentType.Occurrence);
					break;
				default:
					// Exception rows are removed before the pattern's own row.
					RemoveExceptions(apt);
					items.Remove(apt);
					DataManager.RemoveObject(apt);
					// With owner cleared, a later Delete or edit of this appointment no longer
					// reaches the storage.
					apt.owner = null;
					break;
			}
			items.ResetAppointmentsCache();
			Scheduler.RaiseAppointmentsDeleted(new PersistentObjectsEventArgs(Wrap(apt)));
		}
		internal void RemoveExceptions(Appointment pattern) {
			// Removes only the data rows; the pattern's exceptions list is left unchanged.
			foreach (Appointment exception in pattern.exceptions)
				DataManager.RemoveObject(exception);
		}
		public Appointment GetOccurrence(Appointment pattern, int index) {
			// A negative index, or an appointment that is not a pattern, gives null.
			if (pattern == null || pattern.Type != AppointmentType.Pattern || index < 0)
				return null;
			// An existing exception at the index is returned as it is, whether changed or deleted.
			Appointment exception = pattern.FindException(index);
			if (exception != null)
				return exception;
			return items.GetOccurrence(pattern, index, delegate { return CreateOccurrence(pattern, AppointmentType.Occurrence, index); });
		}
		Appointment CreateOccurrence(Appointment pattern, AppointmentType type, int index) {
			Appointment apt = Scheduler.CreateAppointment(type);
			// The occurrence's start is what CalcOccurrenceStartTime gives for the index;
			// everything else is copied from the pattern.
			apt.InitOccurrence(pattern, index, OccurrenceCalculator.CreateInstance(pattern.RecurrenceInfo).CalcOccurrenceStartTime(index));
			return apt;
		}
		/// <summary>
		/// Makes a changed or deleted occurrence of the pattern at the index, in place of any
		/// exception already there; null if an AppointmentInserting handler cancels it.
		/// </summary>
		public Appointment CreateException(Appointment pattern, AppointmentType type, int index) {
			if (pattern == null || pattern.Type != AppointmentType.Pattern || (type != AppointmentType.ChangedOccurrence && type != AppointmentType.DeletedOccurrence))
				return null;
			// An old exception at the same index loses its row and leaves the pattern before the
			// new one is inserted.
			Appointment old = pattern.FindException(index);
			if (old != null) {
				pattern.exceptions.Remove(old);
				DataManager.RemoveObject(old);
			}
			Appointment apt = CreateOccurrence(pattern, type, index);
			return Insert(apt) ? apt : null;
		}
		/// <summary>
		/// The appointments in the interval: normal ones, the occurrences of patterns with their
		/// changed occurrences in place of the plain ones and the deleted ones left out, then
		/// whatever a FilterAppointment handler does not cancel.
		/// </summary>
		public AppointmentBaseCollection GetFilteredAppointments(DateTime start, DateTime end) {
			AppointmentBaseCollection result = new AppointmentBaseCollection();
			// Iterates over a copy of Items, so the loop is not broken if Items changes while it
			// runs.
			foreach (Appointment apt in new ArrayList(items)) {
				// Normal appointments, and patterns when recurrence is unsupported, are tested as
				// single appointments.
				if (apt.Type != AppointmentType.Pattern || !SupportsRecurrence) {
					if (Intersects(apt, start, end))
						result.Add(apt);
					continue;
				}
				int index = 0;
				foreach (DateTime occurrenceStart in OccurrenceCalculator.CreateInstance(apt.RecurrenceInfo).GetOccurrenceStarts()) {
					// Stops at the first occurrence starting at or after end, so this relies on
					// the starts coming in rising order. The same break ends the walk for a rule
					// without an end date.
					if (occurrenceStart >= end)
						break;
					// Indexes that have an exception are skipped here. Changed ones are added from
					// the exception list below, and deleted ones are not shown. The overlap test
					// is the same as Intersects.
					if (apt.FindException(index) == null && (occurrenceStart + apt.Duration > start || occurrenceStart == start))
						result.Add(GetOccurrence(apt, index));
					index++;
				}
				foreach (Appointment exception in apt.exceptions)
					if (exception.Type == AppointmentType.ChangedOccurrence && Intersects(exception, start, end))
						result.Add(exception);
			}
			if (Scheduler.OnFilterAppointmentAssigned) {
				// Walks backwards so RemoveAt does not shift the items still to be visited.
				for (int i = result.Count - 1; i >= 0; i--) {
					PersistentObjectCancelEventArgs e = new PersistentObjectCancelEventArgs(result[i]);
					Scheduler.RaiseFilterAppointment(e);
					if (e.Cancel)
						result.RemoveAt(i);
				}
			}
			return result;
		}
		static bool Intersects(Appointment apt, DateTime start, DateTime end) {
			// Overlap test that admits zero-length appointments. For 9:00–10:00, an appointment
			// from 8:00 to 9:00 is out, a zero-length one at 9:00 is in, and one starting at 10:00
			// is out.
			return apt.Start < end && (apt.End > start || apt.Start == start);
		}
		internal override void ClearObjects() {
			items.Clear();
			items.ResetAppointmentsCache();
			Scheduler.RaiseAppointmentCollectionCleared();
		}
		internal override PersistentObject LoadObject(object row) {
			AppointmentMappingInfo m = Mappings;
			// A null type cell converts to 0, which is Normal. Without recurrence support every
			// row loads as Normal.
			AppointmentType type = SupportsRecurrence ? (AppointmentType)Convert.ToInt32(GetRowValue(row, m.Type)) : AppointmentType.Normal;
			Appointment apt = Scheduler.CreateAppointment(type);
			DateTime start = Convert.ToDateTime(GetRowValue(row, m.Start), CultureInfo.InvariantCulture);
			// Convert.ToString of null gives an empty string, so a missing reminder cell means no
			// reminder. Otherwise the text must be in the TimeSpan format that WriteRow produces.
			string reminder = Convert.ToString(GetRowValue(row, m.ReminderInfo), CultureInfo.InvariantCulture);
			apt.Load(start, Convert.ToDateTime(GetRowValue(row, m.End), CultureInfo.InvariantCulture) - start,
				Convert.ToString(GetRowValue(row, m.Subject)), Convert.ToString(GetRowValue(row, m.Location)), Convert.ToString(GetRowValue(row, m.Description)),
				Convert.ToBoolean(GetRowValue(row, m.AllDay)), Convert.ToInt32(GetRowValue(row, m.Status)), Convert.ToInt32(GetRowValue(row, m.Label)),
				SupportsReminders && reminder.Length > 0 ? TimeSpan.Parse(reminder, CultureInfo.InvariantCulture) : (TimeSpan?)null);
			LoadCustomFields(apt, row);
			Dictionary<string, string> info = RecurrenceInfo.Parse(Convert.ToString(GetRowValue(row, m.RecurrenceInfo)));
			// Exceptions are parked with their parsed Id and Index and are not added to Items,
			// because their pattern may not be loaded yet.
			if (apt.IsException) {
				loadedExceptions.Add(new KeyValuePair<Appointment, Dictionary<string, string>>(apt, info));
				return apt;
			}
			if (apt.Type == AppointmentType.Pattern)
				apt.RecurrenceInfo.Load(info);
			// Normal appointments and patterns belong to this storage and join Items right away.
			apt.owner = this;
			items.Add(apt);
			return apt;
		}
		/// <summary>
		/// Joins the loaded exceptions to their patterns by the pattern's recurrence id.
		/// </summary>
		internal override void EndLoad() {
			foreach (KeyValuePair<Appointment, Dictionary<string, string>> exception in loadedExceptions) {
				foreach (Appointment pattern in items) {
					// The Guid is formatted the same way by ToText, WriteRow and ToString, so the
					// text comparison matches. An exception with no matching pattern is dropped
					// when the list is cleared.
					if (pattern.Type == AppointmentType.Pattern && pattern.RecurrenceInfo.id.ToString() == exception.Value["Id"]) {
						exception.Key.pattern = pattern;
						exception.Key.recurrenceIndex = int.Parse(exception.Value["Index"], CultureInfo.InvariantCulture);
						pattern.exceptions.Add(exception.Key);
						break;
					}
				}
			}
			loadedExceptions.Clear();
		}
		internal override void RaiseLoaded() {
			Scheduler.RaiseAppointmentCollectionLoaded();
		}
		internal override void RaiseAutoReloading(CancelListChangedEventArgs e) {
			Scheduler.RaiseAppointmentCollectionAutoReloading(e);
		}
		internal override void WriteRow(PersistentObject obj, object row) {
			Appointment apt = (Appointment)obj;
			AppointmentMappingInfo m = Mappings;
			DataManager dm = DataManager;
			dm.SetRowValue(row, m.Start, apt.Start);
			dm.SetRowValue(row, m.End, apt.End);
			dm.SetRowValue(row, m.Subject, apt.Subject);
			dm.SetRowValue(row, m.Location, apt.Location);
			dm.SetRowValue(row, m.Description, apt.Description);
			dm.SetRowValue(row, m.AllDay, apt.AllDay);
			dm.SetRowValue(row, m.Status, apt.StatusId);
			dm.SetRowValue(row, m.Label, apt.LabelId);
			dm.SetRowValue(row, m.Type, (int)apt.Type);
			// Normal appointments store null, patterns store the whole rule, and exceptions store
			// only the pattern id and their index, for example Index=3.
			string info = null;
			if (apt.Type == AppointmentType.Pattern)
				info = apt.RecurrenceInfo.ToText();
			else if (apt.IsException)
				info = string.Format(CultureInfo.InvariantCulture, "Id={0};Index={1}", apt.pattern.RecurrenceInfo.id, apt.recurrenceIndex);
			dm.SetRowValue(row, m.RecurrenceInfo, info);
			// A 15-minute reminder is written as 00:15:00, which TimeSpan.Parse reads back in
			// LoadObject.
			dm.SetRowValue(row, m.ReminderInfo, apt.HasReminder ? apt.Reminder.TimeBeforeStart.ToString() : null);
			WriteCustomFields(apt, row);
		}
		public override void Dispose() {
			// The data manager is disposed before the lists are cleared.
			base.Dispose();
			items.Clear();
			items.ResetAppointmentsCache();
		}
	}

	public class ResourceStorage : PersistentObjectStorage {
		ResourceCollection items = new ResourceCollection();
		public ResourceStorage(SchedulerStorage storage) : base(storage, new ResourceMappingInfo()) {
		}
		public ResourceCollection Items { get { return items; } }
		public ResourceMappingInfo Mappings { get { return (ResourceMappingInfo)DataManager.MappingInfo; } }
		/// <summary>
		/// Unlike appointments, a resource is inserted even if it is already in the list. A result
		/// of -1 means a ResourceInserting handler cancelled it.
		/// </summary>
		public int Add(Resource resource) {
			PersistentObjectCancelEventArgs e = new PersistentObjectCancelEventArgs(resource);
			Scheduler.RaiseResourceInserting(e);
			if (e.Cancel)
				return -1;
			resource.owner = this;
			int index = items.Add(resource);
			DataManager.AddObject(resource);
			Scheduler.RaiseResourceInserted(new PersistentObjectEventArgs(resource));
			return index;
		}
		internal void Remove(Resource resource) {
			PersistentObjectCancelEventArgs e = new PersistentObjectCancelEventArgs(resource);
			Scheduler.RaiseResourceDeleting(e);
			if (e.Cancel)
				return;
			items.Remove(resource);
			DataManager.RemoveObject(resource);
			// With owner cleared, a later Delete on this resource does nothing and its edits raise
			// no storage events.
			resource.owner = null;
			Scheduler.RaiseResourceDeleted(new PersistentObjectEventArgs(resource));
		}
		internal override bool OnChanging(PersistentObject obj) {
			// Resource edits cannot be vetoed, because this always returns true and the Changing
			// event has no cancel flag.
			Scheduler.RaiseResourceChanging(new PersistentObjectEventArgs(obj));
			return true;
		}
		internal override void OnChanged(PersistentObject obj) {
			DataManager.WriteObject(obj);
			Scheduler.RaiseResourceChanged(new PersistentObjectEventArgs(obj));
		}
		internal override void ClearObjects() {
			items.Clear();
			Scheduler.RaiseResourceCollectionCleared();
		}
		internal override PersistentObject LoadObject(object row) {
			// The id is kept as the raw cell value, or null for DBNull.
			Resource resource = new Resource(GetRowValue(row, Mappings.Id), Convert.ToString(GetRowValue(row, Mappings.Caption)));
			LoadCustomFields(resource, row);
			resource.owner = this;
			items.Add(resource);
			return resource;
		}
		internal override void RaiseLoaded() {
			Scheduler.RaiseResourceCollectionLoaded();
		}
		internal override void RaiseAutoReloading(CancelListChangedEventArgs e) {
			Scheduler.RaiseResourceCollectionAutoReloading(e);
		}
		internal override void WriteRow(PersistentObject obj, object row) {
			Resource resource = (Resource)obj;
			DataManager.SetRowValue(row, Mappings.Id, resource.Id);
			DataManager.SetRowValue(row, Mappings.Caption, resource.Caption);
			WriteCustomFields(resource, row);
		}
		public override void Dispose() {
			base.Dispose();
			items.Clear();
		}
	}
}
