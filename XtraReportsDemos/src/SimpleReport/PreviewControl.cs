/*
 * Demo page for the plainest, data-free report: the base control gets the constructor's arguments,
 * and this class supplies description and report.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.SimpleReport {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "The plainest report: a title and a few labels of fixed text, with no data behind them.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
