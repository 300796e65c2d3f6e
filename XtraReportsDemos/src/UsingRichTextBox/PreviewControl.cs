/*
 * Demo page for the rich text report; the description is assigned after the base constructor has
 * run with caption, image index and group.
 */
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingRichTextBox {
	public class PreviewControl : XtraReportsDemos.PreviewControl {
		public PreviewControl(string caption, int imageIndex, string group) : base(caption, imageIndex, group) {
			fDescription = "Rich text in a report control: a formatted introduction (bold, italic and colored words) above the list of categories.";
		}
		protected override XtraReport CreateReport() {
			return new Report();
		}
	}
}
