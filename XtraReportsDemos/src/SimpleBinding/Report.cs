/*
 * Builds a report that prints one detail band per row of the Products table from
 * Helper.Northwind(), under a header band holding a title.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.SimpleBinding {
	// Labels bound to the product fields, with format strings.
	public class Report : XtraReport {
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Products";
			ReportHeaderBand header = new ReportHeaderBand();
			XRLabel title = Helper.Title("Products");
			header.Controls.Add(title);
			DetailBand detail = new DetailBand();
			XRLabel name = Helper.Label(0, 0, 250, "", "Products.ProductName");
			name.Font = new Font("Tahoma", 9, FontStyle.Bold);
			// Each format string is applied to its bound value, so a UnitPrice of 18 prints as
			// "$18.00" and 39 units print as "In stock: 39".
			detail.Controls.AddRange(new XRControl[] { name, Helper.Label(250, 0, 100, "", "Products.UnitPrice", "{0:$0.00}"),
				Helper.Label(350, 0, 150, "", "Products.UnitsInStock", "In stock: {0}"),
				Helper.Label(20, 20, 400, "", "Products.QuantityPerUnit", "Packed as {0}") });
			detail.Height = 50;
			Bands.AddRange(new Band[] { header, detail });
		}
	}
}
