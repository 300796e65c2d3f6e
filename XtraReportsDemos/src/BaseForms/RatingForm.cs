/*
 * Modal rating dialog with five radio buttons labeled 1 to 5, the last one checked at the start.
 * Rating gives the checked button's number once the dialog is closed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace XtraReportsDemos {
	// A small modal dialog asking for a rating from 1 to 5.
	public class RatingForm : Form {
		readonly RadioButton[] marks = new RadioButton[5];
		public RatingForm(Form owner) {
			Owner = owner;
			Text = "Rate this demo";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			ClientSize = new Size(260, 90);
			ForeColor = SystemColors.ControlText;
			for(int i = 0; i < marks.Length; i++) {
				marks[i] = new RadioButton();
				marks[i].Text = (i + 1).ToString();
				// The buttons sit 48 pixels apart from x = 12, so button 1 is at 12 and button 5
				// at 204.
				marks[i].SetBounds(12 + i * 48, 12, 44, 24);
				Controls.Add(marks[i]);
			}
			marks[4].Checked = true;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(172, 54, 76, 26);
			Controls.Add(ok);
			// OK serves as both the accept and the cancel button, so Enter and Esc both close the
			// dialog with OK.
			AcceptButton = CancelButton = ok;
		}
		public int Rating {
			get {
				for(int i = 0; i < marks.Length; i++)
					if(marks[i].Checked) return i + 1;
				// This is reached only when no button is checked.
				return 0;
			}
		}
	}
}
