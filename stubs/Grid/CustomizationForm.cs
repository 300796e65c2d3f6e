// Stand-in for the grid engine: the customization form, listing the view's hidden columns; a
// double-click on one shows it again.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.Customization {
	public class CustomizationForm : Form {
		readonly GridView view;
		readonly ListBox list = new ListBox();
		public CustomizationForm(GridView view) {
			this.view = view;
			Text = "Customization";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			Size = new Size(200, 250);
			list.Dock = DockStyle.Fill;
			list.DoubleClick += delegate {
				GridColumn column = list.SelectedItem as GridColumn;
				if(column != null) column.Visible = true;
			};
			Controls.Add(list);
			ReloadColumns();
		}
		public GridView View { get { return view; } }
		public ListBox.ObjectCollection Items { get { return list.Items; } }
		public void ReloadColumns() {
			list.Items.Clear();
			// Every hidden column is listed; the library leaves out columns whose
			// OptionsColumn.ShowInCustomizationForm is off.
			foreach(GridColumn column in View.Columns) if(!column.Visible) list.Items.Add(column);
		}
	}
}
