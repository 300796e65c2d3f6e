/*
 * Runs the reminder check on a System.Threading.Timer every 500 ms, so ReminderAlert is raised on
 * a thread-pool thread, not on the thread that changed the appointments. The storage side feeds
 * the engine through the On... methods. One lock on the appointment list guards both that list and
 * the table of reminders already alerted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace DevExpress.XtraScheduler {
	/// <summary>
	/// Watches the appointments with reminders on a thread timer and raises ReminderAlert once
	/// for each reminder whose alert time (start minus the time before start) has come. A change
	/// of an appointment arms its reminder again.
	/// </summary>
	public class ReminderEngine : IDisposable {
		const int Period = 500;
		List<Appointment> appointments = new List<Appointment>();
		/// <summary>
		/// Appointments whose reminder has already fired. An entry is removed when its appointment
		/// changes or is deleted.
		/// </summary>
		Hashtable alerted = new Hashtable();
		Timer timer;
		bool enabled = true;
		public event ReminderEventHandler ReminderAlert;
		public ReminderEngine() {
			timer = new Timer(new TimerCallback(OnTimer), null, Period, Period);
		}
		public bool Enabled {
			get { return enabled; }
			set {
				enabled = value;
				// Timeout.Infinite as both due time and period stops the timer without disposing
				// it; true restarts it at the 500 ms period.
				if (timer != null)
					timer.Change(value ? Period : Timeout.Infinite, value ? Period : Timeout.Infinite);
			}
		}
		public void OnAppointmentCollectionLoaded(ICollection apts) {
			lock (appointments) {
				appointments.Clear();
				alerted.Clear();
			}
			OnAppointmentsInserted(apts);
		}
		public void OnAppointmentCollectionCleared() {
			OnAppointmentCollectionLoaded(new Appointment[0]);
		}
		public void OnAppointmentsInserted(ICollection apts) {
			lock (appointments) {
				foreach (Appointment apt in apts)
					if (!appointments.Contains(apt))
						appointments.Add(apt);
			}
		}
		public void OnAppointmentsChanged(ICollection apts) {
			lock (appointments) {
				// Forgetting the alert lets a changed appointment fire again. If its new alert
				// time is already past, that happens on the next tick.
				foreach (Appointment apt in apts)
					alerted.Remove(apt);
			}
			OnAppointmentsInserted(apts);
		}
		public void OnAppointmentsDeleted(ICollection apts) {
			lock (appointments) {
				foreach (Appointment apt in apts) {
					appointments.Remove(apt);
					alerted.Remove(apt);
				}
			}
		}
		void OnTimer(object state) {
			List<Reminder> due = new List<Reminder>();
			lock (appointments) {
				// Reminders already due when loaded fire on the first tick. A 10:00 appointment
				// with 15 minutes loaded at 10:30 has AlertTime 9:45 and alerts at once.
				DateTime now = DateTime.Now;
				foreach (Appointment apt in appointments) {
					Reminder reminder = apt.Reminder;
					if (reminder != null && apt.Type != AppointmentType.DeletedOccurrence && !alerted.Contains(apt) && reminder.AlertTime <= now) {
						alerted[apt] = true;
						due.Add(reminder);
					}
				}
			}
			// The handler is copied to a local and called outside the lock, so a handler removed
			// in the meantime cannot turn into a null call.
			ReminderEventHandler handler = ReminderAlert;
			if (due.Count > 0 && enabled && handler != null)
				handler(this, new ReminderEventArgs(due));
		}
		public void Dispose() {
			if (timer != null)
				timer.Dispose();
			timer = null;
			enabled = false;
		}
	}
}
