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
			if(EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
		}
	}
}
