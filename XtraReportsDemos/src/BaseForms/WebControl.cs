/*
 * On load, this demo module builds the Northwind Traders invoice report, exports it to an HTML
 * file in the temp folder and asks the system to open it. The file path, and any failure, are
 * written into a full-size label.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace XtraReportsDemos {
	// Writes the Northwind Traders report as an HTML page and opens it in the browser.
	public class WebControl : ModuleControl {
		readonly Label label = new Label();
		public WebControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "The Northwind Traders report published as a web page.";
			label.Dock = DockStyle.Fill;
			Controls.Add(label);
		}
		public string PagePath { get; private set; }
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			NorthwindTraders.Report report = new NorthwindTraders.Report();
			report.CreateDocument();
			PagePath = Path.Combine(Path.GetTempPath(), "NorthwindTraders.htm");
			report.ExportToHtml(PagePath);
			label.Text = "The report is written to " + PagePath;
			try {
				// Opens the file with its associated program, and a failure is shown in the label
				// instead of propagating.
				System.Diagnostics.Process.Start(PagePath);
			} catch(Exception ex) {
				label.Text += "\r\nOpen it in a browser (" + ex.Message + ")";
			}
		}
	}
}
