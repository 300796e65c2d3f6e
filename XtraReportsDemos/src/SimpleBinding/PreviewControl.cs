/*
 * Demo page for labels bound to product fields; the constructor forwards caption, image index and
 * group, then sets the description.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.SimpleBinding {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "Labels bound to the fields of the Northwind products; format strings show the prices as money and the stock with its caption.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
