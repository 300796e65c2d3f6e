using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.ShrinkGrow {
	// Suppliers in a narrow column: a long company name grows onto more lines and pushes the
	// contact name down; an empty region shrinks away and the phone moves up.
	public class Report : XtraReport {
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Suppliers";
			ReportHeaderBand header = new ReportHeaderBand();
			header.Controls.AddRange(new XRControl[] { Helper.Heading(0, 0, 130, "Company"), Helper.Heading(140, 0, 150, "Address"), Helper.Heading(300, 0, 150, "Country") });
			header.Height = 30;
			DetailBand detail = new DetailBand();
			XRLabel company = Helper.Label(0, 0, 130, "", "Suppliers.CompanyName");
			company.Font = new Font("Tahoma", 9, FontStyle.Bold);
			company.CanGrow = true;
			XRLabel region = Helper.Label(140, 20, 150, "", "Suppliers.Region");
			region.CanShrink = true;
			detail.Controls.AddRange(new XRControl[] { company, Helper.Label(0, 20, 130, "", "Suppliers.ContactName"),
				Helper.Label(140, 0, 150, "", "Suppliers.City"), region, Helper.Label(140, 40, 150, "", "Suppliers.Phone"),
				Helper.Label(300, 0, 150, "", "Suppliers.Country") });
			Bands.AddRange(new Band[] { header, detail });
		}
	}
}
