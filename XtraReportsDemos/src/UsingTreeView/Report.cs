/*
 * Copies the Categories rows and their products, reached through the CategoriesProducts relation,
 * into a WinForms TreeView and prints that control in the report header through a
 * WinControlContainer. The report has no data source and only a header band.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos.UsingTreeView {
	// A tree view of the categories and their products, printed in the report.
	public class Report : XtraReport {
		public Report() {
			DataSet ds = Helper.Northwind();
			TreeView tree = new TreeView();
			foreach(DataRow category in ds.Tables["Categories"].Rows) {
				TreeNode node = tree.Nodes.Add(category["CategoryName"].ToString());
				foreach(DataRow product in category.GetChildRows("CategoriesProducts"))
					node.Nodes.Add(product["ProductName"].ToString());
			}
			// Every node is expanded so the product nodes are shown when the control is printed.
			tree.ExpandAll();
			ReportHeaderBand header = new ReportHeaderBand();
			XRLabel title = Helper.Title("Categories and their products");
			WinControlContainer container = new WinControlContainer();
			container.Location = new Point(0, 40);
			container.Size = new Size(650, 20);
			container.WinControl = tree;
			header.Controls.AddRange(new XRControl[] { title, container });
			Bands.Add(header);
		}
	}
}
