/*
 * Holds the object model: appointments with their reminders and recurrence rules, resources, and
 * the enums they use. Every public setter wraps its field write in PersistentObject.Change, so the
 * owning storage can veto an edit and then persist and announce it. Internal loaders write fields
 * directly and raise nothing. An occurrence has no storage of its own and reports its pattern's
 * storage, so its first edit reaches the storage and turns it into an exception. A pattern's rule
 * travels as semicolon-separated text that ToText writes and Parse and Load read back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraScheduler {
	public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }
	public enum AppointmentStatusType { Free, Tentative, Busy, OutOfOffice, WorkingElsewhere }
	public enum RecurrenceType { Daily, Weekly, Monthly, Yearly }
	public enum RecurrenceRange { NoEndDate, OccurrenceCount, EndByDate }
	/// <summary>
	/// None is 0 and Last is 5, and ToText stores these integers directly.
	/// </summary>
	public enum WeekOfMonth { None = 0, First = 1, Second = 2, Third = 3, Fourth = 4, Last = 5 }
	/// <summary>
	/// Bit flags that combine by OR: WeekendDays is 1 + 64 = 65, WorkDays is 2 + 4 + 8 + 16 + 32 =
	/// 62, and EveryDay is 127.
	/// </summary>
	[Flags]
	public enum WeekDays {
		Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64,
		WeekendDays = Sunday | Saturday, WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday, EveryDay = WeekendDays | WorkDays
	}

	/// <summary>
	/// An object a storage holds. Every change goes through Change, so the storage raises its
	/// Changing and Changed events around it and writes the object's row in bound mode.
	/// </summary>
	public abstract class PersistentObject {
		CustomFieldCollection customFields;
		/// <summary>
		/// Set by PersistentObjectStorage.CreateCustomFields, so the mapped field slots are made
		/// only once per object.
		/// </summary>
		internal bool customFieldsCreated;
		protected PersistentObject() {
			customFields = new CustomFieldCollection(this);
		}
		public CustomFieldCollection CustomFields { get { return customFields; } }
		internal abstract PersistentObjectStorage Owner { get; }
		/// <summary>
		/// With no owner the change runs at once and raises nothing. With an owner, OnChanging may
		/// return false; the change is then dropped silently and OnChanged is not called.
		/// </summary>
		internal void Change(Action change) {
			PersistentObjectStorage owner = Owner;
			if (owner == null) {
				change();
				return;
			}
			if (!owner.OnChanging(this))
				return;
			change();
			owner.OnChanged(this);
		}
		public abstract void Delete();
	}
	public class CustomFieldCollection {
		PersistentObject owner;
		Hashtable fields = new Hashtable();
		internal CustomFieldCollection(PersistentObject owner) {
			this.owner = owner;
		}
		public int Count { get { return fields.Count; } }
		public object this[string name] {
			get { return fields[name]; }
			// Writes go through the owner's Change, so a custom field edit can be vetoed and is
			// persisted like any property. Reading a name that is not present gives null from the
			// Hashtable.
			set { owner.Change(delegate { fields[name] = value; }); }
		}
		internal Hashtable Fields { get { return fields; } }
	}

	public class Appointment : PersistentObject {
		AppointmentType type;
		DateTime start;
		TimeSpan duration;
		string subject = string.Empty;
		string location = string.Empty;
		string description = string.Empty;
		bool allDay;
		int statusId;
		int labelId;
		Reminder reminder;
		RecurrenceInfo recurrenceInfo;
		/// <summary>
		/// Stays -1 until InitOccurrence or EndLoad sets this object's position in its pattern's
		/// series.
		/// </summary>
		internal int recurrenceIndex = -1;
		/// <summary>
		/// Set only for occurrences and exceptions. It is what makes Owner resolve to the pattern's
		/// storage.
		/// </summary>
		internal Appointment pattern;
		/// <summary>
		/// The changed and deleted occurrences of this pattern, matched to an occurrence by
		/// recurrenceIndex rather than by date.
		/// </summary>
		internal AppointmentBaseCollection exceptions = new AppointmentBaseCollection();
		internal AppointmentStorage owner;
		public Appointment() : this(AppointmentType.Normal) {
		}
		public Appointment(AppointmentType type) {
			this.type = type;
			this.recurrenceInfo = new RecurrenceInfo(this);
		}
		/// <summary>
		/// Occurrences are never added to a storage, so their owner field stays null and they
		/// borrow the pattern's storage. This is how edits to them reach
		/// AppointmentStorage.OnChanging.
		/// </summary>
		internal override PersistentObjectStorage Owner { get { return pattern != null ? pattern.owner : owner; } }
		public AppointmentType Type { get { return type; } }
		public bool IsBase { get { return type == AppointmentType.Normal || type == AppointmentType.Pattern; } }
		public bool IsException { get { return type == AppointmentType.ChangedOccurrence || type == AppointmentType.DeletedOccurrence; } }
		/// <summary>
		/// True for patterns and for every kind of occurrence, not only plain occurrences.
		/// </summary>
		public bool IsRecurring { get { return type != AppointmentType.Normal; } }
		public bool HasExceptions { get { return exceptions.Count > 0; } }
		/// <summary>
		/// Returns a copy, so adding to or removing from the result leaves the pattern's own list
		/// unchanged.
		/// </summary>
		public AppointmentBaseCollection GetExceptions() {
			AppointmentBaseCollection result = new AppointmentBaseCollection();
			result.AddRange(exceptions);
			return result;
		}
		public DateTime Start {
			get { return start; }
			set {
				Change(delegate {
					start = value;
					// The rule's start field is written directly. Going through
					// RecurrenceInfo.Start would start a second, nested Change and raise the
					// storage events twice.
					if (type == AppointmentType.Pattern)
						recurrenceInfo.start = value;
				});
			}
		}
		public TimeSpan Duration {
			get { return duration; }
			set {
				Change(delegate {
					duration = value;
					if (type == AppointmentType.Pattern)
						recurrenceInfo.duration = value;
				});
			}
		}
		/// <summary>
		/// End is derived, so setting it fixes Duration against the current Start. With Start 9:00,
		/// setting End to 10:00 gives a one-hour Duration; a later Start of 11:00 then moves End to
		/// 12:00.
		/// </summary>
		public DateTime End { get { return start + duration; } set { Duration = value - start; } }
		public string Subject { get { return subject; } set { Change(delegate { subject = value; }); } }
		public string Location { get { return location; } set { Change(delegate { location = value; }); } }
		public string Description { get { return description; } set { Change(delegate { description = value; }); } }
		public bool AllDay { get { return allDay; } set { Change(delegate { allDay = value; }); } }
		public int StatusId { get { return statusId; } set { Change(delegate { statusId = value; }); } }
		public int LabelId { get { return labelId; } set { Change(delegate { labelId = value; }); } }
		public bool HasReminder {
			get { return reminder != null; }
			set {
				// Only a real switch goes through Change, so setting true again keeps the existing
				// Reminder and its TimeBeforeStart. A new reminder starts at 15 minutes.
				if (value != HasReminder)
					Change(delegate { reminder = value ? new Reminder(this) : null; });
			}
		}
		public Reminder Reminder { get { return reminder; } }
		public RecurrenceInfo RecurrenceInfo { get { return recurrenceInfo; } }
		public int RecurrenceIndex { get { return recurrenceIndex; } }
		public Appointment RecurrencePattern { get { return pattern; } }
		/// <summary>
		/// A normal appointment or a pattern (with its exceptions) leaves the storage; an
		/// occurrence or a changed occurrence becomes a deleted occurrence; a deleted occurrence
		/// is dropped from the pattern, which brings back the plain occurrence.
		/// </summary>
		public override void Delete() {
			// The cast goes through Owner, not the owner field, because an occurrence's storage is
			// its pattern's. An appointment with no storage is left untouched.
			AppointmentStorage storage = (AppointmentStorage)Owner;
			if (storage != null)
				storage.Delete(this);
		}
		/// <summary>
		/// Switches a normal appointment and a pattern; a pattern that stops recurring loses its
		/// exceptions.
		/// </summary>
		internal void SetType(AppointmentType type) {
			Change(delegate {
				// Leaving the pattern type first removes the exception rows from the data source,
				// then forgets the exception objects.
				if (this.type == AppointmentType.Pattern && type != AppointmentType.Pattern) {
					if (owner != null)
						owner.RemoveExceptions(this);
					exceptions.Clear();
				}
				// A new pattern's rule takes the appointment's current start and duration. They
				// are written to the fields directly to avoid nested Change calls.
				if (type == AppointmentType.Pattern && this.type != AppointmentType.Pattern) {
					recurrenceInfo.start = start;
					recurrenceInfo.duration = duration;
				}
				this.type = type;
			});
		}
		/// <summary>
		/// Changes the type without Change, so no events fire and nothing is written. The storage
		/// calls it inside its own change and delete steps.
		/// </summary>
		internal void SetTypeCore(AppointmentType type) {
			this.type = type;
		}
		/// <summary>
		/// Linear search that returns changed and deleted occurrences alike, or null when the index
		/// has no exception.
		/// </summary>
		internal Appointment FindException(int index) {
			foreach (Appointment apt in exceptions)
				if (apt.recurrenceIndex == index)
					return apt;
			return null;
		}
		/// <summary>
		/// Makes this object the occurrence of the pattern at the index, with the pattern's values.
		/// </summary>
		internal void InitOccurrence(Appointment pattern, int index, DateTime start) {
			// Fields are copied directly, so building an occurrence raises no events and sends
			// nothing to the storage. The reminder is a new object with the pattern's lead time,
			// while custom field values are copied into this object's own table but reference-type
			// values are shared with the pattern.
			this.pattern = pattern;
			this.recurrenceIndex = index;
			this.start = start;
			this.duration = pattern.duration;
			this.subject = pattern.subject;
			this.location = pattern.location;
			this.description = pattern.description;
			this.allDay = pattern.allDay;
			this.statusId = pattern.statusId;
			this.labelId = pattern.labelId;
			if (pattern.reminder != null) {
				this.reminder = new Reminder(this);
				this.reminder.timeBeforeStart = pattern.reminder.timeBeforeStart;
			}
			foreach (DictionaryEntry field in pattern.CustomFields.Fields)
				CustomFields.Fields[field.Key] = field.Value;
		}
		/// <summary>
		/// Used when reading a data row. Fields are set without Change, and any earlier reminder is
		/// replaced, so a null reminder argument means no reminder.
		/// </summary>
		internal void Load(DateTime start, TimeSpan duration, string subject, string location, string description, bool allDay, int statusId, int labelId, TimeSpan? reminder) {
			this.start = start;
			this.duration = duration;
			this.subject = subject;
			this.location = location;
			this.description = description;
			this.allDay = allDay;
			this.statusId = statusId;
			this.labelId = labelId;
			this.reminder = null;
			if (reminder.HasValue) {
				this.reminder = new Reminder(this);
				this.reminder.timeBeforeStart = reminder.Value;
			}
		}
	}

	public class Reminder {
		Appointment apt;
		/// <summary>
		/// Lead time given to a reminder created by HasReminder = true.
		/// </summary>
		internal TimeSpan timeBeforeStart = TimeSpan.FromMinutes(15);
		internal Reminder(Appointment apt) {
			this.apt = apt;
		}
		public Appointment Appointment { get { return apt; } }
		public TimeSpan TimeBeforeStart { get { return timeBeforeStart; } set { apt.Change(delegate { timeBeforeStart = value; }); } }
		/// <summary>
		/// Follows the appointment's current Start: a 10:00 start with the default 15 minutes
		/// alerts at 9:45.
		/// </summary>
		public DateTime AlertTime { get { return apt.Start - timeBeforeStart; } }
	}

	/// <summary>
	/// The rule of a pattern. In bound mode it is kept as text in one column: the whole rule for a
	/// pattern, the pattern's id and the occurrence index for an exception.
	/// </summary>
	public class RecurrenceInfo {
		Appointment owner;
		/// <summary>
		/// Identifies the pattern in stored text. Exceptions write it next to their index, and
		/// EndLoad matches on it.
		/// </summary>
		internal Guid id = Guid.NewGuid();
		internal DateTime start;
		internal TimeSpan duration;
		DateTime end;
		RecurrenceRange range = RecurrenceRange.NoEndDate;
		int occurrenceCount = 1;
		RecurrenceType type = RecurrenceType.Daily;
		int periodicity = 1;
		WeekDays weekDays = WeekDays.EveryDay;
		int dayNumber = 1;
		WeekOfMonth weekOfMonth = WeekOfMonth.None;
		int month = 1;
		internal RecurrenceInfo(Appointment owner) {
			this.owner = owner;
		}
		public DateTime Start { get { return start; } set { owner.Change(delegate { start = value; }); } }
		public DateTime End { get { return end; } set { owner.Change(delegate { end = value; }); } }
		public TimeSpan Duration { get { return duration; } set { owner.Change(delegate { duration = value; }); } }
		public RecurrenceRange Range { get { return range; } set { owner.Change(delegate { range = value; }); } }
		public int OccurrenceCount { get { return occurrenceCount; } set { owner.Change(delegate { occurrenceCount = value; }); } }
		public RecurrenceType Type { get { return type; } set { owner.Change(delegate { type = value; }); } }
		public int Periodicity { get { return periodicity; } set { owner.Change(delegate { periodicity = value; }); } }
		public WeekDays WeekDays { get { return weekDays; } set { owner.Change(delegate { weekDays = value; }); } }
		public int DayNumber { get { return dayNumber; } set { owner.Change(delegate { dayNumber = value; }); } }
		public WeekOfMonth WeekOfMonth { get { return weekOfMonth; } set { owner.Change(delegate { weekOfMonth = value; }); } }
		public int Month { get { return month; } set { owner.Change(delegate { month = value; }); } }
		/// <summary>
		/// Dates use the round-trip "o" format and Duration is written in ticks (one hour is
		/// 36000000000), so Load gets back the same Kind and exact length. Enums are written as
		/// their integer values.
		/// </summary>
		internal string ToText() {
			return string.Format(CultureInfo.InvariantCulture, "Id={0};Start={1:o};End={2:o};Duration={3};Range={4};Count={5};Type={6};Periodicity={7};WeekDays={8};DayNumber={9};WeekOfMonth={10};Month={11}",
				id, start, end, duration.Ticks, (int)range, occurrenceCount, (int)type, periodicity, (int)weekDays, dayNumber, (int)weekOfMonth, month);
		}
		/// <summary>
		/// Splits on ';' and then at the first '=' of each part. Parts with no '=', or starting
		/// with '=', are skipped, and a repeated key keeps its last value. "Id=a;Index=3;x" gives
		/// only Id and Index, and null text gives an empty dictionary.
		/// </summary>
		internal static Dictionary<string, string> Parse(string text) {
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (string pair in (text ?? string.Empty).Split(';')) {
				int i = pair.IndexOf('=');
				if (i > 0)
					values[pair.Substring(0, i)] = pair.Substring(i + 1);
			}
			return values;
		}
		/// <summary>
		/// Every key written by ToText must be present, because the dictionary indexer throws on a
		/// missing key. Bad numbers throw from Parse. Values go straight into the fields, bypassing
		/// Change.
		/// </summary>
		internal void Load(Dictionary<string, string> v) {
			CultureInfo c = CultureInfo.InvariantCulture;
			id = new Guid(v["Id"]);
			start = DateTime.Parse(v["Start"], c, DateTimeStyles.RoundtripKind);
			end = DateTime.Parse(v["End"], c, DateTimeStyles.RoundtripKind);
			duration = new TimeSpan(long.Parse(v["Duration"], c));
			range = (RecurrenceRange)int.Parse(v["Range"], c);
			occurrenceCount = int.Parse(v["Count"], c);
			type = (RecurrenceType)int.Parse(v["Type"], c);
			periodicity = int.Parse(v["Periodicity"], c);
			weekDays = (WeekDays)int.Parse(v["WeekDays"], c);
			dayNumber = int.Parse(v["DayNumber"], c);
			weekOfMonth = (WeekOfMonth)int.Parse(v["WeekOfMonth"], c);
			month = int.Parse(v["Month"], c);
		}
	}

	public class Resource : PersistentObject {
		/// <summary>
		/// One shared instance with a null id and an empty caption. It has no owner, so its setters
		/// raise no storage events.
		/// </summary>
		public static readonly Resource Empty = new Resource(null, string.Empty);
		object id;
		string caption;
		internal ResourceStorage owner;
		public Resource() : this(null, string.Empty) {
		}
		public Resource(object id, string caption) {
			this.id = id;
			this.caption = caption;
		}
		internal override PersistentObjectStorage Owner { get { return owner; } }
		public object Id { get { return id; } set { Change(delegate { id = value; }); } }
		public string Caption { get { return caption; } set { Change(delegate { caption = value; }); } }
		/// <summary>
		/// Removal goes through the owning ResourceStorage, which may cancel it. A resource with no
		/// owner is ignored.
		/// </summary>
		public override void Delete() {
			if (owner != null)
				owner.Remove(this);
		}
	}
}
