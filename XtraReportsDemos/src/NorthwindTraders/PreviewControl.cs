/*
 * Hands its caption, image index and group straight to the base preview control, adding only the
 * description text and a report factory.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.NorthwindTraders {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "An invoice report over the Northwind orders: each order is a group with its customer and shipping details, its product lines and the order total.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
