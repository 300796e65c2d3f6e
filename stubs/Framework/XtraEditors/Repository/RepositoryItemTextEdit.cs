// Stand-in for the component framework: the settings of the text-based editors.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemTextEdit : RepositoryItem {
		readonly MaskProperties mask = new MaskProperties();
		readonly FormatInfo displayFormat = new FormatInfo();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MaskProperties Mask { get { return mask; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FormatInfo DisplayFormat { get { return displayFormat; } }
		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		public bool ValidateOnEnterKey { get; set; }
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit {
		readonly EditorButtonCollection buttons = new EditorButtonCollection();
		public RepositoryItemButtonEdit() { buttons.CollectionChanged += delegate { OnPropertiesChanged(); }; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonCollection Buttons { get { return buttons; } }
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit {
		readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ComboBoxItemCollection Items { get { return items; } }
	}

	/// <summary>
	/// Items here is the plain combo box list, which takes any object; in the library, this
	/// editor's Items is a list of ImageComboBoxItem.
	/// </summary>
	public class RepositoryItemImageComboBox : RepositoryItemComboBox {
		public System.Windows.Forms.ImageList SmallImages { get; set; }
	}
}
