/*
 * Demo page for the supplier report with nested product subreports, supplying a description and a
 * newly built Report on request.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingSubReport {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "One report printed inside another: each supplier holds a subreport that lists that supplier's products.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
