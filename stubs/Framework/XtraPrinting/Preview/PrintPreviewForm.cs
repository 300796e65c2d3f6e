// Stand-in for the printing engine: the preview window, a print control under a toolbar holding
// the commands whose visibility includes the toolbar.
using System;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Control;

namespace DevExpress.XtraPrinting.Preview {
	public class PrintPreviewForm : Form {
		readonly PrintControl printControl = new PrintControl();
		readonly PrintPreviewBar bar = new PrintPreviewBar();
		public PrintPreviewForm(PrintingSystem ps) {
			Text = "Preview";
			Width = 720;
			Height = 700;
			printControl.Dock = DockStyle.Fill;
			printControl.PrintingSystem = ps;
			bar.PrintingSystem = ps;
			bar.Appearance = ToolBarAppearance.Flat;
			foreach(PrintingSystemCommand c in Enum.GetValues(typeof(PrintingSystemCommand))) {
				if(c == PrintingSystemCommand.None || (ps.GetCommandVisibility(c) & CommandVisibility.Toolbar) == 0) continue;
				ToolBarButton b = new ToolBarButton(c.ToString());
				b.Tag = c;
				bar.Buttons.Add(b);
			}
			bar.ButtonClick += (s, e) => Execute((PrintingSystemCommand)e.Button.Tag);
			Controls.Add(printControl);
			Controls.Add(bar);
		}
		public void Execute(PrintingSystemCommand command) {
			PrintingSystem ps = printControl.PrintingSystem;
			switch(command) {
				case PrintingSystemCommand.ShowFirstPage: printControl.ShowPage(0); break;
				case PrintingSystemCommand.ShowPrevPage: printControl.ShowPage(printControl.CurrentPage - 1); break;
				case PrintingSystemCommand.ShowNextPage: printControl.ShowPage(printControl.CurrentPage + 1); break;
				case PrintingSystemCommand.ShowLastPage: printControl.ShowPage(ps.Pages.Count - 1); break;
				case PrintingSystemCommand.ZoomIn: printControl.Zoom *= 1.25f; break;
				case PrintingSystemCommand.ZoomOut: printControl.Zoom /= 1.25f; break;
				case PrintingSystemCommand.ClosePreview: Close(); break;
				case PrintingSystemCommand.ExportHtm:
				case PrintingSystemCommand.ExportTxt:
					bool html = command == PrintingSystemCommand.ExportHtm;
					using(SaveFileDialog dlg = new SaveFileDialog()) {
						dlg.Filter = html ? "HTML (*.htm)|*.htm" : "Text (*.txt)|*.txt";
						if(dlg.ShowDialog(this) != DialogResult.OK) return;
						if(html) ps.ExportToHtml(dlg.FileName);
						else ps.ExportToText(dlg.FileName);
					}
					break;
			}
		}
	}
}
