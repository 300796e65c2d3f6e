/*
 * Central storage component that owns an appointment store, a resource store and a reminder
 * engine, and turns change notifications from the stores into public events. The stores call the
 * protected internal Raise methods; appointment inserts, changes and deletes go to the reminder
 * engine first, or are queued while a batch from BeginUpdate or SuspendAppointmentEvents is open
 * and replayed once when the outermost batch ends. DataSourceChanged is likewise held back until
 * the outermost EndUpdate, which then reloads bound data. Reading appointments for a range raises
 * FetchAppointments before filtering.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using System.Drawing;
using DevExpress.XtraScheduler.Native;
using System.IO;

#endregion

namespace DevExpress.XtraScheduler {
	/// <summary>
	/// Component that can be placed on a design surface; it implements ISupportInitialize so that
	/// designer-set labels, statuses and the reminder switch are applied only after loading
	/// finishes in EndInit.
	/// </summary>
	[ToolboxBitmap(typeof(DevExpress.XtraScheduler.SchedulerStorage), "Bitmaps.SchedulerStorage.bmp")]
	[ToolboxItem(true)]
	[Designer("DevExpress.XtraScheduler.Design.SchedulerStorageDesigner,DevExpress.XtraScheduler3.Design")]
	public class SchedulerStorage : Component, ISupportInitialize {
		/// <summary>
		/// Both stores are created in the constructor and set to null only in Dispose, so members
		/// that use them assume the component has not been disposed.
		/// </summary>
		ResourceStorage resources;
		AppointmentStorage appointments;
		#region Fields

		/// <summary>
		/// Raises its own ReminderAlert, which OnRemindersAlerted forwards as this component's
		/// ReminderAlert with the engine as sender.
		/// </summary>
		ReminderEngine remindersEngine;
		#region Events
		/// <summary>
		/// Delegate fields behind the events declared below; each event's add and remove combine
		/// into these fields, and each Raise method invokes its field only when it is not null.
		/// </summary>
		EventHandler onDataSourceChanged;
		EventHandler onNewDBObjectError;
		EventHandler onAppointmentCollectionLoaded;
		EventHandler onAppointmentCollectionCleared;
		CancelListChangedEventHandler onAppointmentCollectionAutoReloading;
		PersistentObjectCancelEventHandler onAppointmentInserting;
		PersistentObjectCancelEventHandler onAppointmentDeleting;
		PersistentObjectsEventHandler onAppointmentsInserted;
		PersistentObjectEventHandler onAppointmentChanging;
		PersistentObjectsEventHandler onAppointmentsChanged;
		PersistentObjectsEventHandler onAppointmentsDeleted;
		EventHandler onResourceCollectionLoaded;
		EventHandler onResourceCollectionCleared;
		CancelListChangedEventHandler onResourceCollectionAutoReloading;
		PersistentObjectCancelEventHandler onResourceInserting;
		PersistentObjectCancelEventHandler onResourceDeleting;
		PersistentObjectCancelEventHandler onFilterResource;
		PersistentObjectCancelEventHandler onFilterAppointment;
		PersistentObjectEventHandler onResourceInserted;
		PersistentObjectEventHandler onResourceChanging;
		PersistentObjectEventHandler onResourceChanged;
		PersistentObjectEventHandler onResourceDeleted;
		TimeIntervalEventHandler onFetchAppointments;
		ReminderEventHandler onReminderAlert;
		#endregion
		/// <summary>
		/// Set when RaiseDataSourceChanged is called under an update lock, so that the outermost
		/// EndUpdate raises the event once and refreshes data. The outermost BeginUpdate resets it.
		/// </summary>
		bool dataSourceChangedRaised;
		/// <summary>
		/// True between BeginInit and EndInit; while it is set, EnableReminders only records the
		/// value and leaves the engine untouched.
		/// </summary>
		bool isLoading = false;
		bool enableReminders = true;
		/// <summary>
		/// The three queues hold appointments reported while events are suspended;
		/// RegisterDeletedAppointment keeps them consistent so that an object ends up in at most
		/// the net outcome of the batch.
		/// </summary>
		AppointmentBaseCollection insertedAppointments = new AppointmentBaseCollection();
		AppointmentBaseCollection changedAppointments = new AppointmentBaseCollection();
		AppointmentBaseCollection deletedAppointments = new AppointmentBaseCollection();
		/// <summary>
		/// Nesting depth of SuspendAppointmentEvents; queued events are replayed only when it
		/// returns to zero.
		/// </summary>
		int suspendAppointmentEventsCount = 0;
		/// <summary>
		/// Nesting depth of BeginUpdate; each BeginUpdate also adds one level of appointment event
		/// suspension, which the matching EndUpdate removes.
		/// </summary>
		int updateCount = 0;
		/// <summary>
		/// Optional factory used by CreateAppointment; when it is null, plain Appointment instances
		/// are created.
		/// </summary>
		IAppointmentFactory appointmentFactory = null;
		/// <summary>
		/// Re-entrancy guard for RaiseFetchAppointments: a FetchAppointments handler that asks for
		/// appointments again does not trigger a second fetch.
		/// </summary>
		int onGetAppointmentsRecurseCount = 0;
		#endregion
		/// <summary>
		/// The stores are built before SubscribeDataManagerEvents runs, because that method reaches
		/// their data managers; without them it would subscribe to nothing.
		/// </summary>
		public SchedulerStorage() {
			appointments = new AppointmentStorage(this);
			resources = new ResourceStorage(this);
			remindersEngine = new ReminderEngine();
			remindersEngine.ReminderAlert += new ReminderEventHandler(OnRemindersAlerted);
			SubscribeDataManagerEvents();
		}
		public SchedulerStorage(IContainer components)
			: this() {
			// A null container is accepted and simply leaves the component unregistered.
			if (components != null)
				components.Add(this);
		}
		#region Properties
		[
		DXDescription("DevExpress.XtraScheduler.SchedulerStorage,Appointments"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Data")
		]
		public AppointmentStorage Appointments { get { return appointments; } }
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Data"),
		DXDescription("DevExpress.XtraScheduler.SchedulerStorage,Resources")
		]
		public ResourceStorage Resources { get { return resources; } }
		/// <summary>
		/// The three read-only flags below pass straight through to the appointment store.
		/// </summary>
		[Browsable(false)]
		public bool SupportsRecurrence { get { return appointments.SupportsRecurrence; } }
		[Browsable(false)]
		public bool SupportsReminders { get { return appointments.SupportsReminders; } }
		[Browsable(false)]
		public bool UnboundMode { get { return appointments.UnboundMode; } }
		[
		DefaultValue(true),
		Category("Behavior"),
		DXDescription("DevExpress.XtraScheduler.SchedulerStorage,EnableReminders")
		]
		public bool EnableReminders {
			get { return enableReminders; }
			// Setting the same value returns early. While loading, the engine is not updated here;
			// EndInit applies the stored value afterwards.
			set {
				if (enableReminders == value)
					return;
				enableReminders = value;
				if (!isLoading)
					remindersEngine.Enabled = enableReminders;
			}
		}
		/// <summary>
		/// True only when reminders are switched on and the appointment store also reports reminder
		/// support.
		/// </summary>
		[Browsable(false)]
		public bool RemindersEnabled { get { return EnableReminders && SupportsReminders; } }
		bool IsAppointmentEventsSuspended { get { return suspendAppointmentEventsCount > 0; } }
		[Browsable(false)]
		public bool IsUpdateLocked { get { return updateCount > 0; } }
		/// <summary>
		/// Lets callers skip building filter arguments when no FilterAppointment handler is
		/// attached.
		/// </summary>
		protected internal bool OnFilterAppointmentAssigned { get { return onFilterAppointment != null; } }
		#endregion
		#region Events
		protected internal event EventHandler DataSourceChanged { add { onDataSourceChanged += value; } remove { onDataSourceChanged -= value; } }
		protected internal event EventHandler NewDBObjectError { add { onNewDBObjectError += value; } remove { onNewDBObjectError -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,AppointmentCollectionLoaded")]
		public event EventHandler AppointmentCollectionLoaded { add { onAppointmentCollectionLoaded += value; } remove { onAppointmentCollectionLoaded -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,AppointmentCollectionCleared")]
		public event EventHandler AppointmentCollectionCleared { add { onAppointmentCollectionCleared += value; } remove { onAppointmentCollectionCleared -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,AppointmentCollectionAutoReloading")]
		public event CancelListChangedEventHandler AppointmentCollectionAutoReloading { add { onAppointmentCollectionAutoReloading += value; } remove { onAppointmentCollectionAutoReloading -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,AppointmentInserting")]
		public event PersistentObjectCancelEventHandler AppointmentInserting { add { onAppointmentInserting += value; } remove { onAppointmentInserting -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,AppointmentDeleting")]
		public event PersistentObjectCancelEventHandler AppointmentDeleting { add { onAppointmentDeleting += value; } remove { onAppointmentDeleting -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,AppointmentsInserted")]
		public event PersistentObjectsEventHandler AppointmentsInserted { add { onAppointmentsInserted += value; } remove { onAppointmentsInserted -= value; } }
		public event PersistentObjectEventHandler AppointmentChanging { add { onAppointmentChanging += value; } remove { onAppointmentChanging -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,AppointmentsChanged")]
		public event PersistentObjectsEventHandler AppointmentsChanged { add { onAppointmentsChanged += value; } remove { onAppointmentsChanged -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,AppointmentsDeleted")]
		public event PersistentObjectsEventHandler AppointmentsDeleted { add { onAppointmentsDeleted += value; } remove { onAppointmentsDeleted -= value; } }

		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,ResourceCollectionLoaded")]
		public event EventHandler ResourceCollectionLoaded { add { onResourceCollectionLoaded += value; } remove { onResourceCollectionLoaded -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,ResourceCollectionCleared")]
		public event EventHandler ResourceCollectionCleared { add { onResourceCollectionCleared += value; } remove { onResourceCollectionCleared -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,ResourceCollectionAutoReloading")]
		public event CancelListChangedEventHandler ResourceCollectionAutoReloading { add { onResourceCollectionAutoReloading += value; } remove { onResourceCollectionAutoReloading -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,ResourceInserting")]
		public event PersistentObjectCancelEventHandler ResourceInserting { add { onResourceInserting += value; } remove { onResourceInserting -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,ResourceInserted")]
		public event PersistentObjectEventHandler ResourceInserted { add { onResourceInserted += value; } remove { onResourceInserted -= value; } }
		public event PersistentObjectEventHandler ResourceChanging { add { onResourceChanging += value; } remove { onResourceChanging -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,ResourceChanged")]
		public event PersistentObjectEventHandler ResourceChanged { add { onResourceChanged += value; } remove { onResourceChanged -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,ResourceDeleting")]
		public event PersistentObjectCancelEventHandler ResourceDeleting { add { onResourceDeleting += value; } remove { onResourceDeleting -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,ResourceDeleted")]
		public event PersistentObjectEventHandler ResourceDeleted { add { onResourceDeleted += value; } remove { onResourceDeleted -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,FilterResource")]
		public event PersistentObjectCancelEventHandler FilterResource { add { onFilterResource += value; } remove { onFilterResource -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,FilterAppointment")]
		public event PersistentObjectCancelEventHandler FilterAppointment { add { onFilterAppointment += value; } remove { onFilterAppointment -= value; } }
		[DXDescription("DevExpress.XtraScheduler.SchedulerStorage,FetchAppointments")]
		public event TimeIntervalEventHandler FetchAppointments { add { onFetchAppointments += value; } remove { onFetchAppointments -= value; } }
		public event ReminderEventHandler ReminderAlert { add { onReminderAlert += value; } remove { onReminderAlert -= value; } }

		/// <summary>
		/// Under an update lock the event is not raised but remembered through
		/// dataSourceChangedRaised; EndUpdate raises it once the last lock is released.
		/// </summary>
		protected internal virtual void RaiseDataSourceChanged() {
			if (IsUpdateLocked) {
				dataSourceChangedRaised = true;
				return;
			}
			if (onDataSourceChanged != null)
				onDataSourceChanged(this, EventArgs.Empty);
		}
		protected internal virtual void RaiseNewDBObjectError() {
			if (onNewDBObjectError != null)
				onNewDBObjectError(this, EventArgs.Empty);
		}
		/// <summary>
		/// The reminder engine sees the newly loaded items before any user handler runs.
		/// </summary>
		protected internal virtual void RaiseAppointmentCollectionLoaded() {
			remindersEngine.OnAppointmentCollectionLoaded(appointments.Items);
			if (onAppointmentCollectionLoaded != null)
				onAppointmentCollectionLoaded(this, EventArgs.Empty);
		}
		protected internal virtual void RaiseAppointmentCollectionCleared() {
			remindersEngine.OnAppointmentCollectionCleared();
			if (onAppointmentCollectionCleared != null)
				onAppointmentCollectionCleared(this, EventArgs.Empty);
		}
		protected internal virtual void RaiseAppointmentCollectionAutoReloading(CancelListChangedEventArgs e) {
			if (onAppointmentCollectionAutoReloading != null)
				onAppointmentCollectionAutoReloading(this, e);
		}
		/// <summary>
		/// Runs only when a FetchAppointments handler is attached. Because the handler may load
		/// data for the interval, the stores are refreshed explicitly afterwards unless
		/// appointments reload automatically. The counter is decremented in finally, so an
		/// exception from the handler does not leave fetching blocked.
		/// </summary>
		protected internal virtual void RaiseFetchAppointments(TimeInterval interval) {
			if (onGetAppointmentsRecurseCount > 0) return;
			onGetAppointmentsRecurseCount++;
			try {
				if (onFetchAppointments != null) {
					onFetchAppointments(this, new TimeIntervalEventArgs(interval));
					if (!Appointments.AutoReload)
						RefreshData();
				}
			} finally {
				onGetAppointmentsRecurseCount--;
			}
		}

		/// <summary>
		/// Nothing is raised while the data manager is loading rows. Custom fields are created
		/// before the handler runs so that it can read or set them on the new object, and the
		/// handler runs inside the data manager's BeginUpdate/EndUpdate pair, whose EndUpdate is in
		/// finally so that a throwing handler still releases the pair.
		/// </summary>
		protected internal virtual void RaiseAppointmentInserting(PersistentObjectCancelEventArgs e) {
			if (Appointments.DataManager.IsLoadingInProgress) return;
			Appointments.CreateCustomFields(e.Object);
			if (onAppointmentInserting != null) {
				Appointments.DataManager.BeginUpdate();
				try {
					onAppointmentInserting(this, e);
				} finally {
					Appointments.DataManager.EndUpdate();
				}
			}
		}
		/// <summary>
		/// While events are suspended, the objects are only queued and neither the reminder engine
		/// nor handlers see them; RaiseSuspendedEvents calls back here once suspension has ended,
		/// so the second pass goes through.
		/// </summary>
		protected internal virtual void RaiseAppointmentsInserted(PersistentObjectsEventArgs e) {
			if (IsAppointmentEventsSuspended) {
				insertedAppointments.AddRange(e.Objects);
				return;
			}
			remindersEngine.OnAppointmentsInserted(e.Objects);
			if (onAppointmentsInserted != null) {
				Appointments.DataManager.BeginUpdate();
				try {
					onAppointmentsInserted(this, e);
				} finally {
					Appointments.DataManager.EndUpdate();
				}
			}
		}
		protected internal virtual void RaiseAppointmentChanging(PersistentObjectEventArgs e) {
			if (onAppointmentChanging != null) {
				Appointments.DataManager.BeginUpdate();
				try {
					onAppointmentChanging(this, e);
				} finally {
					Appointments.DataManager.EndUpdate();
				}
			}
		}
		/// <summary>
		/// Same queue-or-raise pattern as inserts, using the changed queue.
		/// </summary>
		protected internal virtual void RaiseAppointmentsChanged(PersistentObjectsEventArgs e) {
			if (IsAppointmentEventsSuspended) {
				changedAppointments.AddRange(e.Objects);
				return;
			}
			remindersEngine.OnAppointmentsChanged(e.Objects);
			if (onAppointmentsChanged != null) {
				Appointments.DataManager.BeginUpdate();
				try {
					onAppointmentsChanged(this, e);
				} finally {
					Appointments.DataManager.EndUpdate();
				}
			}
		}
		protected internal virtual void RaiseAppointmentDeleting(PersistentObjectCancelEventArgs e) {
			if (onAppointmentDeleting != null) {
				Appointments.DataManager.BeginUpdate();
				try {
					onAppointmentDeleting(this, e);
				} finally {
					Appointments.DataManager.EndUpdate();
				}
			}
		}
		/// <summary>
		/// Deletions during suspension go through RegisterDeletedAppointment instead of a plain
		/// AddRange, so that they can cancel earlier queued inserts and changes.
		/// </summary>
		protected internal virtual void RaiseAppointmentsDeleted(PersistentObjectsEventArgs e) {
			if (IsAppointmentEventsSuspended) {
				RegisterDeletedAppointments(e.Objects);
				return;
			}
			remindersEngine.OnAppointmentsDeleted(e.Objects);
			if (onAppointmentsDeleted != null) {
				Appointments.DataManager.BeginUpdate();
				try {
					onAppointmentsDeleted(this, e);
				} finally {
					Appointments.DataManager.EndUpdate();
				}
			}
		}
		void RegisterDeletedAppointments(ICollection apts) {
			foreach (Appointment a in apts)
				RegisterDeletedAppointment(a);
		}
		/// <summary>
		/// Nets out a batch: an object inserted and then deleted within the same batch leaves only
		/// its removal from the insert queue and is reported in neither list; an object changed and
		/// then deleted moves from the changed queue to the deleted queue, so only the deletion is
		/// reported. For a batch that inserts A, changes B, then deletes both, only B is reported,
		/// as deleted.
		/// </summary>
		void RegisterDeletedAppointment(Appointment apt) {
			if (insertedAppointments.Contains(apt)) {
				insertedAppointments.Remove(apt);
				return;
			}
			if (changedAppointments.Contains(apt)) {
				changedAppointments.Remove(apt);
				deletedAppointments.Add(apt);
				return;
			}
			deletedAppointments.Add(apt);
		}

		/// <summary>
		/// Resource load, clear, insert, change and delete all reset this appointment cache before
		/// their handlers run, so handlers see appointment data recomputed against the current
		/// resources.
		/// </summary>
		void ResetAppointmentsCache() {
			Appointments.Items.ResetAppointmentsCache();
		}

		protected internal virtual void RaiseResourceCollectionLoaded() {
			ResetAppointmentsCache();
			if (onResourceCollectionLoaded != null)
				onResourceCollectionLoaded(this, EventArgs.Empty);
		}
		protected internal virtual void RaiseResourceCollectionCleared() {
			ResetAppointmentsCache();
			if (onResourceCollectionCleared != null)
				onResourceCollectionCleared(this, EventArgs.Empty);
		}
		protected internal virtual void RaiseResourceCollectionAutoReloading(CancelListChangedEventArgs e) {
			if (onResourceCollectionAutoReloading != null)
				onResourceCollectionAutoReloading(this, e);
		}
		/// <summary>
		/// Like appointment inserting, skipped during loading, and custom fields exist before the
		/// handler runs; no data manager update pair is used here.
		/// </summary>
		protected internal virtual void RaiseResourceInserting(PersistentObjectCancelEventArgs e) {
			if (Resources.DataManager.IsLoadingInProgress) return;
			Resources.CreateCustomFields(e.Object);
			if (onResourceInserting != null)
				onResourceInserting(this, e);
		}
		/// <summary>
		/// Also skipped while loading, so bulk loads reset the cache through
		/// RaiseResourceCollectionLoaded instead of once per row.
		/// </summary>
		protected internal virtual void RaiseResourceInserted(PersistentObjectEventArgs e) {
			if (Resources.DataManager.IsLoadingInProgress) return;
			ResetAppointmentsCache();
			if (onResourceInserted != null)
				onResourceInserted(this, e);
		}
		protected internal virtual void RaiseResourceChanging(PersistentObjectEventArgs e) {
			if (onResourceChanging != null)
				onResourceChanging(this, e);
		}
		protected internal virtual void RaiseResourceChanged(PersistentObjectEventArgs e) {
			ResetAppointmentsCache();
			if (onResourceChanged != null)
				onResourceChanged(this, e);
		}
		protected internal virtual void RaiseResourceDeleting(PersistentObjectCancelEventArgs e) {
			if (onResourceDeleting != null)
				onResourceDeleting(this, e);
		}
		protected internal virtual void RaiseResourceDeleted(PersistentObjectEventArgs e) {
			ResetAppointmentsCache();
			if (onResourceDeleted != null)
				onResourceDeleted(this, e);
		}
		protected internal virtual void RaiseFilterResource(PersistentObjectCancelEventArgs e) {
			if (onFilterResource != null)
				onFilterResource(this, e);
		}
		protected internal virtual void RaiseFilterAppointment(PersistentObjectCancelEventArgs e) {
			if (OnFilterAppointmentAssigned)
				onFilterAppointment(this, e);
		}
		protected internal virtual void RaiseReminderAlert(object sender, ReminderEventArgs e) {
			if (onReminderAlert != null)
				onReminderAlert(sender, e);
		}
		#endregion
		/// <summary>
		/// Stops reminder alerts before disposing the engine, and unsubscribes from the mapping
		/// events while the stores still exist, since UnsubscribeDataManagerEvents reads them
		/// through the fields that are set to null next. Removing a newly created delegate works
		/// because delegate removal compares target and method.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (remindersEngine != null) {
					remindersEngine.ReminderAlert -= new ReminderEventHandler(OnRemindersAlerted);
					remindersEngine.Dispose();
					remindersEngine = null;
				}
				UnsubscribeDataManagerEvents();
				if (Appointments != null) {
					appointments.Dispose();
					appointments = null;
				}
				if (Resources != null) {
					resources.Dispose();
					resources = null;
				}
			}
			base.Dispose(disposing);
		}
		#region IScheduler implementation
		/// <summary>
		/// Only the outermost call resets the deferred DataSourceChanged flag, so a flag set in an
		/// outer batch survives nested calls. Each level also suspends appointment events.
		/// </summary>
		public void BeginUpdate() {
			if (!IsUpdateLocked)
				dataSourceChangedRaised = false;
			updateCount++;
			SuspendAppointmentEvents();
		}
		/// <summary>
		/// An unmatched EndUpdate is ignored. For two nested BeginUpdate calls during which a
		/// mapping changes: the first EndUpdate leaves the count at one and does nothing more; the
		/// second brings it to zero, replays queued appointment events, then raises
		/// DataSourceChanged and refreshes the data once.
		/// </summary>
		public void EndUpdate() {
			if (IsUpdateLocked) {
				updateCount--;
				ResumeAppointmentEvents();
				if (!IsUpdateLocked && dataSourceChangedRaised) {
					dataSourceChangedRaised = false;
					RaiseDataSourceChanged();
					RefreshData();
				}
			}
		}
		/// <summary>
		/// Labels and statuses are cleared so that designer-loaded items replace them rather than
		/// being appended; the update lock opened here is closed by EndInit.
		/// </summary>
		public void BeginInit() {
			Appointments.Labels.Clear();
			Appointments.Statuses.Clear();
			BeginUpdate();
			isLoading = true;
		}
		/// <summary>
		/// Defaults are loaded only when loading supplied none. The update lock is released after
		/// isLoading is cleared, and the reminder engine picks up EnableReminders last, after
		/// queued events have been replayed.
		/// </summary>
		public void EndInit() {
			if (Appointments.Labels.Count <= 0) Appointments.Labels.LoadDefaults();
			if (Appointments.Statuses.Count <= 0) Appointments.Statuses.LoadDefaults();
			isLoading = false;
			EndUpdate();
			remindersEngine.Enabled = EnableReminders;
		}
		#endregion
		#region Helpers
		internal void SuspendAppointmentEvents() {
			// Only the outermost call discards whatever is queued; a nested call keeps the events
			// queued by the outer batch.
			if (!IsAppointmentEventsSuspended)
				ClearSuspendedAppointmentEventsList();
			suspendAppointmentEventsCount++;
		}
		/// <summary>
		/// Calls without a matching suspend are ignored. When the last level ends, queued events
		/// are raised and then the queues are emptied.
		/// </summary>
		internal void ResumeAppointmentEvents() {
			if (IsAppointmentEventsSuspended) {
				suspendAppointmentEventsCount--;
				if (!IsAppointmentEventsSuspended) {
					RaiseSuspendedEvents();
					ClearSuspendedAppointmentEventsList();
				}
			}
		}
		void ClearSuspendedAppointmentEventsList() {
			insertedAppointments.Clear();
			changedAppointments.Clear();
			deletedAppointments.Clear();
		}
		/// <summary>
		/// Replays in a fixed order: inserted, then changed, then deleted, each only when its queue
		/// is not empty. The counter is already zero here, so the Raise methods deliver the events
		/// instead of re-queueing them.
		/// </summary>
		void RaiseSuspendedEvents() {
			if (insertedAppointments.Count > 0)
				RaiseAppointmentsInserted(new PersistentObjectsEventArgs(insertedAppointments));
			if (changedAppointments.Count > 0)
				RaiseAppointmentsChanged(new PersistentObjectsEventArgs(changedAppointments));
			if (deletedAppointments.Count > 0)
				RaiseAppointmentsDeleted(new PersistentObjectsEventArgs(deletedAppointments));
		}

		/// <summary>
		/// Mapping and custom field mapping changes on either store all route to OnMappingChanged.
		/// </summary>
		void SubscribeDataManagerEvents() {
			if (appointments != null && appointments.DataManager != null) {
				appointments.DataManager.MappingInfo.Changed += new EventHandler(OnMappingChanged);
				appointments.DataManager.CustomFieldMappings.CollectionChanged += new EventHandler(OnMappingChanged);
			}
			if (resources != null && resources.DataManager != null) {
				resources.DataManager.MappingInfo.Changed += new EventHandler(OnMappingChanged);
				resources.DataManager.CustomFieldMappings.CollectionChanged += new EventHandler(OnMappingChanged);
			}
		}
		void UnsubscribeDataManagerEvents() {
			if (appointments != null && appointments.DataManager != null && appointments.DataManager.MappingInfo != null) {
				appointments.DataManager.MappingInfo.Changed -= new EventHandler(OnMappingChanged);
				appointments.DataManager.CustomFieldMappings.CollectionChanged -= new EventHandler(OnMappingChanged);
			}
			if (resources != null && resources.DataManager != null && resources.DataManager.MappingInfo != null) {
				resources.DataManager.MappingInfo.Changed -= new EventHandler(OnMappingChanged);
				resources.DataManager.CustomFieldMappings.CollectionChanged -= new EventHandler(OnMappingChanged);
			}
		}
		/// <summary>
		/// Under an update lock the refresh is left to EndUpdate, which refreshes whenever the
		/// deferred flag is set.
		/// </summary>
		void OnMappingChanged(object sender, EventArgs e) {
			RaiseDataSourceChanged();
			if(!IsUpdateLocked)
				RefreshData();
		}
		void OnRemindersAlerted(object sender, ReminderEventArgs e) {
			RaiseReminderAlert(sender, e);
		}
		/// <summary>
		/// Any object that is not a Resource is treated as an appointment and resolved against the
		/// appointment store's data manager.
		/// </summary>
		DevExpress.XtraScheduler.Data.DataManager GetDataManager(PersistentObject obj) {
			if(obj is Resource)
				return Resources.DataManager;
			else
				return Appointments.DataManager;
		}
		/// <summary>
		/// Stores in unbound mode hold their own objects and are not refreshed; each bound store
		/// reloads through its data manager.
		/// </summary>
		public void RefreshData() {
			if (!Resources.UnboundMode)
				Resources.DataManager.Refresh(true);
			if (!Appointments.UnboundMode)
				Appointments.DataManager.Refresh(true);
		}
		/// <summary>
		/// An id with no matching label yields AppointmentLabelColor.None instead of failing.
		/// </summary>
		public Color GetLabelColor(int labelId) {
			AppointmentLabel label = Appointments.Labels[labelId];
			if (label == null)
				return AppointmentLabelColor.None;
			return label.Color;
		}
		/// <summary>
		/// The empty resource's id is accepted even though it is not in the resource collection.
		/// </summary>
		protected internal bool IsValidResourceId(object id) {
			if (object.Equals(id, Resource.Empty.Id))
				return true;
			return Resources.Items.ResourceExists(id);
		}
		public void SetAppointmentFactory(IAppointmentFactory appointmentFactory) {
			this.appointmentFactory = appointmentFactory;
		}
		/// <summary>
		/// Custom fields are attached to every created appointment, whether it came from the
		/// factory or from the default constructor.
		/// </summary>
		public Appointment CreateAppointment(AppointmentType type) {
			Appointment apt = appointmentFactory != null ? appointmentFactory.CreateAppointment(type) : new Appointment(type);
			Appointments.CreateCustomFields(apt);
			return apt;
		}
		#endregion
		#region IPersistentObjectProvider implementation
		/// <summary>
		/// Null objects and a missing data manager both give null; otherwise the row comes from the
		/// data manager selected by GetDataManager.
		/// </summary>
		public object GetObjectRow(PersistentObject obj) {
			if (obj == null)
				return null;
			DevExpress.XtraScheduler.Data.DataManager dm = GetDataManager(obj);
			if (dm == null)
				return null;
			return dm.GetObjectRow(obj);
		}
		/// <summary>
		/// A null object or unassigned column name returns null without reaching the data manager.
		/// </summary>
		public object GetObjectValue(PersistentObject obj, string columnName) {
			if (obj == null || SchedulerUtils.StringNotAssigned(columnName))
				return null;
			DevExpress.XtraScheduler.Data.DataManager dm = GetDataManager(obj);
			if (dm == null)
				return null;
			return dm.GetObjectValue(obj, columnName);
		}
		/// <summary>
		/// Invalid input or a missing data manager makes the call do nothing.
		/// </summary>
		public void SetObjectValue(PersistentObject obj, string columnName, object val) {
			if (obj == null || SchedulerUtils.StringNotAssigned(columnName))
				return;
			DevExpress.XtraScheduler.Data.DataManager dm = GetDataManager(obj);
			if (dm != null)
				dm.SetObjectValue(obj, columnName, val);
		}
		#endregion
		#region GetAppointments
		public AppointmentBaseCollection GetAppointments(DateTime start, DateTime end) {
			return GetAppointmentsCore(start, end);
		}
		public AppointmentBaseCollection GetAppointments(TimeInterval interval) {
			return GetAppointmentsCore(interval.Start, interval.End);
		}
		/// <summary>
		/// A collection of intervals is reduced to its overall Start and End, so the query spans
		/// from the first start to the last end.
		/// </summary>
		public AppointmentBaseCollection GetAppointments(TimeIntervalCollection interval) {
			return GetAppointmentsCore(interval.Start, interval.End);
		}
		/// <summary>
		/// The fetch event fires before filtering so that handlers can load data for the range
		/// first; after disposal, when the store is gone, an empty collection is returned.
		/// </summary>
		AppointmentBaseCollection GetAppointmentsCore(DateTime start, DateTime end) {
			if (Appointments != null) {
				RaiseFetchAppointments(new TimeInterval(start, end));
				return Appointments.GetFilteredAppointments(start, end);
			}
			return new AppointmentBaseCollection();
		}
		#endregion
		#region Outlook integration
		/// <summary>
		/// Builds a full assembly name for a companion assembly with the same version, culture and
		/// key as this one: the short name of this assembly is cut off its full name and the
		/// remainder is appended. For a full name 'Core, Version=v, Culture=c, PublicKeyToken=t'
		/// and input 'Extra', the result is 'Extra, Version=v, Culture=c, PublicKeyToken=t'.
		/// </summary>
		string CreateValidAssemblyName(string shortAssemblyName) {
			Assembly thisAssembly = Assembly.GetExecutingAssembly();
			string thisAssemblyFullName = thisAssembly.GetName().FullName;
			string thisAssemblyName = thisAssembly.GetName().Name;
			return shortAssemblyName + thisAssemblyFullName.Substring(thisAssemblyName.Length);
		}
		/// <summary>
		/// The importer is given an empty stream, since it does not take its data from the stream
		/// argument here; a null importer is ignored.
		/// </summary>
		public void ImportFromOutlook() {
			DevExpress.XtraScheduler.Exchange.AppointmentImporter importer = CreateOutlookImporter();
			if (importer != null)
				importer.Import(Stream.Null);
		}
		public void ExportToOutlook() {
			DevExpress.XtraScheduler.Exchange.AppointmentExporter exporter = CreateOutlookExporter();
			if (exporter != null)
				exporter.Export(Stream.Null);
		}
		/// <summary>
		/// The field name is set before Synchronize runs, and only the import direction refreshes
		/// the stores afterwards, since it changes their data.
		/// </summary>
		public void SynchronizeStorageWithOutlook(string outlookEntryIdFieldName) {
			DevExpress.XtraScheduler.Exchange.AppointmentImportSynchronizer importSynchronizer = CreateOutlookImportSynchronizer();
			if (importSynchronizer != null) {
				importSynchronizer.ForeignIdFieldName = outlookEntryIdFieldName;
				importSynchronizer.Synchronize();
				RefreshData();
			}
		}
		public void SynchronizeOutlookWithStorage(string outlookEntryIdFieldName) {
			DevExpress.XtraScheduler.Exchange.AppointmentExportSynchronizer exportSynchronizer = CreateOutlookExportSynchronizer();
			if (exportSynchronizer != null) {
				exportSynchronizer.ForeignIdFieldName = outlookEntryIdFieldName;
				exportSynchronizer.Synchronize();
			}
		}
		/// <summary>
		/// Each exchange object is created from the companion assembly named by
		/// GetOutlookAssemblyName plus a type name, and callers in this component handle a null
		/// result.
		/// </summary>
		public DevExpress.XtraScheduler.Exchange.AppointmentImporter CreateOutlookImporter() {
			return DevExpress.XtraScheduler.Exchange.ExchangeHelper.CreateImporter(this, GetOutlookAssemblyName(), "DevExpress.XtraScheduler.Outlook.OutlookImport");
		}
		public DevExpress.XtraScheduler.Exchange.AppointmentExporter CreateOutlookExporter() {
			return DevExpress.XtraScheduler.Exchange.ExchangeHelper.CreateExporter(this, GetOutlookAssemblyName(), "DevExpress.XtraScheduler.Outlook.OutlookExport");
		}
		public DevExpress.XtraScheduler.Exchange.AppointmentImportSynchronizer CreateOutlookImportSynchronizer() {
			return DevExpress.XtraScheduler.Exchange.ExchangeHelper.CreateImportSynchronizer(this, GetOutlookAssemblyName(), "DevExpress.XtraScheduler.Outlook.OutlookImportSynchronizer");
		}
		public DevExpress.XtraScheduler.Exchange.AppointmentExportSynchronizer CreateOutlookExportSynchronizer() {
			return DevExpress.XtraScheduler.Exchange.ExchangeHelper.CreateExportSynchronizer(this, GetOutlookAssemblyName(), "DevExpress.XtraScheduler.Outlook.OutlookExportSynchronizer");
		}
		string GetOutlookAssemblyName() {
			return CreateValidAssemblyName("DevExpress.XtraScheduler3.OutlookExchange");
		}
		#endregion
		#region VCalendar integration
		/// <summary>
		/// The file is opened for reading with shared read access, and the using block closes it
		/// even when the import throws.
		/// </summary>
		public void ImportFromVCalendar(string path) {
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read)) {
				ImportFromVCalendar(stream);
			}
		}
		public void ImportFromVCalendar(Stream stream) {
			DevExpress.XtraScheduler.Exchange.AppointmentImporter importer = DevExpress.XtraScheduler.Exchange.ExchangeHelper.CreateImporter(this, GetVCalendarAssemblyName(), "DevExpress.XtraScheduler.VCalendar.VCalendarImporter");
			if (importer != null)
				importer.Import(stream);
		}
		/// <summary>
		/// FileMode.Create overwrites any existing file at the path.
		/// </summary>
		public void ExportToVCalendar(string path) {
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read)) {
				ExportToVCalendar(stream);
			}
		}
		/// <summary>
		/// The exporter writes to the given stream; a null exporter is ignored.
		/// </summary>
		public void ExportToVCalendar(Stream stream) {
			DevExpress.XtraScheduler.Exchange.AppointmentExporter exporter = DevExpress.XtraScheduler.Exchange.ExchangeHelper.CreateExporter(this, GetVCalendarAssemblyName(), "DevExpress.XtraScheduler.VCalendar.VCalendarExporter");
			if (exporter != null)
				exporter.Export(stream);
		}
		string GetVCalendarAssemblyName() {
			return CreateValidAssemblyName("DevExpress.XtraScheduler3.VCalendarExchange");
		}
		#endregion
	}
}
