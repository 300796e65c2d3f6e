/*
 * Prints the products as a table: a one-row table of titles in the report header and, in the
 * detail band, a one-row table of bound cells repeated for each product. Both come from Table, so
 * their columns line up.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingTables {
	// The products in a table: a header row, then one row of bound cells per product.
	public class Report : XtraReport {
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Products";
			// Picked by the detail table's EvenStyleName and OddStyleName to alternate row
			// backgrounds.
			StyleSheet.Add(new XRControlStyle { Name = "EvenStyle", BackColor = Color.FromArgb(222, 234, 248) });
			StyleSheet.Add(new XRControlStyle { Name = "OddStyle", BackColor = Color.White });
			ReportHeaderBand header = new ReportHeaderBand();
			XRTable head = Table("Product", "Quantity per unit", "Unit price", "In stock");
			head.Font = new Font("Tahoma", 9, FontStyle.Bold);
			foreach(XRTableCell cell in head.Rows[0].Cells) {
				cell.BackColor = Color.FromArgb(90, 120, 170);
				cell.ForeColor = Color.White;
			}
			header.Controls.Add(head);
			DetailBand detail = new DetailBand();
			XRTable rows = Table(null, null, null, null);
			string[] fields = { "ProductName", "QuantityPerUnit", "UnitPrice", "UnitsInStock" };
			for(int i = 0; i < fields.Length; i++)
				rows.Rows[0].Cells[i].DataBindings.Add("Text", null, "Products." + fields[i], i == 2 ? "{0:$0.00}" : null);
			rows.EvenStyleName = "EvenStyle";
			rows.OddStyleName = "OddStyle";
			detail.Controls.Add(rows);
			Bands.AddRange(new Band[] { header, detail });
		}
		static XRTable Table(params string[] texts) {
			XRTable table = new XRTable();
			table.Size = new Size(650, 20);
			table.Borders = BorderSide.All;
			XRTableRow row = new XRTableRow();
			foreach(string text in texts)
				row.Cells.Add(new XRTableCell { Text = text, Size = new Size(row.Cells.Count == 0 ? 260 : 130, 0) });
			table.Rows.Add(row);
			return table;
		}
	}
}
