/*
 * Keeps a PersistentObjectStorage in step with a data source. Refresh rebuilds the storage's
 * objects from the source rows through the owner and records each object's row in objectRows;
 * AddObject, WriteObject, RemoveObject and SetObjectValue then write changes into those rows.
 * Change events from the source reach OnSourceChanged, which ignores them during a load or one of
 * the manager's own writes, holds them back while BeginUpdate is open, and otherwise reloads
 * unless AutoReloading is cancelled or AutoReload is off.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace DevExpress.XtraScheduler.Data {
	/// <summary>
	/// Links a storage's objects to the rows of its data source (a DataTable, a DataView or a list
	/// of objects); with no data source the storage is unbound. A change of the source made by
	/// anyone else reloads the storage; the manager's own writes do not.
	/// </summary>
	public class DataManager : IDisposable {
		PersistentObjectStorage owner;
		MappingInfoBase mappingInfo;
		CustomFieldMappingCollection customFieldMappings = new CustomFieldMappingCollection();
		object dataSource;
		/// <summary>
		/// Maps each loaded or added object to its row; emptied by every reload.
		/// </summary>
		Hashtable objectRows = new Hashtable();
		int lockCount;
		/// <summary>
		/// Above zero while this class writes into the source, so the change events those writes
		/// raise are ignored instead of reloading the storage.
		/// </summary>
		int ownWriteCount;
		bool loading;
		/// <summary>
		/// Set when a change arrives under BeginUpdate; EndUpdate or Refresh(false) acts on it.
		/// </summary>
		bool reloadPending;
		internal DataManager(PersistentObjectStorage owner, MappingInfoBase mappingInfo) {
			this.owner = owner;
			this.mappingInfo = mappingInfo;
		}
		public MappingInfoBase MappingInfo { get { return mappingInfo; } }
		public CustomFieldMappingCollection CustomFieldMappings { get { return customFieldMappings; } }
		public bool UnboundMode { get { return dataSource == null; } }
		public bool IsLoadingInProgress { get { return loading; } }
		public object DataSource {
			get { return dataSource; }
			set {
				// Setting the same source again does nothing. Handlers move from the old source to
				// the new one, and the storage reloads only when the scheduler is not
				// update-locked. A null source makes the manager unbound; Refresh then returns at
				// once, so the current objects stay.
				if (dataSource == value)
					return;
				Subscribe(false);
				dataSource = value;
				Subscribe(true);
				owner.Scheduler.RaiseDataSourceChanged();
				if (!owner.Scheduler.IsUpdateLocked)
					Refresh(true);
			}
		}
		DataTable Table {
			get {
				DataView view = dataSource as DataView;
				// A DataView is read through its whole Table, so GetRows does not follow the
				// view's filter or sort order.
				return view != null ? view.Table : dataSource as DataTable;
			}
		}
		IList List { get { return Table == null ? dataSource as IList : null; } }
		void Subscribe(bool subscribe) {
			DataTable table = Table;
			IBindingList list = List as IBindingList;
			if (table != null && subscribe) {
				table.RowChanged += new DataRowChangeEventHandler(OnRowChanged);
				table.RowDeleted += new DataRowChangeEventHandler(OnRowChanged);
				table.TableCleared += new DataTableClearEventHandler(OnTableCleared);
			} else if (table != null) {
				table.RowChanged -= new DataRowChangeEventHandler(OnRowChanged);
				table.RowDeleted -= new DataRowChangeEventHandler(OnRowChanged);
				table.TableCleared -= new DataTableClearEventHandler(OnTableCleared);
			}
			// A plain IList raises no change events, so outside changes to it are never seen.
			if (list != null && subscribe)
				list.ListChanged += new ListChangedEventHandler(OnListChanged);
			else if (list != null)
				list.ListChanged -= new ListChangedEventHandler(OnListChanged);
		}
		void OnRowChanged(object sender, DataRowChangeEventArgs e) {
			// Other actions, such as a commit or a rollback, cause no reload.
			if (e.Action == DataRowAction.Add)
				OnSourceChanged(ListChangedType.ItemAdded);
			else if (e.Action == DataRowAction.Change || e.Action == DataRowAction.ChangeCurrentAndOriginal)
				OnSourceChanged(ListChangedType.ItemChanged);
			else if (e.Action == DataRowAction.Delete)
				OnSourceChanged(ListChangedType.ItemDeleted);
		}
		void OnTableCleared(object sender, DataTableClearEventArgs e) {
			OnSourceChanged(ListChangedType.Reset);
		}
		void OnListChanged(object sender, ListChangedEventArgs e) {
			OnSourceChanged(e.ListChangedType);
		}
		void OnSourceChanged(ListChangedType type) {
			// Events from the manager's own loading or writing are dropped outright, not deferred.
			if (loading || ownWriteCount > 0)
				return;
			if (lockCount > 0) {
				reloadPending = true;
				return;
			}
			CancelListChangedEventArgs e = new CancelListChangedEventArgs(type, -1);
			owner.RaiseAutoReloading(e);
			if (!e.Cancel && owner.AutoReload)
				Refresh(true);
		}
		public void BeginUpdate() {
			lockCount++;
		}
		public void EndUpdate() {
			// Only the outermost EndUpdate acts: after two BeginUpdate calls and a change, the
			// second EndUpdate replays it as a Reset, which AutoReloading may still cancel. An
			// EndUpdate with no lock open is ignored.
			if (lockCount > 0 && --lockCount == 0 && reloadPending) {
				reloadPending = false;
				OnSourceChanged(ListChangedType.Reset);
			}
		}
		/// <summary>
		/// Clears the storage and makes its objects anew from the rows. Without force, only a
		/// change of the source held back by BeginUpdate causes a reload.
		/// </summary>
		public void Refresh(bool force) {
			// Without force and with nothing pending, there is nothing to do.
			if (UnboundMode || (!force && !reloadPending))
				return;
			reloadPending = false;
			// loading is set before the objects are cleared, so events raised during the load
			// start no second reload; it is reset in finally, but RaiseLoaded runs only after a
			// load that did not throw.
			loading = true;
			try {
				objectRows.Clear();
				owner.ClearObjects();
				foreach (object row in GetRows()) {
					PersistentObject obj = owner.LoadObject(row);
					if (obj != null)
						objectRows[obj] = row;
				}
				owner.EndLoad();
			} finally {
				loading = false;
			}
			owner.RaiseLoaded();
		}
		IEnumerable GetRows() {
			ArrayList rows = new ArrayList();
			if (Table != null) {
				foreach (DataRow row in Table.Rows)
					if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
						rows.Add(row);
			} else if (List != null)
				rows.AddRange(List);
			return rows;
		}
		public object GetObjectRow(PersistentObject obj) {
			return objectRows[obj];
		}
		public object GetObjectValue(PersistentObject obj, string columnName) {
			object row = objectRows[obj];
			// Objects with no recorded row read as null, and their writes are ignored.
			return row != null ? GetRowValue(row, columnName) : null;
		}
		public void SetObjectValue(PersistentObject obj, string columnName, object value) {
			object row = objectRows[obj];
			if (row != null)
				SetRowValue(row, columnName, value);
		}
		internal object GetRowValue(object row, string member) {
			// An unassigned member, a column the table lacks or a property the object lacks all
			// give null.
			if (SchedulerUtils.StringNotAssigned(member))
				return null;
			DataRow dataRow = row as DataRow;
			if (dataRow != null)
				return dataRow.Table.Columns.Contains(member) ? dataRow[member] : null;
			PropertyDescriptor property = TypeDescriptor.GetProperties(row)[member];
			return property != null ? property.GetValue(row) : null;
		}
		internal void SetRowValue(object row, string member, object value) {
			if (SchedulerUtils.StringNotAssigned(member))
				return;
			// A null value becomes DBNull for a DataRow; a missing column or a read-only property
			// is skipped without an error.
			ownWriteCount++;
			try {
				DataRow dataRow = row as DataRow;
				if (dataRow != null) {
					if (dataRow.Table.Columns.Contains(member))
						dataRow[member] = ChangeType(value, dataRow.Table.Columns[member].DataType) ?? DBNull.Value;
					return;
				}
				PropertyDescriptor property = TypeDescriptor.GetProperties(row)[member];
				if (property != null && !property.IsReadOnly)
					property.SetValue(row, ChangeType(value, property.PropertyType));
			} finally {
				ownWriteCount--;
			}
		}
		static object ChangeType(object value, Type type) {
			// Nulls, DBNull and values already of the type pass unchanged. A Nullable target
			// converts to its underlying type, an enum value becomes its Int32 first, and an enum
			// target is built from the number. The rest goes through Convert.ChangeType with the
			// invariant culture, so "1.5" becomes 1.5 for a double whatever the thread culture.
			if (value == null || value is DBNull || type.IsInstanceOfType(value))
				return value;
			Type underlying = Nullable.GetUnderlyingType(type) ?? type;
			if (value is Enum)
				value = Convert.ToInt32(value);
			if (underlying.IsEnum)
				return Enum.ToObject(underlying, value);
			return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Adds a row for an object that joined the storage and writes its values into it.
		/// </summary>
		internal void AddObject(PersistentObject obj) {
			// An unbound manager or an object already mapped adds nothing, so adding an object
			// twice makes no second row.
			if (UnboundMode || objectRows.Contains(obj))
				return;
			ownWriteCount++;
			try {
				if (Table != null) {
					// The row is filled before Rows.Add so that it joins the table complete.
					DataRow row = Table.NewRow();
					owner.WriteRow(obj, row);
					Table.Rows.Add(row);
					objectRows[obj] = row;
				} else if (List != null) {
					object row = Activator.CreateInstance(GetItemType(List));
					owner.WriteRow(obj, row);
					List.Add(row);
					objectRows[obj] = row;
				}
			} finally {
				ownWriteCount--;
			}
		}
		static Type GetItemType(IList list) {
			foreach (Type type in list.GetType().GetInterfaces())
				if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))
					return type.GetGenericArguments()[0];
			// For a list that implements no IList<T>, the first item's type is used, so such a
			// list must not be empty.
			return list[0].GetType();
		}
		internal void WriteObject(PersistentObject obj) {
			object row = objectRows[obj];
			if (row == null)
				return;
			ownWriteCount++;
			try {
				owner.WriteRow(obj, row);
			} finally {
				ownWriteCount--;
			}
		}
		internal void RemoveObject(PersistentObject obj) {
			object row = objectRows[obj];
			if (row == null)
				return;
			// The mapping goes first. A DataRow is deleted, which leaves a Deleted row that
			// GetRows skips, or detaches it if it was still new; other rows are removed from the
			// list.
			objectRows.Remove(obj);
			ownWriteCount++;
			try {
				DataRow dataRow = row as DataRow;
				if (dataRow != null)
					dataRow.Delete();
				else
					List.Remove(row);
			} finally {
				ownWriteCount--;
			}
		}
		public void Dispose() {
			// Only detaches from the source; the storage's objects are left as they are.
			Subscribe(false);
			dataSource = null;
			objectRows.Clear();
		}
	}

	public abstract class MappingInfoBase {
		public event EventHandler Changed;
		protected void SetMember(ref string member, string value) {
			if (member == value)
				return;
			member = value;
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
	public class AppointmentMappingInfo : MappingInfoBase {
		string start, end, subject, location, description, allDay, status, label, type, recurrenceInfo, reminderInfo;
		public string Start { get { return start; } set { SetMember(ref start, value); } }
		public string End { get { return end; } set { SetMember(ref end, value); } }
		public string Subject { get { return subject; } set { SetMember(ref subject, value); } }
		public string Location { get { return location; } set { SetMember(ref location, value); } }
		public string Description { get { return description; } set { SetMember(ref description, value); } }
		public string AllDay { get { return allDay; } set { SetMember(ref allDay, value); } }
		public string Status { get { return status; } set { SetMember(ref status, value); } }
		public string Label { get { return label; } set { SetMember(ref label, value); } }
		public string Type { get { return type; } set { SetMember(ref type, value); } }
		public string RecurrenceInfo { get { return recurrenceInfo; } set { SetMember(ref recurrenceInfo, value); } }
		public string ReminderInfo { get { return reminderInfo; } set { SetMember(ref reminderInfo, value); } }
	}
	public class ResourceMappingInfo : MappingInfoBase {
		string id, caption;
		public string Id { get { return id; } set { SetMember(ref id, value); } }
		public string Caption { get { return caption; } set { SetMember(ref caption, value); } }
	}
	public class CustomFieldMapping {
		string name;
		string member;
		public CustomFieldMapping(string name, string member) {
			this.name = name;
			this.member = member;
		}
		public string Name { get { return name; } }
		public string Member { get { return member; } }
	}
	public class CustomFieldMappingCollection : CollectionBase {
		public event EventHandler CollectionChanged;
		public CustomFieldMapping this[int index] { get { return (CustomFieldMapping)List[index]; } }
		public int Add(CustomFieldMapping mapping) {
			return List.Add(mapping);
		}
		/// <summary>
		/// Inserts, removals and Clear each raise CollectionChanged once, after the change.
		/// </summary>
		protected override void OnInsertComplete(int index, object value) {
			RaiseCollectionChanged();
		}
		protected override void OnRemoveComplete(int index, object value) {
			RaiseCollectionChanged();
		}
		protected override void OnClearComplete() {
			RaiseCollectionChanged();
		}
		void RaiseCollectionChanged() {
			if (CollectionChanged != null)
				CollectionChanged(this, EventArgs.Empty);
		}
	}
}
