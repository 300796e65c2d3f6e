/*
 * Demo page for the grow-and-shrink supplier labels.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.ShrinkGrow {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "Labels that grow and shrink with their text: long company names wrap onto more lines and push the contact name down, and an empty region takes no room, so the phone moves up.";
		}
		/// <summary>
		/// Every call constructs a new Report, whose constructor asks Helper.Northwind for the data
		/// set it binds to Suppliers.
		/// </summary>
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
