// Stand-in for the component framework: the base of every editor, a control holding an edit
// value and its repository item (the editor's Properties).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class BaseEdit : Control {
		object editValue;
		RepositoryItem properties;

		public BaseEdit() {
			this.properties = CreateRepositoryItem();
			this.properties.SetOwnerEdit(this);
		}
		protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
		public RepositoryItem Properties { get { return properties; } }

		public event EventHandler EditValueChanged;
		public virtual object EditValue {
			get { return editValue; }
			set {
				if(Equals(editValue, value)) return;
				editValue = value;
				OnEditValueChanged();
			}
		}
		protected virtual void OnEditValueChanged() {
			RaiseEditValueChanged();
		}
		protected void RaiseEditValueChanged() {
			if(EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
		}
		// Called when a setting of Properties changes, so the editor can show it.
		protected internal virtual void OnPropertiesChanged() { }
		// Whether the editor's current text is a value it accepts.
		public virtual bool DoValidate() { return true; }
	}
}
