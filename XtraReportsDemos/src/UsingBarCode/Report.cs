/*
 * Lists the Products rows with one detail band per product, holding its name and an XRBarCode
 * bound to ProductID; a header band titles the two columns.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingBarCode {
	// Each product with its code printed as a barcode.
	public class Report : XtraReport {
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Products";
			ReportHeaderBand header = new ReportHeaderBand();
			header.Controls.AddRange(new XRControl[] { Helper.Heading(0, 0, 300, "Product"), Helper.Heading(300, 0, 200, "Code") });
			header.Height = 30;
			DetailBand detail = new DetailBand();
			XRBarCode code = new XRBarCode();
			code.Location = new Point(300, 0);
			code.Size = new Size(200, 50);
			// The format pads the ID to five digits, so ProductID 7 is encoded as "00007".
			code.DataBindings.Add("Text", null, "Products.ProductID", "{0:00000}");
			detail.Controls.AddRange(new XRControl[] { Helper.Label(0, 15, 300, "", "Products.ProductName"), code });
			detail.Height = 60;
			Bands.AddRange(new Band[] { header, detail });
		}
	}
}
