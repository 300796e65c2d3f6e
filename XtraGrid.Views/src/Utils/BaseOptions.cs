namespace DevExpress.Utils.Controls {
	using System;
	using System.ComponentModel;
	using DevExpress.Utils.Serializing;

	public delegate void BaseOptionChangedEventHandler(object sender, BaseOptionChangedEventArgs e);

	/// <summary>
	/// One option change: the property name with its old and new value. A batched change (the end
	/// of an update or an Assign) carries no name.
	/// </summary>
	public class BaseOptionChangedEventArgs : EventArgs {
		string name;
		object oldValue, newValue;
		public BaseOptionChangedEventArgs() : this(string.Empty, null, null) { }
		public BaseOptionChangedEventArgs(string name, object oldValue, object newValue) {
			this.name = name;
			this.oldValue = oldValue;
			this.newValue = newValue;
		}
		public string Name { get { return name; } }
		public object OldValue { get { return oldValue; } }
		public object NewValue { get { return newValue; } }
	}

	/// <summary>
	/// Base of every options object. Changes made between BeginUpdate and the outermost EndUpdate
	/// are raised once at that end; CancelUpdate drops them.
	/// </summary>
	public class BaseOptions {
		int lockUpdate;
		bool changedInUpdate;
		public BaseOptions() {
		}
		public event BaseOptionChangedEventHandler Changed;
		protected internal event BaseOptionChangedEventHandler ChangedCore;

		protected bool IsLockUpdate { get { return lockUpdate != 0; } }
		public virtual void BeginUpdate() {
			lockUpdate++;
		}
		public virtual void EndUpdate() {
			if(--lockUpdate != 0) return;
			if(!changedInUpdate) return;
			changedInUpdate = false;
			OnChanged(new BaseOptionChangedEventArgs());
		}
		public virtual void CancelUpdate() {
			if(--lockUpdate == 0) changedInUpdate = false;
		}
		protected virtual void OnChanged(BaseOptionChangedEventArgs e) {
			if(IsLockUpdate) {
				changedInUpdate = true;
				return;
			}
			if(ChangedCore != null) ChangedCore(this, e);
			if(Changed != null) Changed(this, e);
		}
		/// <summary>
		/// Derived classes copy their fields directly; this marks the copy as one change.
		/// </summary>
		public virtual void Assign(BaseOptions options) {
			OnChanged(new BaseOptionChangedEventArgs());
		}
		/// <summary>
		/// True when a serializable property holds a value other than its DefaultValue.
		/// </summary>
		protected internal virtual bool ShouldSerialize(IComponent owner) {
			foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(this)) {
				XtraSerializablePropertyAttribute xs = pd.Attributes[typeof(XtraSerializablePropertyAttribute)] as XtraSerializablePropertyAttribute;
				DefaultValueAttribute dv = pd.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
				if(xs == null || dv == null || xs.Visibility == XtraSerializationVisibility.Hidden) continue;
				if(!Equals(pd.GetValue(this), dv.Value)) return true;
			}
			return false;
		}
	}
}
