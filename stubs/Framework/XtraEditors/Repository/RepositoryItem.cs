// Stand-in for the component framework: an editor's settings object (its Properties), also
// usable on its own as a grid column's in-place editor.
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItem : Component, ISupportInitialize {
		BaseEdit ownerEdit;
		int initCount;
		readonly AppearanceObject appearance = new AppearanceObject();

		public RepositoryItem() {
			appearance.TextOptions.Changed += delegate { OnPropertiesChanged(); };
		}
		[Browsable(false)]
		public BaseEdit OwnerEdit { get { return ownerEdit; } }
		internal void SetOwnerEdit(BaseEdit edit) { this.ownerEdit = edit; }
		[Browsable(false)]
		public bool IsLoading { get { return initCount > 0; } }
		public virtual void BeginInit() { initCount++; }
		public virtual void EndInit() { if(initCount > 0 && --initCount == 0) OnPropertiesChanged(); }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get { return appearance; } }
		public bool ReadOnly { get; set; }
		// Tells the owning editor to show a changed setting.
		protected internal void OnPropertiesChanged() {
			if(ownerEdit != null && !IsLoading) ownerEdit.OnPropertiesChanged();
		}
	}
}
