// Stand-in for the component framework: the settings objects of the other editors.
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemCheckEdit : RepositoryItem {
		string caption = "Check";
		public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
	}
	/// <summary>
	/// The date editor's settings add nothing to the button editor's here; the library's date
	/// settings add more, such as MinValue and MaxValue.
	/// </summary>
	public class RepositoryItemDateEdit : RepositoryItemButtonEdit { }
	public class RepositoryItemCalcEdit : RepositoryItemButtonEdit { }
	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }
	public class RepositoryItemColorEdit : RepositoryItemButtonEdit { }
	public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
	public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit { }
	public class RepositoryItemImageEdit : RepositoryItemButtonEdit { }
	public class RepositoryItemPictureEdit : RepositoryItem { }
	public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit { }
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit {
		public decimal Increment { get; set; } = 1;
	}
	public class RepositoryItemMRUEdit : RepositoryItemComboBox {
		public RepositoryItemMRUEdit() { Items.MostRecentFirst = true; }
		public int ActionButtonIndex { get; set; }
	}
	public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit {
		public object DataSource { get; set; }
		public string DisplayMember { get; set; } = "";
		public string ValueMember { get; set; } = "";
	}
	public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit {
		public PopupContainerControl PopupControl { get; set; }
	}
	public class RepositoryItemProgressBar : RepositoryItem {
		public int Minimum { get; set; }
		public int Maximum { get; set; } = 100;
	}
}
