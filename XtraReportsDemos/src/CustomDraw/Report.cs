using System;
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.CustomDraw {
	// The products with their units in stock drawn as bars by the report's own Draw handler.
	public class Report : XtraReport {
		public static readonly Color BarColor = Color.SteelBlue;
		static readonly Font font = new Font("Tahoma", 9);
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Products";
			ReportHeaderBand header = new ReportHeaderBand();
			header.Controls.AddRange(new XRControl[] { Helper.Heading(0, 0, 250, "Product"), Helper.Heading(250, 0, 400, "Units in stock") });
			header.Height = 30;
			DetailBand detail = new DetailBand();
			XRLabel stock = Helper.Label(250, 0, 400, "", "Products.UnitsInStock");
			stock.Draw += new DrawEventHandler(stock_Draw);
			detail.Controls.AddRange(new XRControl[] { Helper.Label(0, 0, 250, "", "Products.ProductName"), stock });
			Bands.AddRange(new Band[] { header, detail });
		}
		// A bar one point long per unit, with the number after it.
		void stock_Draw(object sender, DrawEventArgs e) {
			int units = Convert.ToInt32(e.Value);
			Rectangle bar = new Rectangle((int)e.Bounds.X, (int)e.Bounds.Y + 5, units, 10);
			using(Brush brush = new SolidBrush(BarColor))
				e.Graphics.FillRectangle(brush, bar);
			e.Graphics.DrawString(units.ToString(), font, Brushes.Black, bar.Right + 4, e.Bounds.Y + 3);
		}
	}
}
