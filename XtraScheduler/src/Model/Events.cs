/*
 * Declares the delegates and event argument classes that the storages, the reminder engine and the
 * exchangers raise, along with the appointment factory contract and a small string helper. The
 * Cancel flags start false, so an event with no handler, or a handler that leaves the flag alone,
 * lets the operation continue. The raising code reads the flag after the handlers return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraScheduler {
	public delegate void PersistentObjectEventHandler(object sender, PersistentObjectEventArgs e);
	public delegate void PersistentObjectCancelEventHandler(object sender, PersistentObjectCancelEventArgs e);
	public delegate void PersistentObjectsEventHandler(object sender, PersistentObjectsEventArgs e);
	public delegate void TimeIntervalEventHandler(object sender, TimeIntervalEventArgs e);
	public delegate void ReminderEventHandler(object sender, ReminderEventArgs e);
	public delegate void CancelListChangedEventHandler(object sender, CancelListChangedEventArgs e);
	public delegate void ExchangeAppointmentEventHandler(object sender, ExchangeAppointmentEventArgs e);
	public delegate void ImportAppointmentEventHandler(object sender, ImportAppointmentEventArgs e);
	public delegate void ExportAppointmentEventHandler(object sender, ExportAppointmentEventArgs e);

	public class PersistentObjectEventArgs : EventArgs {
		PersistentObject obj;
		public PersistentObjectEventArgs(PersistentObject obj) {
			this.obj = obj;
		}
		public PersistentObject Object { get { return obj; } }
	}
	/// <summary>
	/// Used for the storages' Inserting and Deleting events and for FilterAppointment. Setting
	/// Cancel stops the insert or delete, or drops the appointment from the filtered result.
	/// </summary>
	public class PersistentObjectCancelEventArgs : PersistentObjectEventArgs {
		bool cancel;
		public PersistentObjectCancelEventArgs(PersistentObject obj) : base(obj) {
		}
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
	/// <summary>
	/// The appointment storage passes a one-item collection here for single inserts, changes and
	/// deletes.
	/// </summary>
	public class PersistentObjectsEventArgs : EventArgs {
		ICollection objects;
		public PersistentObjectsEventArgs(ICollection objects) {
			this.objects = objects;
		}
		public ICollection Objects { get { return objects; } }
	}
	public class TimeIntervalEventArgs : EventArgs {
		TimeInterval interval;
		public TimeIntervalEventArgs(TimeInterval interval) {
			this.interval = interval;
		}
		public TimeInterval Interval { get { return interval; } }
	}
	public class ReminderEventArgs : EventArgs {
		/// <summary>
		/// The list the reminder engine builds on one tick, holding every reminder that came due in
		/// that tick.
		/// </summary>
		IList<Reminder> reminders;
		public ReminderEventArgs(IList<Reminder> reminders) {
			this.reminders = reminders;
		}
		public IList<Reminder> Reminders { get { return reminders; } }
	}
	/// <summary>
	/// Adds a cancel flag to a list change notice. It is passed to the AutoReloading handlers
	/// through RaiseAutoReloading.
	/// </summary>
	public class CancelListChangedEventArgs : ListChangedEventArgs {
		bool cancel;
		public CancelListChangedEventArgs(ListChangedType type, int index) : base(type, index) {
		}
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
	public class AppointmentEventArgs : EventArgs {
		Appointment apt;
		public AppointmentEventArgs(Appointment apt) {
			this.apt = apt;
		}
		public Appointment Appointment { get { return apt; } }
	}
	public class ExchangeAppointmentEventArgs : AppointmentEventArgs {
		/// <summary>
		/// Filled by a GetAppointmentForeignId handler, and stays null if none sets it.
		/// </summary>
		object id;
		public ExchangeAppointmentEventArgs(Appointment apt) : base(apt) {
		}
		public object Id { get { return id; } set { id = value; } }
	}
	public class ImportAppointmentEventArgs : AppointmentEventArgs {
		bool cancel;
		public ImportAppointmentEventArgs(Appointment apt) : base(apt) {
		}
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
	public class ExportAppointmentEventArgs : AppointmentEventArgs {
		bool cancel;
		public ExportAppointmentEventArgs(Appointment apt) : base(apt) {
		}
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}
	public interface IAppointmentFactory {
		Appointment CreateAppointment(AppointmentType type);
	}
	public static class SchedulerUtils {
		/// <summary>
		/// True for null or empty; a string of spaces counts as assigned.
		/// </summary>
		public static bool StringNotAssigned(string s) {
			return s == null || s.Length == 0;
		}
	}
}
