/*
 * Builds the invoice report in code from the Invoices table of a typed data set loaded from an XML
 * file. A group header keyed on OrderID prints once per order, with the date, billing and shipping
 * blocks and the column headings. The detail band prints one line per product. The group footer
 * sums the extended price for the order and shows the freight.
 */
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.NorthwindTraders {
	// Invoices over dsInvoice: one group per order with the customer and shipping block, the
	// product lines and the order total.
	public class Report : XtraReport {
		public Report() {
			dsInvoice ds = new dsInvoice();
			ds.ReadXml(Helper.DataFile("Invoices.xml"));
			DataSource = ds;
			DataMember = "Invoices";
			// This prefix starts every binding path, while the group field is given as the bare
			// column name.
			const string m = "Invoices.";

			ReportHeaderBand header = new ReportHeaderBand();
			XRLabel title = Helper.Title("Northwind Traders - Invoices");
			header.Controls.Add(title);

			GroupHeaderBand order = new GroupHeaderBand();
			order.GroupFields.Add(new GroupField("OrderID"));
			XRLabel orderId = Helper.Label(0, 10, 300, "", m + "OrderID", "Invoice for order {0}");
			orderId.Font = new Font("Tahoma", 11, FontStyle.Bold);
			order.Controls.AddRange(new XRControl[] { orderId, Helper.Label(400, 10, 250, "", m + "OrderDate", "Order date: {0:yyyy-MM-dd}"),
				Helper.Heading(0, 34, 300, "Bill to"), Helper.Heading(350, 34, 300, "Ship to"),
				Helper.Label(0, 54, 300, "", m + "CustomersCompanyName"), Helper.Label(350, 54, 300, "", m + "ShipName"),
				Helper.Label(0, 74, 300, "", m + "Address"), Helper.Label(350, 74, 300, "", m + "ShipAddress"),
				Helper.Label(0, 94, 300, "", m + "City"), Helper.Label(350, 94, 300, "", m + "ShipCity"),
				Helper.Label(0, 114, 300, "", m + "Country"), Helper.Label(350, 114, 300, "", m + "ShipCountry"),
				Helper.Label(0, 138, 300, "", m + "Salesperson", "Salesperson: {0}"), Helper.Label(350, 138, 300, "", m + "ShippersCompanyName", "Ship via: {0}"),
				Helper.Heading(0, 164, 250, "Product"), Helper.Heading(250, 164, 100, "Unit price"), Helper.Heading(350, 164, 90, "Quantity"),
				Helper.Heading(440, 164, 90, "Discount"), Helper.Heading(530, 164, 120, "Extended price") });

			DetailBand line = new DetailBand();
			line.Controls.AddRange(new XRControl[] { Helper.Label(0, 0, 250, "", m + "ProductName"), Helper.Label(250, 0, 100, "", m + "UnitPrice", "{0:$0.00}"),
				Helper.Label(350, 0, 90, "", m + "Quantity"), Helper.Label(440, 0, 90, "", m + "Discount", "{0:0%}"),
				Helper.Label(530, 0, 120, "", m + "ExtendedPrice", "{0:$0.00}") });
			// A bottom border on every cell draws a rule under each product line.
			foreach(XRControl c in line.Controls) c.Borders = BorderSide.Bottom;

			GroupFooterBand footer = new GroupFooterBand();
			XRLabel total = Helper.Label(450, 4, 200, "", m + "ExtendedPrice", "Order total: {0:$0.00}");
			// The sum restarts for each OrderID group, so lines of $20.00 and $30.00 give Order
			// total: $50.00; the freight is shown separately and not added.
			total.Summary = new XRSummary { Func = SummaryFunc.Sum, Running = SummaryRunning.Group };
			total.Font = new Font("Tahoma", 9, FontStyle.Bold);
			footer.Controls.AddRange(new XRControl[] { total, Helper.Label(450, 24, 200, "", m + "Freight", "Freight: {0:$0.00}") });
			footer.Height = 60;

			Bands.AddRange(new Band[] { header, order, line, footer });
		}
	}
}
