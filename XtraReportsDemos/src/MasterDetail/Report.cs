/*
 * Builds a three-level report in code over the Northwind data set. A supplier detail band holds a
 * nested detail report for the supplier's products, and inside that a detail report for each
 * product's order lines. Each level's data member extends its parent's path with a relation name.
 * The order lines are grouped by unit price, with a per-group quantity sum in the footer, and two
 * named styles alternate the product rows' backgrounds.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.MasterDetail {
	// Suppliers, each with its products (even and odd rows styled differently), each with its
	// order lines grouped by unit price, through detail report bands over the data relations.
	public class Report : XtraReport {
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Suppliers";
			// The styles are registered by name before the product controls refer to them through
			// EvenStyleName and OddStyleName.
			StyleSheet.Add(new XRControlStyle { Name = "EvenStyle", BackColor = Color.FromArgb(222, 234, 248) });
			StyleSheet.Add(new XRControlStyle { Name = "OddStyle", BackColor = Color.White });

			ReportHeaderBand header = new ReportHeaderBand();
			XRLabel title = Helper.Title("Suppliers, their products and orders");
			header.Controls.Add(title);

			DetailBand supplier = new DetailBand();
			XRLabel company = Helper.Label(0, 10, 300, "", "Suppliers.CompanyName");
			company.Font = new Font("Tahoma", 10, FontStyle.Bold);
			supplier.Controls.AddRange(new XRControl[] { company,
				Helper.Label(300, 10, 120, "", "Suppliers.City"),
				Helper.Label(420, 10, 80, "", "Suppliers.Country"), Helper.Label(500, 10, 150, "", "Suppliers.Phone") });

			const string products = "Suppliers.SuppliersProducts";
			// The data member chains the relation onto the report's Suppliers member, so each
			// supplier row yields only its own products.
			DetailReportBand productReport = new DetailReportBand { DataMember = products, Level = 0 };
			ReportHeaderBand productHead = new ReportHeaderBand();
			productHead.Controls.AddRange(new XRControl[] { Helper.Heading(20, 0, 250, "Product"), Helper.Heading(270, 0, 180, "Quantity per unit"),
				Helper.Heading(450, 0, 100, "Unit price"), Helper.Heading(550, 0, 100, "In stock") });
			DetailBand product = new DetailBand();
			product.Controls.AddRange(new XRControl[] { Helper.Label(20, 0, 250, "", products + ".ProductName"),
				Helper.Label(270, 0, 180, "", products + ".QuantityPerUnit"), Helper.Label(450, 0, 100, "", products + ".UnitPrice", "{0:$0.00}"),
				Helper.Label(550, 0, 100, "", products + ".UnitsInStock") });
			// The styles are set on each control after the band is filled, so every cell of a
			// product row takes the same even or odd background.
			foreach(XRControl c in product.Controls) {
				c.EvenStyleName = "EvenStyle";
				c.OddStyleName = "OddStyle";
			}

			const string orders = products + ".ProductsOrderDetails";
			DetailReportBand orderReport = new DetailReportBand { DataMember = orders, Level = 0 };
			GroupHeaderBand priceGroup = new GroupHeaderBand();
			// Grouping on UnitPrice within the order lines means lines at one price share a header
			// and a footer.
			priceGroup.GroupFields.Add(new GroupField("UnitPrice"));
			priceGroup.Controls.Add(Helper.Label(60, 0, 300, "", orders + ".UnitPrice", "Orders at {0:$0.00}:"));
			DetailBand order = new DetailBand();
			order.Controls.AddRange(new XRControl[] { Helper.Label(100, 0, 150, "", orders + ".OrderID", "Order {0}"),
				Helper.Label(250, 0, 150, "", orders + ".Quantity", "Quantity {0}"), Helper.Label(400, 0, 150, "", orders + ".Discount", "Discount {0:0%}") });
			GroupFooterBand priceFooter = new GroupFooterBand();
			XRLabel total = Helper.Label(250, 0, 200, "", orders + ".Quantity", "Total quantity {0}");
			// Running = Group restarts the sum for each price group, so lines with quantities 10
			// and 5 at $14.00 print Total quantity 15.
			total.Summary = new XRSummary { Func = SummaryFunc.Sum, Running = SummaryRunning.Group };
			priceFooter.Controls.Add(total);
			orderReport.Bands.AddRange(new Band[] { priceGroup, order, priceFooter });

			// Within the products level, the band order is heading, product row, then the nested
			// orders report, so each product's orders print under that product.
			productReport.Bands.AddRange(new Band[] { productHead, product, orderReport });
			Bands.AddRange(new Band[] { header, supplier, productReport });
		}
	}
}
