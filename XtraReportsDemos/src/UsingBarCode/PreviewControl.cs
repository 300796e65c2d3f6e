/*
 * Demo page for the product barcode report; each CreateReport call returns a separate new Report,
 * so no instance is shared.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingBarCode {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "A barcode per product: each product's code is printed as a Code 128 barcode beside its name.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
