/*
 * Custom Draw module: the shared preview with its own description, showing this namespace's
 * Report, whose Draw handler paints stock bars.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.CustomDraw {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "A control whose drawing the report code supplies: each product's units in stock are drawn as a bar by the report's Draw event handler.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
