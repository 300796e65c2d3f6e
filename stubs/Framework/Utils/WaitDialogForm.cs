// Stand-in for the component framework: a small window saying what is loading, shown from its
// creation until it is closed.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils {
	public class WaitDialogForm : Form {
		readonly Label label = new Label();
		public WaitDialogForm(string caption) {
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ClientSize = new Size(260, 50);
			Text = "Please wait";
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(label);
			Caption = caption;
			Show();
			Refresh();
		}
		public string Caption {
			get { return label.Text; }
			set { label.Text = value; label.Refresh(); }
		}
	}
}
