/*
 * Builds a report with no data source: a header band holding a centered, bold title and a detail
 * band of three labels with fixed text.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.SimpleReport {
	// A title and labels of fixed text.
	public class Report : XtraReport {
		public Report() {
			ReportHeaderBand header = new ReportHeaderBand();
			XRLabel title = Helper.Label(0, 0, 650, "Hello, World!");
			title.Font = new Font("Tahoma", 20, FontStyle.Bold);
			// Setting Size after Helper.Label replaces the size it gave, keeping the 650 width and
			// making the title 40 high.
			title.Size = new Size(650, 40);
			title.TextAlignment = StringAlignment.Center;
			header.Controls.Add(title);
			DetailBand detail = new DetailBand();
			detail.Controls.AddRange(new XRControl[] { Helper.Label(0, 20, 650, "This report is made of a title and a few labels."),
				Helper.Label(0, 40, 650, "Each label prints its own fixed text at its own place."),
				Helper.Label(0, 60, 650, "Northwind Traders, 2732 Baker Blvd., Eugene, OR") });
			Bands.AddRange(new Band[] { header, detail });
		}
	}
}
