/*
 * Demo page whose caption, image index and group go to the base preview control; this class adds
 * the description and the report.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.MultiColumn {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "The detail band printed in several columns: the Northwind products are laid side by side, three to a row.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
