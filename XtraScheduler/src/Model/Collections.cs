/*
 * Provides the typed lists the model uses, the time intervals, and the label and status tables
 * with their defaults. The appointment lists hold each object once, compared by reference. The
 * storage's collection also keeps, per pattern, the occurrence objects already handed out, so
 * repeated lookups return the same instance. Labels and statuses are addressed by position, and
 * the defaults fill ids from 0 upward in a fixed order.
 */
using System;
using System.Collections;
using System.Drawing;

namespace DevExpress.XtraScheduler {
	/// <summary>
	/// A list of appointments that holds each appointment once.
	/// </summary>
	public class AppointmentBaseCollection : CollectionBase {
		public Appointment this[int index] { get { return (Appointment)List[index]; } }
		public int Add(Appointment apt) {
			// Appointment does not override Equals, so membership is by reference. Adding an
			// object already present returns its old index instead of making a second entry.
			int index = List.IndexOf(apt);
			return index >= 0 ? index : List.Add(apt);
		}
		public void AddRange(ICollection apts) {
			// Every item must be an Appointment, because the foreach casts each one.
			foreach (Appointment apt in apts)
				Add(apt);
		}
		public bool Contains(Appointment apt) {
			return List.Contains(apt);
		}
		public int IndexOf(Appointment apt) {
			return List.IndexOf(apt);
		}
		public void Remove(Appointment apt) {
			// CollectionBase throws when asked to remove an item it lacks, so this check makes
			// removing a missing appointment a no-op.
			if (Contains(apt))
				List.Remove(apt);
		}
	}
	/// <summary>
	/// The base appointments of a storage. It also keeps the occurrence objects handed out for
	/// each pattern, so the same occurrence is returned until the cache is reset.
	/// </summary>
	public class AppointmentCollection : AppointmentBaseCollection {
		/// <summary>
		/// Maps each pattern to a Hashtable that maps an occurrence index to the occurrence object
		/// created for it.
		/// </summary>
		Hashtable occurrences = new Hashtable();
		public void ResetAppointmentsCache() {
			occurrences.Clear();
		}
		/// <summary>
		/// A cached object is reused only while it is still a plain occurrence. Once it has become
		/// a changed or deleted occurrence, create is called to build a fresh one for that index.
		/// </summary>
		internal Appointment GetOccurrence(Appointment pattern, int index, Func<Appointment> create) {
			Hashtable table = (Hashtable)occurrences[pattern];
			if (table == null)
				occurrences[pattern] = table = new Hashtable();
			Appointment apt = (Appointment)table[index];
			if (apt == null || apt.Type != AppointmentType.Occurrence)
				table[index] = apt = create();
			return apt;
		}
	}
	public class ResourceCollection : CollectionBase {
		public Resource this[int index] { get { return (Resource)List[index]; } }
		public int Add(Resource resource) {
			// There is no duplicate check here, unlike the appointment lists, so the same resource
			// can appear twice.
			return List.Add(resource);
		}
		public void Remove(Resource resource) {
			if (List.Contains(resource))
				List.Remove(resource);
		}
		/// <summary>
		/// Ids are compared with object.Equals, so boxed values such as 5 and 5 match, and a null
		/// id matches a resource whose id is null.
		/// </summary>
		public bool ResourceExists(object id) {
			foreach (Resource resource in List)
				if (object.Equals(resource.Id, id))
					return true;
			return false;
		}
	}

	public class TimeInterval {
		DateTime start;
		DateTime end;
		public TimeInterval(DateTime start, DateTime end) {
			this.start = start;
			this.end = end;
		}
		public DateTime Start { get { return start; } }
		public DateTime End { get { return end; } }
		/// <summary>
		/// Start and End are not checked for order, so an End before Start gives a negative
		/// Duration.
		/// </summary>
		public TimeSpan Duration { get { return end - start; } }
	}
	/// <summary>
	/// Intervals whose Start and End are the bounds of all of them.
	/// </summary>
	public class TimeIntervalCollection : CollectionBase {
		public TimeInterval this[int index] { get { return (TimeInterval)List[index]; } }
		public int Add(TimeInterval interval) {
			return List.Add(interval);
		}
		public DateTime Start {
			get {
				// MaxValue is a high sentinel. With no intervals, Start is replaced by MinValue,
				// so an empty collection has both Start and End at MinValue.
				DateTime result = DateTime.MaxValue;
				foreach (TimeInterval interval in List)
					if (interval.Start < result)
						result = interval.Start;
				return Count > 0 ? result : DateTime.MinValue;
			}
		}
		public DateTime End {
			get {
				DateTime result = DateTime.MinValue;
				foreach (TimeInterval interval in List)
					if (interval.End > result)
						result = interval.End;
				return result;
			}
		}
	}

	public static class AppointmentLabelColor {
		public static readonly Color None = Color.White;
	}
	public class AppointmentLabel {
		Color color;
		string displayName;
		public AppointmentLabel(Color color, string displayName) {
			this.color = color;
			this.displayName = displayName;
		}
		public Color Color { get { return color; } set { color = value; } }
		public string DisplayName { get { return displayName; } set { displayName = value; } }
	}
	/// <summary>
	/// Labels by id (their position); an unknown id gives null.
	/// </summary>
	public class AppointmentLabelCollection : CollectionBase {
		public AppointmentLabelCollection() {
			LoadDefaults();
		}
		/// <summary>
		/// Any id outside 0 to Count - 1 gives null instead of throwing.
		/// </summary>
		public AppointmentLabel this[int id] { get { return id >= 0 && id < Count ? (AppointmentLabel)List[id] : null; } }
		public int Add(AppointmentLabel label) {
			return List.Add(label);
		}
		public void LoadDefaults() {
			// Clears first, so labels added since are lost. The defaults then take ids 0 to 6 in
			// the order below, with 0 being None.
			Clear();
			Add(new AppointmentLabel(AppointmentLabelColor.None, "None"));
			Add(new AppointmentLabel(Color.FromArgb(255, 194, 190), "Important"));
			Add(new AppointmentLabel(Color.FromArgb(168, 213, 255), "Business"));
			Add(new AppointmentLabel(Color.FromArgb(193, 244, 156), "Personal"));
			Add(new AppointmentLabel(Color.FromArgb(243, 228, 199), "Vacation"));
			Add(new AppointmentLabel(Color.FromArgb(244, 206, 147), "Must Attend"));
			Add(new AppointmentLabel(Color.FromArgb(199, 244, 255), "Travel Required"));
		}
	}
	public class AppointmentStatus {
		AppointmentStatusType type;
		Color color;
		string displayName;
		public AppointmentStatus(AppointmentStatusType type, Color color, string displayName) {
			this.type = type;
			this.color = color;
			this.displayName = displayName;
		}
		public AppointmentStatusType Type { get { return type; } }
		public Color Color { get { return color; } set { color = value; } }
		public string DisplayName { get { return displayName; } set { displayName = value; } }
	}
	/// <summary>
	/// Statuses by id (their position); an unknown id gives null.
	/// </summary>
	public class AppointmentStatusCollection : CollectionBase {
		public AppointmentStatusCollection() {
			LoadDefaults();
		}
		public AppointmentStatus this[int id] { get { return id >= 0 && id < Count ? (AppointmentStatus)List[id] : null; } }
		public int Add(AppointmentStatus status) {
			return List.Add(status);
		}
		public void LoadDefaults() {
			// The defaults take ids 0 to 4 in AppointmentStatusType order, so each status id
			// equals its type's integer value until the list is changed.
			Clear();
			Add(new AppointmentStatus(AppointmentStatusType.Free, Color.White, "Free"));
			Add(new AppointmentStatus(AppointmentStatusType.Tentative, Color.LightBlue, "Tentative"));
			Add(new AppointmentStatus(AppointmentStatusType.Busy, Color.Blue, "Busy"));
			Add(new AppointmentStatus(AppointmentStatusType.OutOfOffice, Color.Purple, "Out Of Office"));
			Add(new AppointmentStatus(AppointmentStatusType.WorkingElsewhere, Color.Gray, "Working Elsewhere"));
		}
		/// <summary>
		/// The id of the first status of the type, or -1.
		/// </summary>
		public int GetStandardStatusId(AppointmentStatusType type) {
			// Linear scan that returns the first match. With the defaults,
			// GetStandardStatusId(Busy) is 2; for a custom list without that type it is -1.
			for (int i = 0; i < Count; i++)
				if (this[i].Type == type)
					return i;
			return -1;
		}
	}
}
