/*
 * Prints an RTF introduction and two column headings in the report header, then one detail band
 * per Categories row with the category name and its description side by side.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingRichTextBox {
	// A rich text introduction above the categories.
	public class Report : XtraReport {
		/// <summary>
		/// The RTF declares one font, Tahoma, and a color table whose \cf1 and \cf2 entries color
		/// two words; \b, \i and \fs switch bold, italic and size within the text.
		/// </summary>
		const string introduction = @"{\rtf1\ansi{\fonttbl{\f0 Tahoma;}}{\colortbl;\red0\green0\blue192;\red192\green0\blue0;}" +
			@"\f0\fs36\b Northwind Traders\b0\fs18\par " +
			@"We sell \i fine foods\i0  from all over the world: \cf1 beverages\cf0 , \cf2 condiments\cf0  and \b produce\b0 . " +
			@"This text is rich text, read from RTF and printed with its fonts and colors.\par}";
		public Report() {
			DataSet ds = Helper.Northwind();
			DataSource = ds;
			DataMember = "Categories";
			ReportHeaderBand header = new ReportHeaderBand();
			XRRichText text = new XRRichText();
			text.Location = new Point(0, 0);
			text.Size = new Size(650, 20);
			text.Rtf = introduction;
			header.Controls.AddRange(new XRControl[] { text, Helper.Heading(0, 30, 150, "Category"), Helper.Heading(150, 30, 500, "Description") });
			DetailBand detail = new DetailBand();
			detail.Controls.AddRange(new XRControl[] { Helper.Label(0, 0, 150, "", "Categories.CategoryName"), Helper.Label(150, 0, 500, "", "Categories.Description") });
			Bands.AddRange(new Band[] { header, detail });
		}
	}
}
