/*
 * Prints each Suppliers row with its company name in bold and, below it, an XRSubreport whose
 * ProductsReport lists that supplier's products. Both reports get the same DataSet instance, and
 * the subreport's DataMember follows the SuppliersProducts relation from Suppliers.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingSubReport {
	// Suppliers, each holding a subreport of its products.
	public class Report : XtraReport {
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Suppliers";
			DetailBand detail = new DetailBand();
			XRLabel company = Helper.Label(0, 10, 650, "", "Suppliers.CompanyName");
			company.Font = new Font("Tahoma", 11, FontStyle.Bold);
			XRSubreport products = new XRSubreport();
			products.Location = new Point(20, 35);
			products.Size = new Size(630, 20);
			// The nested report is built once over the same ds; its relation path is what ties its
			// rows to the supplier being printed.
			products.ReportSource = new ProductsReport(ds);
			detail.Controls.AddRange(new XRControl[] { company, products });
			Bands.Add(detail);
		}
	}
	// The report printed inside: the products of the supplier it is printed for.
	public class ProductsReport : XtraReport {
		public ProductsReport(DataSet ds) {
			DataSource = ds;
			DataMember = "Suppliers.SuppliersProducts";
			ReportHeaderBand header = new ReportHeaderBand();
			header.Controls.AddRange(new XRControl[] { Helper.Heading(0, 0, 300, "Product"), Helper.Heading(300, 0, 200, "Quantity per unit"), Helper.Heading(500, 0, 100, "Unit price") });
			DetailBand detail = new DetailBand();
			detail.Controls.AddRange(new XRControl[] { Helper.Label(0, 0, 300, "", "Suppliers.SuppliersProducts.ProductName"),
				Helper.Label(300, 0, 200, "", "Suppliers.SuppliersProducts.QuantityPerUnit"), Helper.Label(500, 0, 100, "", "Suppliers.SuppliersProducts.UnitPrice", "{0:$0.00}") });
			Bands.AddRange(new Band[] { header, detail });
		}
	}
}
