// Stand-in for the component framework: an editor's settings object (its Properties), also
// usable on its own as a grid column's in-place editor.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItem : Component, ISupportInitialize {
		BaseEdit ownerEdit;
		int initCount;

		public BaseEdit OwnerEdit { get { return ownerEdit; } }
		internal void SetOwnerEdit(BaseEdit edit) { this.ownerEdit = edit; }
		[Browsable(false)]
		public bool IsLoading { get { return initCount > 0; } }
		public virtual void BeginInit() { initCount++; }
		public virtual void EndInit() { if(initCount > 0) initCount--; }
	}
	public class RepositoryItemCheckEdit : RepositoryItem { }
	public class RepositoryItemDateEdit : RepositoryItem { }
	public class RepositoryItemLookUpEdit : RepositoryItem { }
	public class RepositoryItemImageComboBox : RepositoryItem { }
}
