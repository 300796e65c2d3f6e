/*
 * Builds the pieces the report modules share: embedded images, data file paths, the Northwind data
 * set and preset report labels. Title and Heading start from Label and then change only its font,
 * height or border.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace XtraReportsDemos {
	public static class Helper {
		public static Bitmap LoadImage(string name) {
			// Resource names get the namespace prefix, so "BaseForms.Menu.bmp" is read as
			// "XtraReportsDemos.BaseForms.Menu.bmp".
			return new Bitmap(typeof(Helper).Assembly.GetManifestResourceStream("XtraReportsDemos." + name));
		}
		public static string DataFile(string name) {
			return FilesHelper.FindingFileName(System.AppDomain.CurrentDomain.BaseDirectory, @"Data\" + name);
		}
		// The Northwind data set the report modules are built from.
		public static System.Data.DataSet Northwind() {
			System.Data.DataSet ds = new System.Data.DataSet();
			// Each call reads the file into a new DataSet.
			ds.ReadXml(DataFile("nwind.xml"));
			return ds;
		}
		// A report label at (x, y), bound to dataMember when one is given.
		public static XRLabel Label(int x, int y, int width, string text, string dataMember = null, string format = null) {
			XRLabel label = new XRLabel();
			label.Location = new Point(x, y);
			label.Size = new Size(width, 20);
			label.Text = text;
			// Without a data member the label keeps its fixed text.
			if(dataMember != null) label.DataBindings.Add("Text", null, dataMember, format);
			return label;
		}
		// The report's title across the page.
		public static XRLabel Title(string text) {
			XRLabel label = Label(0, 0, 650, text);
			label.Font = new Font("Tahoma", 14, FontStyle.Bold);
			// Label sets the height to 20, so the title sets it again, to 30.
			label.Size = new Size(650, 30);
			return label;
		}
		public static XRLabel Heading(int x, int y, int width, string text) {
			XRLabel label = Label(x, y, width, text);
			label.Font = new Font("Tahoma", 9, FontStyle.Bold);
			label.Borders = BorderSide.Bottom;
			return label;
		}
	}
}
