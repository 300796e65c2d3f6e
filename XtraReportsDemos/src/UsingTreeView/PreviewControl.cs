/*
 * Demo page for the categories-and-products tree; it adds only the description text and a factory
 * returning a new Report each call.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingTreeView {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "Categories and their products shown as a tree: a tree view filled from the data is printed in the report with its tree lines.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
