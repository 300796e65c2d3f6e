/*
 * Builds a product list whose detail band is laid out in three side-by-side columns. Each entry is
 * a bold name with a top border, above its quantity per unit and its price.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.MultiColumn {
	// The products' detail band printed in three columns, side by side.
	public class Report : XtraReport {
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Products";
			ReportHeaderBand header = new ReportHeaderBand();
			XRLabel title = Helper.Title("Products in three columns");
			header.Controls.Add(title);
			DetailBand detail = new DetailBand();
			detail.MultiColumn.ColumnCount = 3;
			XRLabel name = Helper.Label(0, 0, 200, "", "Products.ProductName");
			name.Font = new Font("Tahoma", 9, FontStyle.Bold);
			name.Borders = DevExpress.XtraPrinting.BorderSide.Top;
			// CanGrow lets a long name take more lines instead of being cut off.
			name.CanGrow = true;
			detail.Controls.AddRange(new XRControl[] { name, Helper.Label(0, 20, 200, "", "Products.QuantityPerUnit"),
				Helper.Label(0, 40, 200, "", "Products.UnitPrice", "{0:$0.00}") });
			// A height of 70 leaves room for the three labels placed at 0, 20 and 40.
			detail.Height = 70;
			Bands.AddRange(new Band[] { header, detail });
		}
	}
}
