// Stand-in for the component framework: the About dialog, showing the text it is given.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.About {
	public class frmAbout : Form {
		public frmAbout(string text, int productIndex) {
			Text = "About";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(360, 120);
			Label label = new Label();
			label.Text = text;
			label.SetBounds(12, 12, 336, 60);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(272, 84, 76, 26);
			Controls.Add(label);
			Controls.Add(ok);
			AcceptButton = CancelButton = ok;
		}
	}
}
