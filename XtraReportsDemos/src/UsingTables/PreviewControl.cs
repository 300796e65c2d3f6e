/*
 * Demo page for the bordered product table; the constructor forwards its three arguments to the
 * base, and CreateReport never reuses an instance.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingTables {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "A table of bound cells: the products are printed in a bordered table under a header row, with even and odd rows styled differently.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
